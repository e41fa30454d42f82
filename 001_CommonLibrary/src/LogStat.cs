/*
 * Four log status values whose declaration order fixes their numbers 0 to 3.
 */
namespace CommonLibrary;

public enum LogStat
{
    ERRROR,
    DEBUG,
    WARNNING,
    INFO,
}
