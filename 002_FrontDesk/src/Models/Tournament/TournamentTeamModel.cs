/*
 * Declares the tournament team model type, which has no members.
 */
namespace FrontDesk.Models.Tournament {
    public class TournamentTeamModel {
    }
}
