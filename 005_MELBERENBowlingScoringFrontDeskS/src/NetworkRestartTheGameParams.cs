/*
 * Empty parameter class with no members to fill.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class NetworkRestartTheGameParams
    {
    }
}
