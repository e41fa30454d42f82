/*
 * Reads pin data stored as a JSON bool array into the string form used elsewhere, one character
 * per pin: true becomes '1' and false becomes '0', so [true, false, true] gives "101". An empty
 * array gives null, a string passes through, a JSON null gives ten '1' characters, and any other
 * token throws. Writing is left to the default serializer.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CommonLibrary;

public class JsonPinsBoolArrayConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return true;
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.StartArray)
        {
            var jArray = JArray.Load(reader);
            if (jArray.First == null)
            {
                return null;
            }
            var arr = jArray.ToObject<bool[]>();
            var str = "";
            foreach (var b in arr)
            {
                str += b ? "1" : "0";
            }

            return str;
        }
        else if (reader.TokenType == JsonToken.String)
        {
            return serializer.Deserialize<string>(reader);
        }
        else if (reader.TokenType == JsonToken.Null)
        {
            return "1111111111";
        }

        throw new NotImplementedException();
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        throw new NotImplementedException();
    }

    public override bool CanWrite => false;
}
