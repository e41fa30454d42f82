using System.Collections.Generic;

namespace FrontDesk.Models
{
    /// <summary>
    /// Maps a pressed key (lower-case Key name) to the command name that HotKeys runs, or null.
    /// </summary>
    public class HotKeyModel
    {
        private readonly Dictionary<string, string> _keys = new Dictionary<string, string>
        {
            ["o"] = "Open",
            ["c"] = "Close",
            ["e"] = "Extend",
            ["g"] = "Game Option",
            ["p"] = "Pinsetter",
            ["s"] = "Scroll To",
        };

        public string GetKey(string keyName)
        {
            return _keys.TryGetValue(keyName, out var command) ? command : null;
        }
    }
}
