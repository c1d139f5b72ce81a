using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.JsonConverter;

/// <summary>
/// Free-form values (item fields): a JSON string is read as string, which the connector's items
/// expect; any other value stays a JsonElement.
/// </summary>
public class ObjectConverter : JsonConverter<object>
{
    public override object? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
        reader.TokenType == JsonTokenType.String ? reader.GetString() : JsonElement.ParseValue(ref reader);

    public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options) =>
        JsonSerializer.Serialize(writer, value, value.GetType(), options);
}
