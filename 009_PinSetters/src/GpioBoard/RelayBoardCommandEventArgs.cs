/*
 * Holds a relay-board command together with its data bytes as settable properties.
 */
namespace GpioBoard;

public class RelayBoardCommandEventArgs
{
    public RelayBoardCommands RelayBoardCommand { get; set; }
    public byte[] Data { get; set; }
}
