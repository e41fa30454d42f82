/*
 * Wraps HttpClient GET and POST calls to the web API. Request bodies are serialized to UTF-8 JSON
 * with Json.NET, and each response is reduced to a success flag, a raw string, a deserialized
 * object or a GeneralHttpResponse<T> envelope. Only Post reads its response through the camel-case
 * contract resolver built once in the static constructor; the other methods use Json.NET's default
 * settings. GetAndCheckResult and Post catch every exception, while the other helpers catch only
 * when Logger.IsRelease is true, so in other builds their exceptions reach the caller. The caller
 * passes in the HttpClient, and no method here disposes it.
 */
#nullable enable
using CommonLibrary;
using FrontDesk.Models.WebApi;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace FrontDesk
{
    internal static class MyHttpClientHelper
    {
        /// <summary>
        /// Shared by every Post call. OverrideSpecifiedNames set to false means a property whose
        /// JSON name is set explicitly by an attribute keeps that name, and only the remaining
        /// names go through camel-casing.
        /// </summary>
        private static readonly DefaultContractResolver _contractResolver;
        static MyHttpClientHelper()
        {
            _contractResolver= new DefaultContractResolver {
                NamingStrategy = new CamelCaseNamingStrategy
                {
                    OverrideSpecifiedNames = false
                }
            };
        }
        /// <summary>
        /// Returns true only for a 2xx status. A network error or timeout from GetAsync is logged
        /// and reported as false rather than thrown.
        /// </summary>
        public static async Task<bool> GetAndCheckResult(HttpClient client, string url, int timeout = 2000)
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url);
                return response.IsSuccessStatusCode;
            }
            catch (Exception e)
            {
                Logger.Instance.AddError("MyHttpClientHelper::GetAndCheckResult", e);
                return false;
            }
        }
        /// <summary>
        /// Deserializes the body with Json.NET's default settings, not the camel-case resolver that
        /// Post uses. When Logger.IsRelease is true the catch filter matches and the exception is
        /// dropped without being logged. In other builds it propagates.
        /// </summary>
        public static async Task<T> Get<T>(HttpClient client, string url)
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url);
                if (response.IsSuccessStatusCode)
                {
                    var res = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<T>(res);
                }
            }
            catch (Exception) when (Logger.IsRelease)
            {
            }
            // Reached on a non-2xx status or after a swallowed exception. It yields null for
            // reference types and the zero value for value types.
            return default;
        }
        /// <summary>
        /// Never throws in normal use: every failure is folded into an envelope with Success false,
        /// so callers check Success and Message instead of catching.
        /// </summary>
        public static async Task<GeneralHttpResponse<T>> Post<T>(HttpClient client, string url, object model)
        {
            try
            {
                // No serializer settings are passed here, so the camel-case resolver only affects
                // how the response is read, not how the request is written.
                var jsonString = JsonConvert.SerializeObject(model);
                using (var content = new StringContent(jsonString, Encoding.UTF8, "application/json"))
                {
                    var response=await client.PostAsync(url, content);
                    if (response == null)
                    {
                        Logger.Instance.AddError("MyHttpClientHelper", "Result of " + url + " is null");
                        return new()
                        {
                            Success = false,
                            HttpStatusCode = response.StatusCode,
                            Message = "Result of " + url + " is null",
                            Body = default
                        };
                    }
                    // A failed status becomes an envelope that carries the response's status code
                    // and Body left at default. A 401 is returned without a Message, which sets it
                    // apart from the generic "Error in doing request!" case.
                    if (!response.IsSuccessStatusCode)
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            return new()
                            {
                                Success = false,
                                HttpStatusCode = HttpStatusCode.Unauthorized,
                                Body = default
                            };
                        }
                        if (response.StatusCode == HttpStatusCode.NoContent)
                        {
                            return new()
                            {
                                Success = false,
                                HttpStatusCode = HttpStatusCode.NoContent,
                                Message = "Result of " + url + " is empty",
                                Body = default
                            };
                        }
                        else
                        {
                            return new()
                            {
                                Success = false,
                                HttpStatusCode = response.StatusCode,
                                Message = "Error in doing request!",
                                Body = default
                            };
                        }
                    }
                    else
                    {
                        // On a 2xx status the body is the whole envelope. An empty body is treated
                        // as a failure, and HttpStatusCode is left at its default because it is
                        // not set here.
                        var result= await response.Content.ReadAsStringAsync();
                        if (string.IsNullOrEmpty(result))
                        {
                            Logger.Instance.AddError("MyHttpClientHelper", "String result of " + url + " is empty");
                            return new()
                            {
                                Success = false,
                                Message = "String result of " + url + " is empty",
                                Body = default
                            };
                        }
                        else
                        {
                            // The server's own Success, Message and Body are returned exactly as
                            // sent. Nothing from the HTTP response itself is copied into this
                            // result.
                            return JsonConvert.DeserializeObject<GeneralHttpResponse<T>>(result, new JsonSerializerSettings
                            {
                                ContractResolver = _contractResolver
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Covers network failures and JSON errors alike. The inner exception's message is
                // appended because HttpClient often puts the real cause there; with no inner
                // exception only a trailing space is added.
                Logger.Instance.AddError("MyHttpClientHelper", "Exception: " + e.Message + " " + e.InnerException?.Message);
                return new()
                {
                    Success = false,
                    Message = "Exception: "+e.Message+" "+e.InnerException?.Message,
                    Body = default
                };
            }
        }
        /// <summary>
        /// Returns the raw body on a 2xx status and null otherwise. Exceptions are logged and
        /// swallowed only when Logger.IsRelease is true.
        /// </summary>
        public static async Task<string> GetString(HttpClient client, string url)
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception e) when (Logger.IsRelease)
            {
                Logger.Instance.AddError("MyHttpClientHelper", e);
            }
            return null;
        }
        /// <summary>
        /// Serializes the payload the same way as Post but ignores the response body: only a 2xx
        /// status counts as success.
        /// </summary>
        public static async Task<bool> PostAndCheckResult(HttpClient client, string url, object dataToSend)
        {
            try
            {
                var jsonString = JsonConvert.SerializeObject(dataToSend);
                using (var content = new StringContent(jsonString, Encoding.UTF8, "application/json"))
                {
                    var result = await client.PostAsync(url, content);
                    return result.IsSuccessStatusCode;
                }
            }
            catch (Exception e) when (Logger.IsRelease)
            {
                Logger.Instance.AddError("MyHttpClientHelper", e);
            }
            return false;
        }
        /// <summary>
        /// The caller builds the multipart content and still owns it; this method does not dispose
        /// it. A null response or a non-2xx status gives false, as does any exception caught under
        /// the Logger.IsRelease filter.
        /// </summary>
        public static async Task<bool> PostMultipartFormAndCheckResult(HttpClient client, string url, MultipartFormDataContent content)
        {
            try
            {
                var result = await client.PostAsync(url, content);
                if (result == null || !result.IsSuccessStatusCode)
                {
                    return false;
                }
                return true;
            }
            catch when (Logger.IsRelease)
            {
                return false;
            }
        }
    }
}
