// Plain stand-in for the back-office web API, a sign-in service that is not rebuilt: HTTP on 127.0.0.1 with the
// routes the front desk calls. POST /auth/login checks the user the test set and answers a new token pair in the
// API's envelope; POST /auth/signout takes back the refresh token; any other POST needs the current access token
// and the club's API key, and answers the body the test set for its route, else 401.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Stubs
{
    public sealed class WebApiServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public string Url { get; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ApiKey { get; set; }
        public Dictionary<string, object> Answers { get; } = new Dictionary<string, object>();
        public string AccessToken { get; private set; }
        public string RefreshToken { get; private set; }

        public WebApiServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    Serve(await _listener.GetContextAsync());
                }
            });
        }

        private void Serve(HttpListenerContext context)
        {
            var request = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
            var route = context.Request.Url.AbsolutePath;
            object body = null;
            var ok = false;
            if (route == "/auth/login")
            {
                ok = (string)request["usernameOrEmail"] == UserName && (string)request["Password"] == Password;
                if (ok)
                {
                    AccessToken = Guid.NewGuid().ToString("N");
                    RefreshToken = Guid.NewGuid().ToString("N");
                    body = new { accessToken = AccessToken, refreshToken = RefreshToken };
                }
            }
            else if (route == "/auth/signout")
            {
                ok = RefreshToken != null && (string)request["RefreshToken"] == RefreshToken;
                if (ok)
                    AccessToken = RefreshToken = null;
            }
            else
            {
                ok = AccessToken != null && context.Request.Headers["Authorization"] == "Bearer " + AccessToken
                    && ApiKey != null && context.Request.Headers["ClubApiKey"] == ApiKey && Answers.TryGetValue(route, out body);
            }
            if (ok)
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { success = true, body }));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                context.Response.StatusCode = 401;
            }
            context.Response.Close();
        }

        public void Dispose() => _listener.Close();
    }
}
