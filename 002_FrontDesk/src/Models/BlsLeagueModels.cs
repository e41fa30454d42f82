using MELBEREN.Inter.CDE;
using System.Collections.Generic;

namespace FrontDesk.Models
{
    /// <summary>
    /// One team of a league-secretary league, as a row of the league panel.
    /// </summary>
    public class BlsTeamModel
    {
        public int TeamId { get; set; }
        public int MasterId { get; set; }
        public string TeamName { get; set; }
        public int Handicap { get; set; }
        public int Average { get; set; }
        public int LaneNumber { get; set; }
        public int NumberOfBowlers { get; set; }
        public int Total { get; set; }
        public bool IsLaneAvailableToStartTheGame { get; set; }
        public List<BlsBowlerModel> Bowlers { get; set; }
    }

    /// <summary>
    /// One bowler of a league-secretary team; IsAdded marks a bowler added at the front desk.
    /// </summary>
    public class BlsBowlerModel
    {
        public int Id { get; set; }
        public int MasterId { get; set; }
        public int Position { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Sex Sex { get; set; }
        public int Handicap { get; set; }
        public int Average { get; set; }
        public int AbsentWeeks { get; set; }
        public int NumberOfGames { get; set; }
        public int Pins { get; set; }
        public BlrStatus Status { get; set; }
        public bool IsAdded { get; set; }
    }
}
