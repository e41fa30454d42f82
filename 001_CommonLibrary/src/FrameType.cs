/*
 * Kinds of frame, including last-frame, total, duckpin and ball-speed variants.
 */
namespace CommonLibrary;

public enum FrameType
{
    Normal,
    Last,
    Total,
    Duckpin,
    DuckpinLast,
    BallSpeed,
}
