/*
 * Bit flags for a game that can be combined, with Blinded as bit 0.
 */
namespace CommonLibrary;

[Flags]
public enum GameFlags : uint
{
    Blinded = 0x00000001
}
