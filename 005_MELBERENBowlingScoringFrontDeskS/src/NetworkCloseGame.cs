/*
 * Tells what to show after a game closes, together with a URL.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class NetworkCloseGame
    {
        public NetworkAfterClosingGameShow AfterClosingGameShow { get; set; }

        public string Url { get; set; }
    }
}
