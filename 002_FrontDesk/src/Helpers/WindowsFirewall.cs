/*
 * Ensures a Windows Firewall rule allows TCP traffic on a given port, adding one when needed.
 */
using System;
using System.Linq;
using WindowsFirewallHelper;

namespace FrontDesk.Helpers
{
    public static class WindowsFirewall
    {
        public static void AddPortToFirewall(ushort port)
        {
            // Only the first rule whose first local port matches is checked. If that rule is
            // disabled or blocks, a new allow rule named FrontDesk is still added.
            var firewallRule = FirewallManager.Instance.Rules.FirstOrDefault(r => r.LocalPorts.Length > 0 && r.LocalPorts[0] == port);
            if (firewallRule != null && firewallRule.Action == FirewallAction.Allow && firewallRule.IsEnable)
            {
                return;
            }

            IFirewallRule rule = FirewallManager.Instance.CreatePortRule("FrontDesk", FirewallAction.Allow, port, FirewallProtocol.TCP);
            FirewallManager.Instance.Rules.Add(rule);
        }
    }
}
