/*
 * Parameters for adding a bowler: identifiers, team placement, names, status, hand, handicap and
 * average figures, and next frame and ball, as plain properties.
 */
using System;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class NetworkAddNewBowlerParams
    {
        public int ID { get; set; }

        public string UID { get; set; }

        public int MasterId { get; set; }

        public int TeamNumber { get; set; }

        public int TeamIndex { get; set; }

        public int IndexInTeamRoster { get; set; }

        public int LeagueSecrataryId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Initials { get; set; }

        /// <summary>
        /// A new instance starts as Substitute status with Unknown hand unless these are set.
        /// </summary>
        public NetworkBowlerStatus Status { get; set; } = NetworkBowlerStatus.Substitute;

        public bool UseBumper { get; set; }

        public int ActualTeamNumber { get; set; }

        public NetworkBowlerHand Hand { get; set; } = NetworkBowlerHand.Unknown;

        public int Absentee { get; set; }

        public int Handicap { get; set; }

        public int Average { get; set; }

        public int Pins { get; set; }

        public int Games { get; set; }

        public int Book_Ave { get; set; }

        public int Game { get; set; }

        public int Next_Frame { get; set; }

        /// <summary>
        /// Next_Ball is a byte, unlike Next_Frame, so it holds only 0 to 255.
        /// </summary>
        public byte Next_Ball { get; set; }

        public NetworkInitialPlayerFlags Flags { get; set; }
    }
}
