using System.Net;

namespace FrontDesk.Models.WebApi
{
    /// <summary>
    /// Result of a web API call: Body holds the answer when Success is true.
    /// </summary>
    public class GeneralHttpResponse<T>
    {
        public bool Success { get; set; }
        public HttpStatusCode HttpStatusCode { get; set; }
        public string Message { get; set; }
        public T Body { get; set; }
    }

    public class AuthTokensModel
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
    }

    public class UserAuthModel
    {
        public string usernameOrEmail { get; set; }
        public string Password { get; set; }
    }
}
