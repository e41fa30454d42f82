namespace CommonLibrary.Models;

/// <summary>
/// Logger levels as stored in BowlerInterfaceSettings.LogLevel.
/// </summary>
public static class eLogLevel
{
    public const int ERROR = 0;
    public const int INFO = 1;
    public const int DEBUG = 2;
}
