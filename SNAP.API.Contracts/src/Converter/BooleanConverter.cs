/*
 * Lets a bool property accept either a JSON true/false literal or a quoted string, while always
 * writing a real JSON boolean back.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SNAP.API.Contracts.Converter;

public class BooleanConverter : JsonConverter<bool>
{
    public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        switch (reader.TokenType)
        {
            case JsonTokenType.True:
                return true;
            case JsonTokenType.False:
                return false;
            case JsonTokenType.String:
                // bool.TryParse ignores case and surrounding whitespace, so " False " reads as
                // false, but "yes" or "1" fails and becomes a JsonException.
                if (!bool.TryParse(reader.GetString(), out var value))
                {
                    throw new JsonException();
                }
                return value;
            // Number tokens such as 1 and any other token type are rejected rather than coerced.
            default:
                throw new JsonException();
        }
    }

    public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options)
    {
        writer.WriteBooleanValue(value);
    }
}
