// Plain stand-in for the WindowsFirewallHelper package, which is not served: the Windows firewall is a host
// facility, so the rules are only kept in memory for the life of the process and no system firewall is changed.
namespace WindowsFirewallHelper
{
    public enum FirewallAction
    {
        Allow
    }

    public enum FirewallProtocol
    {
        TCP
    }

    public interface IFirewallRule
    {
        ushort[] LocalPorts { get; }
        FirewallAction Action { get; }
        bool IsEnable { get; }
    }

    public class FirewallManager
    {
        public static FirewallManager Instance { get; } = new FirewallManager();

        public ICollection<IFirewallRule> Rules { get; } = new List<IFirewallRule>();

        public IFirewallRule CreatePortRule(string name, FirewallAction action, ushort port, FirewallProtocol protocol)
        {
            return new PortRule { LocalPorts = new[] { port }, Action = action, IsEnable = true };
        }

        private class PortRule : IFirewallRule
        {
            public ushort[] LocalPorts { get; set; }
            public FirewallAction Action { get; set; }
            public bool IsEnable { get; set; }
        }
    }
}
