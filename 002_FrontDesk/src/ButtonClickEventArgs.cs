/*
 * Holds one settable lane number and nothing else.
 */
namespace FrontDesk;

public class ButtonClickEventArgs
{
    public int LaneNumber { get; set; }
}
