/*
 * Sends one ICMP echo to the host and returns true only for a successful reply. A PingException
 * gives false, and the Ping is disposed on every path.
 */
using System.Net.NetworkInformation;

namespace FrontDesk.Helpers
{
    public static class NetworkHelper
    {
        public static bool PingHost(string nameOrAddress)
        {
            Ping myPing = new Ping();
            try
            {
                var reply = myPing.Send(nameOrAddress);
                return reply?.Status == IPStatus.Success;
            }
            catch (PingException)
            {
                return false;
            }
            finally
            {
                myPing.Dispose();
            }
        }
    }
}
