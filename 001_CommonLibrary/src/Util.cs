using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CommonLibrary;

public static class Util
{
    /// <summary>
    /// Points are stored as a JSON array of frames; each frame carries the game type, which decides
    /// whether it is read back as a BowlingPoint or a DuckpinPoint.
    /// </summary>
    public static string SerializePoints(GameType gameType, List<IPoint> points)
    {
        var array = JArray.FromObject(points);
        foreach (var frame in array.Children<JObject>())
        {
            frame[nameof(IPoint.GameType)] = (int)gameType;
        }
        return array.ToString(Formatting.None);
    }

    public static List<IPoint> DeserializePoints(string serializedPoints)
    {
        if (string.IsNullOrEmpty(serializedPoints))
        {
            return new List<IPoint>();
        }
        return JArray.Parse(serializedPoints).Children<JObject>()
            .Select(f => f[nameof(IPoint.GameType)]?.ToObject<GameType>() == GameType.Duckpins
                ? (IPoint)f.ToObject<DuckpinPoint>()
                : f.ToObject<BowlingPoint>())
            .ToList();
    }

    /// <summary>
    /// "1" marks a standing pin; index 0 is pin 1. The array has at least ten entries.
    /// </summary>
    public static bool[] PinStringToBoolArray(string pins)
    {
        pins ??= "";
        var result = new bool[Math.Max(10, pins.Length)];
        for (var i = 0; i < pins.Length; i++)
        {
            result[i] = pins[i] == '1';
        }
        return result;
    }

    public static string PinBoolToString(bool[] pins) => string.Concat(pins.Select(p => p ? "1" : "0"));

    public static bool PingHost(string ip)
    {
        try
        {
            using var ping = new Ping();
            return ping.Send(ip, 1000).Status == IPStatus.Success;
        }
        catch (PingException)
        {
            return false;
        }
    }

    public static byte[] GetHash(string text)
    {
        using var sha = SHA256.Create();
        return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
    }

    public static string GetHashString(string text) => BitConverter.ToString(GetHash(text)).Replace("-", "");

    public static byte[] TripleDesEncrypt(byte[] key, byte[] data)
    {
        using var des = CreateTripleDes(key);
        using var encryptor = des.CreateEncryptor();
        return encryptor.TransformFinalBlock(data, 0, data.Length);
    }

    public static byte[] TripleDesDecrypt(byte[] key, byte[] data)
    {
        using var des = CreateTripleDes(key);
        using var decryptor = des.CreateDecryptor();
        return decryptor.TransformFinalBlock(data, 0, data.Length);
    }

    // The callers hand over a key and no IV, so each block is encrypted on its own (ECB).
    private static TripleDES CreateTripleDes(byte[] key)
    {
        var des = TripleDES.Create();
        des.Key = key;
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;
        return des;
    }

    public static void SaveStringToZipFile(string path, string text)
    {
        using var gzip = new GZipStream(File.Create(path), CompressionMode.Compress);
        var bytes = Encoding.UTF8.GetBytes(text);
        gzip.Write(bytes, 0, bytes.Length);
    }

    // A gzip file carries no password; the second argument is not used.
    public static string ReadStringFromZipFile(string path, string password = "")
    {
        using var reader = new StreamReader(new GZipStream(File.OpenRead(path), CompressionMode.Decompress), Encoding.UTF8);
        return reader.ReadToEnd();
    }

    /// <summary>
    /// No time server is named anywhere in the program, so this fails and the caller falls back to
    /// the local clock.
    /// </summary>
    public static Task<DateTime> OnlineDateTime() =>
        Task.FromException<DateTime>(new NotSupportedException("No online time source is configured"));

    public static byte[] HexStringToByteArray(string hex) =>
        Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();

    /// <summary>
    /// The digits of the text as one number, e.g. "3 Games" gives 3; -1 when there are none.
    /// </summary>
    public static int ExtractNumberFromString(string text)
    {
        var digits = new string(text.Where(char.IsDigit).ToArray());
        return digits.Length == 0 ? -1 : int.Parse(digits);
    }

    public static bool IsJustNumbers(string text) => text.All(char.IsDigit);

    public static string DateTimeToShortString(DateTime dateTime) => dateTime.ToString("yyyy/MM/dd");

    public static T[] InitializeArray<T>(int count) where T : new() =>
        Enumerable.Range(0, count).Select(_ => new T()).ToArray();
}
