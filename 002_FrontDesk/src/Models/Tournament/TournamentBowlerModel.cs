/*
 * Holds one bowler entered in a quick tournament, with contact details and the lane of the
 * bowler's first game.
 */
namespace FrontDesk.Models.Tournament;

public class TournamentBowlerModel
{
    public string BUID { get; set; }
    public string Name { get; set; }
    public string MemberId { get; set; }
    public int Average { get; set; }
    public int Handicap { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public int FirstGameLaneNumber { get; set; }
}
