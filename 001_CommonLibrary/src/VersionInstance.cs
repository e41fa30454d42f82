/*
 * Holds an optional name and version string, and both stay null until set.
 */
using Newtonsoft.Json;

namespace CommonLibrary;

public class VersionInstance
{
    public string? Name { get; set; }

    public string? Version { get; set; }

    public VersionInstance()
    {
    }
}
