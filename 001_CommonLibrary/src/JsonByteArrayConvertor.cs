/*
 * Writes a byte array as one JSON string of hex byte pairs separated by spaces inside brackets, so
 * {0x0A, 0xFF} becomes "[0A FF]". Reading is not supported and throws.
 */
using System;
using Newtonsoft.Json;

namespace CommonLibrary;

public class JsonByteArrayConvertor : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(byte[]);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        throw new NotImplementedException();
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var data = (byte[])value;
        var str = "[" + BitConverter.ToString(data).Replace("-", " ") + "]";
        writer.WriteValue(str);
        writer.Flush();
    }
}
