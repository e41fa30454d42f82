/*
 * Game variants: Normal, which is the default, or Duckpins.
 */
namespace CommonLibrary;

public enum GameType
{
    Normal,
    Duckpins,
}
