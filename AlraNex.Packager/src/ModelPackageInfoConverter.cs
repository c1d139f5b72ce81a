/*
 * Json.NET converter that stores a ModelPackageInfo as one JSON string built by
 * ModelPackageInfo.FormatPairs, and reads it back through ModelPackageInfo.Parse. CanConvert
 * limits it to that exact type.
 */
using System;
using AlraNex.Packager.Metadata;
using Newtonsoft.Json;

/// <summary>Allows file metadata to be written in JSON format</summary>
internal sealed class ModelPackageInfoConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        // Null is written as JSON null instead of being passed to FormatPairs.
        if (value == null)
        {
            serializer.Serialize(writer, null);
            return;
        }
        var str = ModelPackageInfo.FormatPairs(value as ModelPackageInfo);
        writer.WriteValue(str);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        var str = serializer.Deserialize<string>(reader);
        return ModelPackageInfo.Parse(str);
    }

    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(ModelPackageInfo);
    }
}
