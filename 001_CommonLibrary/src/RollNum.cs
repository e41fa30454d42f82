/*
 * Tracks which roll is current, with NoRoll (0) before the first through third.
 */
namespace CommonLibrary;

public enum RollNum
{
    NoRoll,
    FirstRoll,
    SecondRoll,
    ThirdRoll
}
