using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;

namespace CommonLibrary;

/// <summary>
/// Writes one line per message to log.txt beside the executable and to Trace. Objects other than
/// text and exceptions are written as JSON.
/// </summary>
public class Logger
{
    public static Logger Instance { get; } = new Logger();

#if DEBUG
    public static bool IsRelease => false;
#else
    public static bool IsRelease => true;
#endif

    private readonly string _logFile = AppDomain.CurrentDomain.BaseDirectory + "/log.txt";
    private readonly object _lock = new object();

    private Logger() { }

    public void AddError(string cls, object data, string method = "", int line = 0) => Add("ERROR", cls, data, method, line);

    public void AddInfo(string cls, object data, string method = "", int line = 0) => Add("INFO", cls, data, method, line);

    public void AddDebug(string cls, object data, string method = "", int line = 0) => Add("DEBUG", cls, data, method, line);

    private void Add(string levelName, string cls, object data, string method, int line)
    {
        var text = data is string || data is Exception ? data.ToString() : JsonConvert.SerializeObject(data);
        var entry = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {levelName} {cls}.{method}:{line} {text}";
        Trace.WriteLine(entry);
        lock (_lock)
        {
            File.AppendAllText(_logFile, entry + Environment.NewLine);
        }
    }
}
