/*
 * Keeps one shared login session for the app. Login posts the credentials to the auth endpoint,
 * stores the returned access and refresh tokens and raises LoggedIn with the user name; Signout
 * and Unathorized drop them again. AuthToken is what other services read to sign their requests,
 * and a 401 seen elsewhere is routed back through Unathorized so listeners on OnUnauthorized can
 * react.
 */
using FrontDesk.Models.WebApi;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace FrontDesk.Services
{
    public class AuthService
    {
        private static AuthService _instance;

        public string AuthToken
        {
            get { return _tokens.AccessToken; }
        }

        public bool IsLoggedIn
        {
            get { return _isLoggedIn; }
        }

        public event Action<string> LoggedIn;

        public event Action OnUnauthorized;

        private bool _isLoggedIn = false;
        private HttpClient _httpClient;
        private AuthTokensModel _tokens = new AuthTokensModel();
        public UserAuthModel LoginUser = new UserAuthModel();

        private AuthService()
        {
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(FrontDesk.Properties.WebApi.Default.BaseUrl),
                Timeout = TimeSpan.FromSeconds(60)
            };
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public static AuthService Instance
        {
            get
            {
                // Built lazily on first use; every later read returns the same instance and its
                // HttpClient.
                return _instance ??= new AuthService();
            }
        }

        public async Task<bool> Login(string userName, string password)
        {
            LoginUser.usernameOrEmail = userName;
            LoginUser.Password = password;
            // A null result and an unsuccessful one both fall through to return false, leaving the
            // tokens and IsLoggedIn unchanged.
            var result = await MyHttpClientHelper.Post<AuthTokensModel>(_httpClient, "/auth/login", LoginUser);
            if (result != null)
            {
                if (result.Success)
                {
                    _isLoggedIn = true;
                    // A success with no body still counts as logged in, with empty token strings.
                    _tokens.AccessToken = result?.Body?.AccessToken ?? "";
                    _tokens.RefreshToken = result?.Body?.RefreshToken ?? "";
                    LoggedIn?.Invoke(LoginUser.usernameOrEmail);
                    return true;
                }
            }

            return false;
        }
        public async Task Signout()
        {
            // With no refresh token the server is not called, but local state is still cleared.
            if (!String.IsNullOrEmpty(_tokens.RefreshToken))
            {
                await MyHttpClientHelper.PostAndCheckResult(_httpClient, "/auth/signout", _tokens);
            }
            ResetProps();
        }

        private void ResetProps()
        {
            // Fresh objects make AuthToken read empty until the next successful login.
            _tokens = new AuthTokensModel();
            LoginUser = new UserAuthModel();
            _isLoggedIn = false;
        }

        public void Unathorized()
        {
            ResetProps();
            OnUnauthorized?.Invoke();
        }
    }
}
