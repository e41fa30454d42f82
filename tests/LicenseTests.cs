using System.Text;
using CommonLibrary;
using License;
using Xunit;

public class LicenseTests : IDisposable
{
    private static readonly string ResponsePath = AppDomain.CurrentDomain.BaseDirectory + "/ActivationResponse.txt.gz";
    private static readonly string Head = Encoding.ASCII.GetString([80, 77, 80]);

    public void Dispose() => File.Delete(ResponsePath);

    // Debug builds let IsValid throw; other builds return IsError.
    private static async Task<string> Refusal()
    {
        Assert.Equal("NA", Validator.ExpireDate);
#if DEBUG
        return (await Assert.ThrowsAnyAsync<Exception>(Validator.IsValid)).Message;
#else
        var token = await Validator.IsValid();
        Assert.True(token.IsError);
        return token.ErrMsg;
#endif
    }

    [Fact]
    public async Task Refuses_without_an_activation_file()
    {
        File.Delete(ResponsePath);
        Assert.Equal("File not exist", await Refusal());
    }

    [Fact]
    public async Task Refuses_a_damaged_activation_file()
    {
        File.WriteAllText(ResponsePath, "not gzip");
        await Refusal();
        Util.SaveStringToZipFile(ResponsePath, Head + "002");
        Assert.Equal("File length error", await Refusal());
        Util.SaveStringToZipFile(ResponsePath, "ABC002AAAAAAAA");
        Assert.Equal("Invalid version part", await Refusal());
        Util.SaveStringToZipFile(ResponsePath, Head + "003AAAAAAAA");
        Assert.Equal("Unsupported version", await Refusal());
        Util.SaveStringToZipFile(ResponsePath, Head + "002not base64");
        await Refusal();
    }
}
