/*
 * Carries one error for reporting: its severity (a warning by default), its message, and whether
 * to show it to the user.
 */
namespace CommonLibrary;

public class ErrorEventArgs
{
    public LogStat Status { get; set; } = LogStat.WARNNING;
    public string Message { get; set; }
    public bool IsShowToUser { get; set; }
}
