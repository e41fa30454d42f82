using System;
using System.Linq;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// A bowler as first sent to the lane with an open game.
    /// </summary>
    public class NetworkInitialPlayer
    {
        /// <summary>
        /// Joins the names with a space. With only LastName set, the result has a leading space;
        /// with neither set, it is empty.
        /// </summary>
        public string Name
        {
            get
            {
                var result = "";

                if (!string.IsNullOrEmpty(FirstName))
                {
                    result = FirstName;
                }

                if (!string.IsNullOrEmpty(LastName))
                {
                    result += " " + LastName;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the buid.
        /// </summary>
        /// <value>
        /// The buid.
        /// </value>
        public string BUID { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the handicap.
        /// </summary>
        /// <value>
        /// The handicap.
        /// </value>
        public int Handicap { get; set; }

        /// <summary>
        /// Gets or sets the master id form db.
        /// </summary>
        /// <value>
        /// The master id form db.
        /// </value>
        public int MasterId { get; set; }

        /// <summary>
        /// Gets or sets the league secrataryid.
        /// </summary>
        /// <value>
        /// The league secrataryid.
        /// </value>
        public int LeagueSecrataryId { get; set; }

        /// <summary>
        /// Gets or sets the temp scoringId from app.
        /// </summary>
        /// <value>
        /// The temp scoringId from app.
        /// </value>
        public int TempScoringAppId { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the initials.
        /// </summary>
        /// <value>
        /// The initials.
        /// </value>
        public string Initials { get; set; }

        /// <summary>
        /// Gets or sets the average.
        /// </summary>
        /// <value>
        /// The average.
        /// </value>
        public int Average { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public NetworkBowlerStatus Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is using bumper.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is using bumper; otherwise, <c>false</c>.
        /// </value>
        public bool UseBumper { get; set; }

        /// <summary>
        /// Gets or sets the team number.
        /// </summary>
        /// <value>
        /// The team number.
        /// </value>
        public int ActualTeamNumber { get; set; }

        /// <summary>
        /// Gets or sets the hand.
        /// </summary>
        /// <value>
        /// The hand.
        /// </value>
        public NetworkBowlerHand Hand { get; set; }

        /// <summary>
        /// Gets or sets the absentee.
        /// </summary>
        /// <value>
        /// The absentee.
        /// </value>
        public int Absentee { get; set; }

        /// <summary>
        /// Gets or sets the pins.
        /// </summary>
        /// <value>
        /// The pins.
        /// </value>
        public int Pins { get; set; }

        /// <summary>
        /// Gets or sets the games.
        /// </summary>
        /// <value>
        /// The games.
        /// </value>
        public int Games { get; set; }

        /// <summary>
        /// Gets or sets the book_ ave.
        /// </summary>
        /// <value>
        /// The book_ ave.
        /// </value>
        public int Book_Ave { get; set; }

        /// <summary>
        /// Gets or sets the game.
        /// </summary>
        /// <value>
        /// The game.
        /// </value>
        public int Game { get; set; }

        /// <summary>
        /// Gets or sets the next_ frame.
        /// </summary>
        /// <value>
        /// The next_ frame.
        /// </value>
        public int Next_Frame { get; set; }

        /// <summary>
        /// Gets or sets the next_ ball.
        /// </summary>
        /// <value>
        /// The next_ ball.
        /// </value>
        public byte Next_Ball { get; set; }

        /// <summary>
        /// Gets or sets the value of the member flags.
        /// </summary>
        /// <value>
        /// The value of member flags.
        /// </value>
        public NetworkInitialPlayerFlags Flags { get; set; }
    }
}
