/*
 * Sends a pinsetter reset command for a lane through the relay board and reports whether the reply
 * acknowledges that same command.
 */
using GenericConnector.Connectors.Sockets;
using GpioBoard;
using PinSetters.Sqlite;
using System;
using System.Security.Policy;
using System.Threading.Tasks;
using static GpioBoard.RelayBoardCommands;

namespace PinSetters.AMF
{
    public class AmfXL : PinsetterBase
    {
        public static async Task<bool> Reset(int laneNumber)
        {
            // The first byte is 0 for even lanes and 1 for odd ones, so lane 4 sends {0, 1} and
            // lane 5 sends {1, 1}.
            byte[] msgToSend = { (byte)(laneNumber % 2 == 0 ? 0 : 1), 1 };

            try
            {
                var res = await RelayBoard.SendCommand(laneNumber, RelayBoardCommands.CMD_PINSETTER_RESET, msgToSend);
                return IsItAck(RelayBoardCommands.CMD_PINSETTER_RESET, res);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
