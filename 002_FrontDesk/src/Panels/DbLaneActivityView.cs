/*
 * Wraps a database lane-activity record for display. The constructor copies the listed fields from
 * a source record, and read-only properties turn raw codes and numbers into text for a view.
 * Limit, bowler and frame text appear only for open kinds of event; other events get blank text.
 */
using MyDatabase;

namespace FrontDesk.Panels
{
    public class DbLaneActivityView : DbLaneActivity
    {
        /// <summary>
        /// Fields are copied one by one, so a field that is not listed here keeps its default in
        /// the view.
        /// </summary>
        public DbLaneActivityView(DbLaneActivity db)
        {
            Id = db.Id;
            Time = db.Time;
            Lane = db.Lane;
            LaneDes = db.LaneDes;
            IsLeague = db.IsLeague;
            OpenGame = db.OpenGame;
            OpenTime = db.OpenTime;
            IsMember = db.IsMember;
            MemberId = db.MemberId;
            Description = db.Description;
            Status = db.Status;
            Event = db.Event;
            PracticeTime = db.PracticeTime;
            StrikeMode = db.StrikeMode;
            GameId = db.GameId;
            LeagueGameSession = db.LeagueGameSession;
            LimitType = db.LimitType;
            NumberOfFrames = db.NumberOfFrames;
            NumberOfBowler = db.NumberOfBowler;
        }

        public string StrikeModeView
        {
            get
            {
                // Codes 0 to 2 have names; any other value shows "N/A".
                switch (StrikeMode)
                {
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

        public string LimitView
        {
            get
            {
                // Every event other than the three open kinds shows a single space, not an empty
                // string.
                if (Event != LaneEvent.Open && Event != LaneEvent.OpenPractice && Event != LaneEvent.open_veritas)
                    return " ";

                if (OpenGame != null && OpenGame > 0)
                {
                    // A zero or negative frame count is treated as 10. For example, an OpenGame of
                    // 20 with 10 frames gives "2 Games", and 10 gives "1 Game".
                    var numberOfFrames = NumberOfFrames > 0 ? NumberOfFrames : 10;
                    int totalGameLimit = OpenGame.Value / numberOfFrames;
                    if (totalGameLimit > 1)
                        return $"{totalGameLimit} Games";
                    else
                        return $"{totalGameLimit} Game";
                }
                // Reached only when there is no positive game limit. The value is split by 60; for
                // example, 90 gives "1:30".
                if (OpenTime != null && OpenTime > 0)
                    return $"{OpenTime / 60}:{OpenTime % 60}";

                // Used for an open event that has neither a positive game limit nor a positive
                // time limit.
                return "UKN";
            }
        }

        /// <summary>
        /// A null IsLeague counts as false.
        /// </summary>
        public bool IsLeagueView => IsLeague == true;

        public string NumberOfBowlerView
        {
            get
            {
                // Unlike LimitView, open_veritas gets an empty string here.
                if (Event != LaneEvent.Open && Event != LaneEvent.OpenPractice)
                    return "";

                return NumberOfBowler.ToString();
            }
        }

        public string NumberOfFrameView
        {
            get
            {
                if (Event != LaneEvent.Open && Event != LaneEvent.OpenPractice)
                    return "";

                return NumberOfFrames.ToString();
            }
        }
    }
}
