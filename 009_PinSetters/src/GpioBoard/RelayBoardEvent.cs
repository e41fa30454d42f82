/*
 * One checksummed packet from RelayBoard's parser; Data serializes through JsonByteArrayConvertor.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace GpioBoard;

public class RelayBoardEvent
{
    public RelayBoardCommands Command { get; set; }
    [JsonConverter(typeof(JsonByteArrayConvertor))]
    public byte[] Data { get; set; }
}
