/*
 * An error code with its message and a flag for whether it is solved.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class NetworkErrorReport
    {
        public ErrorCode ErrorCode { get; set; }

        public string Message { get; set; }

        public bool Solved { get; set; }
    }
}
