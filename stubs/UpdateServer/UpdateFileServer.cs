// Stand-in for the update server: plain HTTP on 127.0.0.1 serving version.json and the update files from a folder.
using System.Net;
using System.Net.Sockets;

namespace Stubs
{
    public sealed class UpdateFileServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public string Url { get; }

        public UpdateFileServer(string folder)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
            probe.Stop();
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    Serve(await _listener.GetContextAsync(), folder);
                }
            });
        }

        private static void Serve(HttpListenerContext context, string folder)
        {
            var path = Path.Combine(folder, Path.GetFileName(context.Request.Url.AbsolutePath));
            if (File.Exists(path))
            {
                var bytes = File.ReadAllBytes(path);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }

        public void Dispose() => _listener.Close();
    }
}
