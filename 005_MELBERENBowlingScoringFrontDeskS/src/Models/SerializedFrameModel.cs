/*
 * Decoded form of a serialized score string: the header values plus the frame list that
 * FrameSerializer writes and reads.
 */
using System.Collections.Generic;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share.Models
{
    public class SerializedFrameModel
    {
        public GameType GameType { get; set; }

        public StrikeMode StrikeMode { get; set; }

        public int Handicap { get; set; }

        public int Total { get; set; }

        public int NumberOfFrames { get; set; } = 10;

        public List<ShareFrameModel> Frames { get; set; } = new List<ShareFrameModel>();
    }
}
