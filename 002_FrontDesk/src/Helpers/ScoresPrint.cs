/*
 * Turns a lane's current game into printable score rows, one per player, each with ten frame
 * cells. The lane constructor stores the lane and calls LaneScores, which reads each player's
 * name, handicap and scratch total, deserializes their stored frames through FrameSerializer and
 * copies each frame's view strings into a ScorePrintFrameView via IPointToFrameView. The rows are
 * collected in AllGamersPoints for the caller to print.
 */
using MELBEREN.Bowling.ScoringFrontDesk.Share;
namespace FrontDesk.Helpers
{
    public class ScoresPrint
    {
        /// <summary>
        /// Set only by the lane constructor; LaneScores reads it, so the parameterless constructor
        /// leaves nothing for LaneScores to read.
        /// </summary>
        private Lane _lane { get; set; }
        /// <summary>
        /// Null until LaneScores runs; each run replaces it with a new list rather than adding to
        /// the old one.
        /// </summary>
        public List<ScorePrintPlayerFrames> AllGamersPoints { get; set; }

        public ScoresPrint() { }
        public ScoresPrint(Lane lanePrint)
        {
            // With a null lane the constructor returns before LaneScores, so AllGamersPoints stays
            // null.
            if (lanePrint == null)
                return;
            _lane = lanePrint;

            LaneScores();
        }

        public void LaneScores()
        {
            MELBEREN.Bowling.ScoringFrontDesk.Share.Models.SerializedFrameModel fDeserialize = new MELBEREN.Bowling.ScoringFrontDesk.Share.Models.SerializedFrameModel();
            AllGamersPoints = new List<ScorePrintPlayerFrames>();
            // With no player list the rows stay an empty list, not null.
            if (_lane.GameInfo?.CurrentGamePlayers != null)
            {
                //iteracja po liczbie graczy
                int ileGraczy = _lane.GameInfo.CurrentGamePlayers.Count;
                // Rows keep the players' order; PlayerId is the one-based position, so the third
                // player gets 3.
                for (int i = 0; i < (ileGraczy); i++)
                {
                    ScorePrintPlayerFrames frameRowPrint = new ScorePrintPlayerFrames()
                    {
                        PlayerId = i + 1,
                        PlayerName = _lane.GameInfo.CurrentGamePlayers[i].Name,
                        Handicap = _lane.GameInfo.CurrentGamePlayers[i].Handicap.ToString(),
                        TotalScore = _lane.GameInfo.CurrentGamePlayers[i].ScratchTotal.ToString()

                    };
                    // Replaces the placeholder model built at the top of the method.
                    fDeserialize = FrameSerializer.DeserializeFrames(_lane.GameInfo.CurrentGamePlayers[i].SerializedPoints);

                    // Each frame cell is filled only if that many frames exist; for example, with
                    // 4 stored frames Frame1 to Frame4 are filled and Frame5 to Frame10 keep the
                    // blank cells from the row's initializers. Frames past the tenth are not
                    // printed.
                    if (fDeserialize.Frames.Count > 0)
                    {
                        frameRowPrint.Frame1 = IPointToFrameView(fDeserialize.Frames[0]);
                    }
                    if (fDeserialize.Frames.Count > 1)
                    {
                        frameRowPrint.Frame2 = IPointToFrameView(fDeserialize.Frames[1]);
                    }
                    if (fDeserialize.Frames.Count > 2)
                    {
                        frameRowPrint.Frame3 = IPointToFrameView(fDeserialize.Frames[2]);
                    }
                    if (fDeserialize.Frames.Count > 3)
                    {
                        frameRowPrint.Frame4 = IPointToFrameView(fDeserialize.Frames[3]);
                    }
                    if (fDeserialize.Frames.Count > 4)
                    {
                        frameRowPrint.Frame5 = IPointToFrameView(fDeserialize.Frames[4]);
                    }
                    if (fDeserialize.Frames.Count > 5)
                    {
                        frameRowPrint.Frame6 = IPointToFrameView(fDeserialize.Frames[5]);
                    }
                    if (fDeserialize.Frames.Count > 6)
                    {
                        frameRowPrint.Frame7 = IPointToFrameView(fDeserialize.Frames[6]);
                    }
                    if (fDeserialize.Frames.Count > 7)
                    {
                        frameRowPrint.Frame8 = IPointToFrameView(fDeserialize.Frames[7]);
                    }
                    if (fDeserialize.Frames.Count > 8)
                    {
                        frameRowPrint.Frame9 = IPointToFrameView(fDeserialize.Frames[8]);
                    }
                    if (fDeserialize.Frames.Count > 9)
                    {
                        frameRowPrint.Frame10 = IPointToFrameView(fDeserialize.Frames[9]);
                        // The blank default Frame10 is created with HasB3 true, but the freshly
                        // built cell starts false, so the flag is restored here to keep the tenth
                        // frame's third cell.
                        frameRowPrint.Frame10.HasB3 = true;
                    }

                    AllGamersPoints.Add(frameRowPrint);
                }

            }
        }

        // Zamiana ramki z kodu do wyświetlenia
        private ScorePrintFrameView IPointToFrameView(MELBEREN.Bowling.ScoringFrontDesk.Share.Models.ShareFrameModel frame)
        {
            // A new cell keeps HasB3 false and PlayerName unset; LaneScores sets HasB3 again for
            // the tenth frame.
            return new ScorePrintFrameView { ViewP1 = frame.ViewB1, ViewP2 = frame.ViewB2, ViewP3 = frame.ViewB3, ViewSum = frame.ViewSum };
        }
        // klasa wyniku widoku
        public class ScorePrintFrameView
        {
            public string PlayerName { get; set; }
            public string? ViewP1 { get; set; }
            public string? ViewP2 { get; set; }
            public string? ViewP3 { get; set; }
            public string? ViewSum { get; set; }
            /// <summary>
            /// Only the tenth frame of a row is ever given true, either by the row initializer or
            /// by LaneScores.
            /// </summary>
            public bool HasB3 { get; set; } = false;
        }


        //Klasa dla wierowzu wierszu gracza
        public class ScorePrintPlayerFrames
        {
            /// <summary>
            /// One-based position of the player in the lane's list, set by LaneScores.
            /// </summary>
            public int? PlayerId { get; set; }
            public string PlayerName { get; set; }
            public string? Handicap { get; set; }
            public string? TotalScore { get; set; }
            public ScorePrintFrameView Frame1 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame2 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame3 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame4 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame5 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame6 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame7 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame8 { get; set; } = new ScorePrintFrameView();
            public ScorePrintFrameView Frame9 { get; set; } = new ScorePrintFrameView();
            /// <summary>
            /// The tenth frame is the only one created with HasB3 true, even while still empty.
            /// </summary>
            public ScorePrintFrameView Frame10 { get; set; } = new ScorePrintFrameView() { HasB3 = true };
        }
    }

}
