/*
 * Game modes, where Open is explicitly 0 and so the default value.
 */
namespace CommonLibrary;

public enum GameMode
{
    Open = 0,
    Practice,
    League
}
