using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.JsonConverter;

/// <summary>
/// Read-only converter for DateTime values in responses.
/// </summary>
public class DateTimeConverter : JsonConverter<DateTime>
{
    private const string DATETIME_DEFAULT_MINVALUE = "0001-01-01T00:00:00.000+0000";

    public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var datetimeString = reader.GetString();

        // A null or empty date becomes DateTime.MinValue instead of an exception.
        if (string.IsNullOrEmpty(datetimeString))
        {
            datetimeString = DATETIME_DEFAULT_MINVALUE;
            // We don't want to throw a Microsoft exception as we just return the minValue instead.
        }

        // RoundtripKind keeps the offset in the text; bad text still throws FormatException.
        return DateTime.Parse(datetimeString, null, DateTimeStyles.RoundtripKind);
    }

    /// <summary>
    /// Writing produces nothing, so it must not be used for serializing request bodies.
    /// </summary>
    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
    {
        // This method is empty because the converter is only used for reading data.
    }
}
