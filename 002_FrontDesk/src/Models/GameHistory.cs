using MELBEREN.Bowling.ScoringFrontDesk.Share;
using System;

namespace FrontDesk.Models
{
    /// <summary>
    /// One game of a lane as last polled, saved as JSON to a .game file by LaneHistory.
    /// </summary>
    public class GameHistory
    {
        public NetworkGameInfo GameInfo { get; set; }
        public DateTime DateOfGame { get; set; }
        public string RawGameInfo { get; set; }
    }
}
