/*
 * Holds one lane activity row for a report and turns its raw fields into display text. The
 * settable properties take plain values, and the read-only View properties build strings from them
 * on every read. Their output therefore always follows the current Event, OpenGame, OpenTime,
 * NumberOfFrames, NumberOfBowler and StrikeMode.
 */
using MyDatabase;
using System;

namespace FrontDesk.Models.Reports {
    public class LaneActivityReportModel {
        public long Id {
            get; set;
        }
        public DateTime CreateTime {
            get; set;
        }
        public int Lane {
            get; set;
        }
        public int? LaneDes {
            get; set;
        }

        public bool? IsLeague {
            get; set;
        }

        public int? OpenGame {
            get; set;
        }

        public int? OpenTime {
            get; set;
        }

        public bool? IsMember {
            get; set;
        }

        public int? MemberId {
            get; set;
        }

        public string? Description {
            get; set;
        }
        public LaneEvent Event {
            get; set;
        }
        public int PracticeTime {
            get; set;
        }
        public int StrikeMode {
            get; set;
        }

        public int? GameId {
            get; set;
        }

        public int? LeagueGameSession {
            get; set;
        }
        public DbLimitType LimitType {
            get; set;
        }
        public int NumberOfFrames { get; set; }
        public int NumberOfBowler { get; set; }
        /// <summary>
        /// Turns the numeric strike mode into a label; any value other than 0, 1 or 2 shows as N/A.
        /// </summary>
        public string StrikeModeView {
            get {
                switch (StrikeMode) {
                    case 0:
                    return "Normal";
                    case 1:
                    return "NoTap9";
                    case 2:
                    return "NoTap8";
                    default:
                    return "N/A";
                }
            }
        }

        public string LimitView {
            get {
                // Only Open, OpenLeague and Tournament events get a limit; every other event
                // returns a single space.
                if (Event != LaneEvent.Open && Event != LaneEvent.OpenLeague && Event != LaneEvent.Tournament) {
                    return " ";
                }
                // A positive game limit is checked before the time limit, so it wins when both are
                // set. OpenGame is divided by the frame count using integer division, with 10
                // frames used when NumberOfFrames is zero or negative: OpenGame 30 with 10 frames
                // gives "3 Games", and 15 gives "1 Game".
                if (OpenGame != null && OpenGame > 0) {
                    var numberOfFrames = NumberOfFrames > 0 ? NumberOfFrames : 10;
                    var games = OpenGame.Value / numberOfFrames;
                    if (games > 1) {
                        return $"{games} Games";
                    }
                    return $"{games} Game";
                }
                // Minutes and seconds come from division and remainder by 60 without zero padding,
                // so 125 shows as "2:5".
                if (OpenTime != null && OpenTime > 0) {
                    return $"{OpenTime / 60}:{OpenTime % 60}";
                }
                // Reached when neither OpenGame nor OpenTime is positive.
                return $"UKN";
            }
        }
        public bool IsLeagueView => IsLeague.GetValueOrDefault();
        public string NumberOfBowlerView {
            get {
                // Only Open and OpenLeague events show a bowler count; other events get an empty
                // string, not the single space that LimitView returns.
                if (Event != LaneEvent.Open && Event != LaneEvent.OpenLeague) {
                    return "";
                }
                return NumberOfBowler.ToString();
            }
        }
        public string NumberOfFrameView {
            get {
                // Uses the same event rule as the bowler count.
                if (Event != LaneEvent.Open && Event != LaneEvent.OpenLeague) {
                    return "";
                }
                return NumberOfFrames.ToString();
            }
        }
    }
}
