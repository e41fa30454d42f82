/*
 * Results of setting pins, as returned by SetPins: pending, completed or foul.
 */
namespace CommonLibrary;

public enum SetPinStatus
{
    Pending,
    Completed,
    Foul
}
