// Login and the back-office web API below the login window: AuthService and WebApiService against the web-API
// stand-in on 127.0.0.1, where Properties.WebApi's BaseUrl points.
using FrontDesk.Models.WebApi;
using FrontDesk.Services;
using Stubs;
using Xunit;

public class WebApiTests
{
    private static readonly WebApiServer Api = Start();

    private static WebApiServer Start()
    {
        var api = new WebApiServer { UserName = "desk@club.example", Password = "pw", ApiKey = "club-key" };
        FrontDesk.Properties.WebApi.Default["BaseUrl"] = api.Url;
        api.Answers["/PriceRuleFd/filter"] = new[] { 1 };
        return api;
    }

    [Fact]
    public async Task Login_keeps_the_tokens_and_signing_out_hands_back_the_refresh_token()
    {
        Assert.False(await AuthService.Instance.Login(Api.UserName, "wrong"));
        Assert.False(AuthService.Instance.IsLoggedIn);

        string user = null;
        AuthService.Instance.LoggedIn += u => user = u;
        Assert.True(await AuthService.Instance.Login(Api.UserName, "pw"));
        Assert.Equal((true, Api.UserName, Api.AccessToken), (AuthService.Instance.IsLoggedIn, user, AuthService.Instance.AuthToken));

        await AuthService.Instance.Signout();
        Assert.Equal((false, null), (AuthService.Instance.IsLoggedIn, Api.RefreshToken));
    }

    // Without an activation file the club's API key is not sent: debug builds let the licence check throw,
    // other builds get the API's 401, which logs the user out.
    [Fact]
    public async Task A_web_api_call_is_refused_without_the_licence()
    {
        Assert.True(await AuthService.Instance.Login(Api.UserName, "pw"));
#if DEBUG
        await Assert.ThrowsAnyAsync<Exception>(() => WebApiService.Instance.PostWaitToResponse<int[]>("PriceRuleFd/filter", new PriceRulesFilter()));
#else
        Assert.Null(await WebApiService.Instance.PostWaitToResponse<int[]>("PriceRuleFd/filter", new PriceRulesFilter()));
        Assert.False(AuthService.Instance.IsLoggedIn);
#endif
        await AuthService.Instance.Signout();
    }
}
