// Stand-in for a lane scoring PC, a device. It listens on 127.0.0.1 (port 50010) and answers the
// front desk's frontdesk/... routes: GET routes with the JSON the test has set for them (404 when none is
// set), POST routes with 200, keeping each request's route and body. It plays no game of its own.
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;

namespace LanePc;

public class LanePcServer : IDisposable
{
    public ConcurrentDictionary<string, string> Answers = new(); // route (e.g. "frontdesk/gameInfoV1") -> JSON
    public ConcurrentQueue<(string Route, string Body)> Posts = new();
    private readonly HttpListener _listener = new();

    public LanePcServer(int port = 50010)
    {
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            var route = context.Request.Url.AbsolutePath.Trim('/');
            var answer = "";
            if (context.Request.HttpMethod == "POST")
            {
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    Posts.Enqueue((route, reader.ReadToEnd()));
                }
            }
            else if (!Answers.TryGetValue(route, out answer))
            {
                context.Response.StatusCode = 404;
            }
            var bytes = Encoding.UTF8.GetBytes(answer ?? "");
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        _listener.Close();
    }
}
