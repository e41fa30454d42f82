/*
 * Player states, where Active comes first and so is the default value.
 */
namespace CommonLibrary;

public enum PlayerStatus
{
    Active,
    Waiting,
    Finished
}
