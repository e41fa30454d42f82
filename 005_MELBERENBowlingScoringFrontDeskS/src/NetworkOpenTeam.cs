using System.Collections.Generic;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// A team in an open game. Handicap, Average and Total default to -1, which means not set.
    /// </summary>
    public class NetworkOpenTeam
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the team uid.
        /// </summary>
        /// <value>
        /// The team uid.
        /// </value>
        public string UID { get; set; }
        /// <summary>
        /// Gets or sets the master id.
        /// </summary>
        /// <value>
        /// The master id.
        /// </value>
        public int MasterId { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the team number.
        /// </summary>
        /// <value>
        /// The team number.
        /// </value>
        public int TeamNumber { get; set; }
        /// <summary>
        /// Gets or sets the game.
        /// </summary>
        /// <value>
        /// The game.
        /// </value>
        public int Game { get; set; }

        /// <summary>
        /// Gets or sets the handicap.
        /// </summary>
        /// <value>
        /// The handicap.
        /// </value>
        public int Handicap { get; set; } = -1;

        /// <summary>
        /// Gets or sets the average.
        /// </summary>
        /// <value>
        /// The average.
        /// </value>
        public int Average { get; set; } = -1;

        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        /// <value>
        /// The total.
        /// </value>
        public int Total { get; set; } = -1;

        /// <summary>
        /// Gets or sets the number of games.
        /// </summary>
        /// <value>
        /// The number of games.
        /// </value>
        public int NumberOfGames { get; set; } = 1;

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public NetworkTeamStatus Status { get; set; } = NetworkTeamStatus.Normal;

        /// <summary>
        /// Not set here, so this can be null.
        /// </summary>
        public List<NetworkInitialPlayer> Players { get; set; }
    }
}
