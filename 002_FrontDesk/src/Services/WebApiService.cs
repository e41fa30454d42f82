/*
 * Sends JSON posts to the web API through one shared HttpClient whose default headers carry the
 * caller's credentials. Before each post, PostWaitToResponse sets the Authorization header from
 * AuthService's current token and the ClubApiKey header from the license validator, then posts. A
 * 401 answer logs the user out through AuthService and is returned as null.
 */
using FrontDesk.Models.WebApi;
using License;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace FrontDesk.Services
{
    public class WebApiService
    {
        private static WebApiService _instance;

        private HttpClient _httpClient;
        // The headers are the shared client's defaults, so posts go one at a time.
        private readonly SemaphoreSlim _postLock = new SemaphoreSlim(1, 1);

        private WebApiService()
        {
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(FrontDesk.Properties.WebApi.Default.BaseUrl),
                Timeout = TimeSpan.FromSeconds(60)
            };
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Placeholder values; SetHeaders replaces both before any post.
            _httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer");
            _httpClient.DefaultRequestHeaders.Add("ClubApiKey", "");
        }

        public async Task SetHeaders(string token)
        {
            _httpClient.DefaultRequestHeaders.Remove("Authorization");
            _httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            _httpClient.DefaultRequestHeaders.Remove("ClubApiKey");
            // If validation reports an error, the ClubApiKey header stays removed and the request
            // goes without it.
            var validateResult = await Validator.IsValid();
            if(!validateResult.IsError)
            {
                _httpClient.DefaultRequestHeaders.Add("ClubApiKey", validateResult.WebApiSettings.ApiKey);
            }
        }

        public static WebApiService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WebApiService();
                }
                return _instance;
            }
        }

        public async Task<GeneralHttpResponse<T>> PostWaitToResponse<T>(string url, object postModel)
        {
            GeneralHttpResponse<T> resultMessage;
            await _postLock.WaitAsync();
            try
            {
                await SetHeaders(AuthService.Instance.AuthToken);
                resultMessage = await MyHttpClientHelper.Post<T>(_httpClient, url, postModel);
            }
            finally
            {
                _postLock.Release();
            }
            // A null response, or any failure other than 401, is returned to the caller unchanged.
            if (resultMessage != null)
            {
                // Handled after the lock is released: AuthService clears its session and raises
                // OnUnauthorized, and the caller receives null.
                if(!resultMessage.Success && resultMessage.HttpStatusCode== HttpStatusCode.Unauthorized)
                {
                    AuthService.Instance.Unathorized();
                    return null;
                }
            }
            return resultMessage;
        }
    }
}
