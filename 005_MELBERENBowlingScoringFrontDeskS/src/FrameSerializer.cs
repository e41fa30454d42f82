/*
 * Converts a SerializedFrameModel to and from a compact text form, and converts pin-state strings.
 * SerializeFrames writes a version-2 header of colon-separated fields ending in '>', then the
 * frames that have a first ball, joined by '|'; each frame holds comma-separated sum, ball marks,
 * view marks, status flags and hex pin states. DeserializeFrames reads the version number from the
 * header and passes the header fields and the '>' pieces to DeserializeV1 or DeserializeV2. The
 * score and pin helpers come in writer/reader pairs that the writer and both readers share. All
 * methods are static and keep no state.
 */
using MELBEREN.Bowling.ScoringFrontDesk.Share.Models;
using System;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public static class FrameSerializer
    {
        /// <summary>
        /// Example: a normal 10-frame game with NoTap9, handicap 5 and total 30 gives the header
        /// "2:N:A:9:5:30&gt;". A frame with ViewSum "9", balls 9 and 0, view marks "9" and "-" with
        /// an empty third, no flags, and pins "0000000001" for both balls becomes
        /// "9,90,9-,,001:001".
        /// </summary>
        public static string SerializeFrames(SerializedFrameModel m)
        {
            // The reader dispatches on this leading number, so any change to the layout below
            // needs a new value and a matching reader branch.
            var version = "2";

            // Any GameType other than Normal is written as D. The readers only recognise d or D
            // and fall back to Normal for anything else.
            string gamet = m.GameType == GameType.Normal ? "N" : "D";
            string strike = "N";
            // StrikeMode values without a case here, Normal included, keep the default N, and the
            // V2 reader leaves N as StrikeMode.Normal.
            switch (m.StrikeMode)
            {
                case StrikeMode.NoTap8:
                    strike = "8";
                    break;

                case StrikeMode.NoTap9:
                    strike = "9";
                    break;

                case StrikeMode.WBT:
                    strike = "W";
                    break;

                case StrikeMode.FreeStrike_369:
                    strike = "F";
                    break;
            }

            // NumberOfFrames uses the X format, so 10 becomes A and 12 becomes C, and
            // DeserializeV2 parses it back as hex. Handicap and Total are written in decimal.
            string info = $"{version}:{gamet}:{m.NumberOfFrames:X}:{strike}:{m.Handicap}:{m.Total}>";
            // Counts only the frames actually written, so the | separator goes between frames and
            // never before the first one.
            var validsFramesCnt = 0;

            foreach (var frm in m.Frames)
            {
                // Frames with P1 of -1 are left out entirely, so the frame list read back can be
                // shorter than the one written.
                if (frm.P1 != -1)
                {
                    if (validsFramesCnt > 0)
                    {
                        info += "|";
                    }

                    info += frm.ViewSum;
                    info += ",";
                    // ScoreToString gives one character per ball (X for 10, empty for -1). The
                    // reader takes balls by position, so a missing ball may only appear at the
                    // end.
                    info += ScoreToString(frm.P1);
                    info += ScoreToString(frm.P2);
                    info += ScoreToString(frm.P3);
                    info += ",";
                    // Each view mark is one character, blanks kept, because the reader takes them
                    // by position.
                    info += frm.ViewB1;
                    info += frm.ViewB2;
                    info += frm.ViewB3;
                    info += ",";

                    // Zero writes an empty field. Values up to 255 take two hex digits and larger
                    // values take four, so 0x05 becomes 05 and 0x0105 becomes 0105. The reader
                    // parses either length as hex.
                    var flag = (ushort)frm.FrameStatusFlags;
                    if (flag > 0)
                    {
                        if (flag <= 255)
                        {
                            info += flag.ToString("X2");
                        }
                        else
                        {
                            info += flag.ToString("X4");
                        }
                    }

                    info += ",";
                    // Pin entries inside this field are separated by ':'. B2 and B3 entries are
                    // written only when that ball has a score.
                    var pinValue = ShortPinsToHexString(PinStringToShort(frm.B1Pins));

                    if (!string.IsNullOrEmpty(pinValue))
                    {
                        info += pinValue;
                    }

                    if (frm.P2 != -1)
                    {
                        pinValue = ShortPinsToHexString(PinStringToShort(frm.B2Pins));

                        if (!string.IsNullOrEmpty(pinValue))
                        {
                            info += ":" + pinValue;
                        }
                    }

                    if (frm.P3 != -1)
                    {
                        pinValue = ShortPinsToHexString(PinStringToShort(frm.B3Pins));

                        if (!string.IsNullOrEmpty(pinValue))
                        {
                            info += ":" + pinValue;
                        }
                    }

                    validsFramesCnt++;
                }
            }

            return info;
        }

        /// <summary>
        /// Returns null for a non-numeric or unknown version.
        /// </summary>
        public static SerializedFrameModel DeserializeFrames(string serializedPoints)
        {
            var points = serializedPoints.Split('>');

            if (points == null || points.Length < 1)
            {
                return null;
            }

            // Only the header is split here. Each reader takes the frame section from the second
            // '>' piece.
            var infoParts = points[0].Split(':');

            if (!int.TryParse(infoParts[0], out var ver))
            {
                return null;
            }

            if (ver == 1)
            {
                return DeserializeV1(infoParts, points);
            }
            else if (ver == 2)
            {
                return DeserializeV2(infoParts, points);
            }

            return null;
        }

        /// <summary>
        /// Builds a bitmask in which the first character becomes the highest bit: "1000000000"
        /// gives 0x200 and "1111111111" gives 0x3FF. Any character other than 1 counts as 0, and
        /// null or empty gives -1. Only the last 16 characters survive the shifts.
        /// </summary>
        public static short PinStringToShort(string pinStr)
        {
            if (string.IsNullOrEmpty(pinStr))
            {
                return -1;
            }

            short pin = 0;

            for (int i = 0; i < pinStr.Length; i++)
            {
                pin <<= 1;
                if (pinStr.Substring(i, 1) == "1")
                {
                    pin = (short)(pin | 0x0001);
                }
            }

            return pin;
        }

        /// <summary>
        /// Produces one entry per character, true only for '1'. PinBoolToString reverses it, so
        /// "0110" becomes false, true, true, false and then "0110" again.
        /// </summary>
        public static bool[] PinStringToBoolArray(string pinStr)
        {
            var pins = new bool[pinStr.Length];

            for (int i = 0; i < pinStr.Length; i++)
            {
                if (pinStr.Substring(i, 1) == "1")
                {
                    pins[i] = true;
                }
                else
                {
                    pins[i] = false;
                }
            }

            return pins;
        }

        public static string PinBoolToString(bool[] pinBool)
        {
            var result = "";

            foreach (var b in pinBool)
            {
                if (b)
                {
                    result += "1";
                }
                else
                {
                    result += "0";
                }
            }

            return result;
        }

        /// <summary>
        /// Version 1 frames carry sum, balls, an edit/foul bitmask and pins, with no view marks or
        /// status flags.
        /// </summary>
        private static SerializedFrameModel DeserializeV1(string[] infoParts, string[] mainParts)
        {
            var model = new SerializedFrameModel
            {
                Frames = new System.Collections.Generic.List<ShareFrameModel>(),
                GameType = GameType.Normal,
                StrikeMode = StrikeMode.Normal,
                NumberOfFrames = 10
            };

            if (infoParts.Length > 1 && !string.IsNullOrEmpty(infoParts[1]))
            {
                if (infoParts[1] == "d" || infoParts[1] == "D")
                {
                    model.GameType = GameType.Duckpins;
                }
            }

            // The count is decimal here. If the field fails to parse, TryParse leaves 0 and the
            // method returns with no frames. The count only limits how many raw frames are read;
            // NumberOfFrames stays 10.
            var frmCnt = 10;
            if (infoParts.Length > 2)
            {
                int.TryParse(infoParts[2], out frmCnt);
            }

            if (frmCnt == 0)
            {
                return model;
            }

            var rawFrames = mainParts[1].Split('|');

            for (int i = 0; i < frmCnt; i++)
            {
                if (i >= rawFrames.Length)
                {
                    break;
                }

                // Empty raw entries are skipped but still count toward frmCnt.
                if (!string.IsNullOrEmpty(rawFrames[i]))
                {
                    var frame = new ShareFrameModel();
                    var parts = rawFrames[i].Split(',');
                    var sum = parts[0];
                    var scores = parts[1];
                    var validity = parts[2];
                    var pinStatus = parts[3];
                    int p1 = -1;
                    int p2 = -1;
                    int p3 = -1;
                    var b1Pins = "1111111111";
                    var b2Pins = "1111111111";
                    var b3Pins = "1111111111";

                    p1 = StringToScore(scores.Substring(0, 1));

                    if (scores.Length > 1)
                    {
                        p2 = StringToScore(scores.Substring(1, 1));
                    }

                    if (scores.Length > 2)
                    {
                        p3 = StringToScore(scores.Substring(2, 1));
                    }

                    if (!string.IsNullOrEmpty(validity))
                    {
                        // The hex byte packs six bits. 0x01, 0x02 and 0x04 mark balls 1 to 3 as
                        // edited, and 0x08, 0x10 and 0x20 mark them as fouls. For example, the
                        // field "29" is 0x29, which sets B1 edited, B1 foul and B3 foul.
                        var v = Convert.ToByte(validity, 16);
                        if ((v & 0x01) == 0x0001)
                        {
                            frame.IsB1Edited = true;
                        }

                        if ((v & 0x02) == 0x0002)
                        {
                            frame.IsB2Edited = true;
                        }

                        if ((v & 0x04) == 0x0004)
                        {
                            frame.IsB3Edited = true;
                        }

                        if ((v & 0x08) == 0x0008)
                        {
                            frame.IsB1Foul = true;
                        }

                        if ((v & 0x10) == 0x0010)
                        {
                            frame.IsB2Foul = true;
                        }

                        if ((v & 0x20) == 0x0020)
                        {
                            frame.IsB3Foul = true;
                        }
                    }

                    // Split always returns at least one entry, so B1 pins always come from this
                    // field, and an empty entry yields an empty string instead of the all-standing
                    // default. B2 and B3 keep all ten pins standing when their entries are absent.
                    var pinStatuses = pinStatus.Split(':');
                    if (pinStatuses.Length >= 1)
                    {
                        b1Pins = ShortToPinString(HexStringToShortPins(pinStatuses[0]));
                    }

                    if (pinStatuses.Length >= 2)
                    {
                        b2Pins = ShortToPinString(HexStringToShortPins(pinStatuses[1]));
                    }

                    if (pinStatuses.Length >= 3)
                    {
                        b3Pins = ShortToPinString(HexStringToShortPins(pinStatuses[2]));
                    }

                    frame.ViewSum = sum;
                    frame.P1 = p1;
                    frame.P2 = p2;
                    frame.P3 = p3;
                    frame.B1Pins = b1Pins;
                    frame.B2Pins = b2Pins;
                    frame.B3Pins = b3Pins;

                    model.Frames.Add(frame);
                }
            }

            return model;
        }

        /// <summary>
        /// Up to six header fields are read. Each is optional, with defaults of normal type, 10
        /// frames, normal strike mode, and zero handicap and total. Every non-empty raw frame is
        /// then read.
        /// </summary>
        private static SerializedFrameModel DeserializeV2(string[] infoParts, string[] mainParts)
        {
            var model = new SerializedFrameModel
            {
                Frames = new System.Collections.Generic.List<ShareFrameModel>(),
                GameType = GameType.Normal,
                StrikeMode = StrikeMode.Normal,
                NumberOfFrames = 10
            };

            // game type
            if (infoParts.Length > 1 && !string.IsNullOrEmpty(infoParts[1]))
            {
                if (infoParts[1] == "d" || infoParts[1] == "D")
                {
                    model.GameType = GameType.Duckpins;
                }
            }

            // frame count
            if (infoParts.Length > 2)
            {
                // A is handled directly, though hex parsing would also give 10. Text that is not
                // hex leaves 0 frames.
                if (infoParts[2] == "A")
                {
                    model.NumberOfFrames = 10;
                }
                else
                {
                    int.TryParse(infoParts[2], System.Globalization.NumberStyles.HexNumber, null, out var frmCnt);
                    model.NumberOfFrames = frmCnt;
                }
            }

            // strike mode
            if (infoParts.Length > 3)
            {
                if (infoParts[3] == "8")
                {
                    model.StrikeMode = StrikeMode.NoTap8;
                }
                else if (infoParts[3] == "9")
                {
                    model.StrikeMode = StrikeMode.NoTap9;
                }
                else if (infoParts[3] == "W")
                {
                    model.StrikeMode = StrikeMode.WBT;
                }
                else if (infoParts[3] == "F")
                {
                    model.StrikeMode = StrikeMode.FreeStrike_369;
                }
            }

            // handicap
            if (infoParts.Length > 4 && int.TryParse(infoParts[4], out var hcap))
            {
                model.Handicap = hcap;
            }

            // game score so far
            if (infoParts.Length > 5 && int.TryParse(infoParts[5], out var gameTotal))
            {
                model.Total = gameTotal;
            }

            var rawFrames = mainParts[1].Split('|');
            // Unlike version 1, the header frame count does not limit how many frames are read.
            for (int i = 0; i < rawFrames.Length; i++)
            {
                if (i >= rawFrames.Length)
                {
                    break;
                }

                if (!string.IsNullOrEmpty(rawFrames[i]))
                {
                    var frame = new ShareFrameModel();
                    var parts = rawFrames[i].Split(',');
                    var sum = parts[0];
                    var scores = parts[1];
                    var validity = parts[2];
                    // Field order matches SerializeFrames: sum, balls, view marks, status flags,
                    // pins. parts[2] holds the view marks.
                    var frameStatus = parts[3];
                    var pinStatus = parts[4];
                    int p1 = -1;
                    int p2 = -1;
                    int p3 = -1;
                    var b1Pins = "1111111111";
                    var b2Pins = "1111111111";
                    var b3Pins = "1111111111";

                    // Each ball is one character: "X9" gives P1 10, P2 9 and P3 -1. A character
                    // that is neither a digit nor X gives -1.
                    p1 = StringToScore(scores.Substring(0, 1));

                    if (scores.Length > 1)
                    {
                        p2 = StringToScore(scores.Substring(1, 1));
                    }

                    if (scores.Length > 2)
                    {
                        p3 = StringToScore(scores.Substring(2, 1));
                    }

                    // frame status
                    if (!string.IsNullOrEmpty(frameStatus))
                    {
                        // Accepts both the two-digit and the four-digit forms the writer produces.
                        var b = Convert.ToUInt16(frameStatus, 16);
                        frame.FrameStatusFlags = (ShareFrameStatusFlags)b;
                    }

                    // validity
                    if (validity.Length > 0)
                    {
                        // A missing mark leaves its property unset.
                        frame.ViewB1 = validity.Substring(0, 1);
                    }
                    if (validity.Length > 1)
                    {
                        frame.ViewB2 = validity.Substring(1, 1);
                    }
                    if (validity.Length > 2)
                    {
                        frame.ViewB3 = validity.Substring(2, 1);
                    }

                    // pin statuses
                    var pinStatuses = pinStatus.Split(':');
                    if (pinStatuses.Length >= 1)
                    {
                        b1Pins = ShortToPinString(HexStringToShortPins(pinStatuses[0]));
                    }

                    if (pinStatuses.Length >= 2)
                    {
                        b2Pins = ShortToPinString(HexStringToShortPins(pinStatuses[1]));
                    }

                    if (pinStatuses.Length >= 3)
                    {
                        b3Pins = ShortToPinString(HexStringToShortPins(pinStatuses[2]));
                    }

                    frame.ViewSum = sum;
                    frame.P1 = p1;
                    frame.P2 = p2;
                    frame.P3 = p3;
                    frame.B1Pins = b1Pins;
                    frame.B2Pins = b2Pins;
                    frame.B3Pins = b3Pins;

                    model.Frames.Add(frame);
                }
            }

            return model;
        }

        /// <summary>
        /// Reads bit 0x200 first and shifts left ten times, which undoes PinStringToShort for
        /// ten-character strings: 0x201 gives "1000000001". -1 gives an empty string.
        /// </summary>
        private static string ShortToPinString(short u)
        {
            if (u == -1)
            {
                return "";
            }
            string result = "";

            for (int i = 0; i < 10; i++)
            {
                if ((u & 0x0200) == 0x0200)
                {
                    result += "1";
                }
                else
                {
                    result += "0";
                }

                u <<= 1;
            }

            return result;
        }

        /// <summary>
        /// 10 becomes X and 0 to 9 give one digit. Any other value would give more than one
        /// character.
        /// </summary>
        private static string ScoreToString(int point)
        {
            if (point == -1)
            {
                return "";
            }

            if (point == 10)
            {
                return "X";
            }

            return point.ToString();
        }

        /// <summary>
        /// Reverses ScoreToString and also accepts lower-case x. Empty or unparsable text gives -1.
        /// </summary>
        private static int StringToScore(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return -1;
            }

            if (s == "X" || s == "x")
            {
                return 10;
            }

            if (!int.TryParse(s, out var num))
            {
                return -1;
            }

            return num;
        }

        /// <summary>
        /// All ten pins set (0x3FF) is written as '-' and none set as 'X'. Other masks use three
        /// hex digits, so 0x201 becomes 201. -1 gives an empty entry.
        /// </summary>
        private static string ShortPinsToHexString(short u)
        {
            if (u == -1)
            {
                return "";
            }

            if (u == 0x3ff)
            {
                return "-";
            }
            else if (u == 0x000)
            {
                return "X";
            }

            return u.ToString("X3");
        }

        /// <summary>
        /// Reverses ShortPinsToHexString. Other text goes to Convert.ToInt16 as hex, which throws
        /// on invalid digits.
        /// </summary>
        private static short HexStringToShortPins(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return -1;
            }

            if (s == "-")
            {
                return 0x3ff;
            }
            else if (s == "x" || s == "X")
            {
                return 0x000;
            }

            return Convert.ToInt16(s, 16);
        }
    }
}
