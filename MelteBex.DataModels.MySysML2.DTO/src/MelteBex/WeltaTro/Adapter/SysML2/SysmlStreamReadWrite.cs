using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using MelteBex.DataModels.MySysML2.DTO;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Adapter.SysML2;

/// <summary>
/// This class does two things:
/// 1. Writes/Reads relevant DTO objects to/from an intermediate JSON file
/// 2. Maps back the JSON files to the respective SysMLv2 objects
 /// based on https://github.com/Systems-Modeling/SysML-v2-Pilot-Implementation/blob/master/org.omg.sysml.constructor/src/org/omg/sysml/constructor/JSONCreator.xtend
 /// and https://github.com/Systems-Modeling/SysML-v2-Pilot-Implementation/blob/master/org.omg.sysml.deconstructor/src/org/omg/sysml/deconstructor/generator/JSONConverter.xtend
/// </summary>
public static class SysmlStreamReadWrite
{
    /// <summary>
    /// Serializes all DTO elements to the given stream.
    /// The stream stays open (caller owns it).
    /// </summary>
    public static async Task WriteElementsAsync(
        Stream outputStream,
        IEnumerable<IDtoBase> elements,
        WriteOptions cfg,
        CancellationToken cancellationToken = default)
    {
        WriteOptions writeOptions = cfg;

        JsonSerializerOptions options = new JsonSerializerOptions();
        options.PropertyNameCaseInsensitive = true;
        options.Converters.Add(new JsonStringEnumConverter(JsonNamingPolicy.CamelCase));
        options.Converters.Add(new SysmlDtoPolymorphicConverter(typeof(IDtoBase).Assembly, writeOptions));

        Utf8JsonWriter writer = new Utf8JsonWriter(outputStream, new JsonWriterOptions { Indented = writeOptions.Indented });

        try
        {
            writer.WriteStartArray();
            foreach (IDtoBase element in elements)
            {
                // Serialize is synchronous, so the bytes build up in the writer's buffer until the
                // flush after the closing bracket.
                cancellationToken.ThrowIfCancellationRequested();
                // SysmlDtoPolymorphicConverter.Write wraps the element if configured
                JsonSerializer.Serialize(writer, element, options);
            }
            writer.WriteEndArray();
            await writer.FlushAsync(cancellationToken);
        }
        finally
        {
            await writer.DisposeAsync();
            // The outputStream itself is NOT disposed - caller is responsible.
        }
    }

    /// <summary>
    /// Deserializes a JSON array from stream into the original polymorphic IDtoBase objects.
    /// </summary>
    public static async IAsyncEnumerable<IDtoBase> ReadElementsAsync(
        Stream inputStream,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        JsonSerializerOptions options = new JsonSerializerOptions();
        options.PropertyNameCaseInsensitive = true;
        options.ReadCommentHandling = JsonCommentHandling.Skip;
        options.AllowTrailingCommas = true;
        options.Converters.Add(new JsonStringEnumConverter(JsonNamingPolicy.CamelCase));
        // The reader has no WriteOptions, so it falls back to the defaults and accepts both
        // wrapped and unwrapped entries.
        options.Converters.Add(new SysmlDtoPolymorphicConverter(typeof(IDtoBase).Assembly));

        // The root must be a JSON array. Items are produced one at a time as the stream is read
        // rather than after the whole document has loaded.
        IAsyncEnumerator<IDtoBase?> enumerator = JsonSerializer.DeserializeAsyncEnumerable<IDtoBase>(inputStream, options, cancellationToken).GetAsyncEnumerator();

        try
        {
            while (await enumerator.MoveNextAsync())
            {
                IDtoBase? item = enumerator.Current;
                // JSON null entries in the array come back as null without reaching the converter,
                // and they are dropped here.
                if (item != null)
                {
                    yield return item;
                }
            }
        }
        finally
        {
            await enumerator.DisposeAsync();
        }
    }

    // ---------------------------------------------------------------------
    // Serialization Options
    // ---------------------------------------------------------------------

    public sealed class WriteOptions
    {
        /// <summary>
        /// When true, each object is wrapped together with its element id.
        /// </summary>
        public bool WrapWithPayload { get; init; } = true;

        public bool Indented { get; init; } = false;
    }

    // ---------------------------------------------------------------------
    // Polymorphic converter
    // ---------------------------------------------------------------------

    /// <summary>
    /// Custom JsonConverter that internally handles the "IDtoType" key wrapper.
    /// </summary>
    private class SysmlDtoPolymorphicConverter : JsonConverter<IDtoBase>
    {
        private readonly WriteOptions _writeOptions;
        /// <summary>
        /// Keys are compared case-insensitively, so two concrete types whose stripped names differ
        /// only in case make ToDictionary throw when the converter is constructed.
        /// </summary>
        private readonly Dictionary<string, Type> _typeMap;

        public SysmlDtoPolymorphicConverter(System.Reflection.Assembly asm, WriteOptions? writeOpts = null)
        {
            _writeOptions = writeOpts ?? new WriteOptions();

            // Anchor polymorphism to IDtoBase.
            _typeMap = asm.GetTypes()
                .Where(t => typeof(IDtoBase).IsAssignableFrom(t) && !t.IsAbstract)
                .ToDictionary(
                    t => StripPrefix(t.Name),
                    t => t,
                    StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Wrapped and unwrapped elements are both accepted. In the wrapped form the outer
        /// "IDtoType" holds an object that must carry its own "IDtoType" string, e.g.
        /// {"IDtoType":{"IDtoType":"Part",...}}; otherwise a JsonException is thrown.
        /// </summary>
        public override IDtoBase? Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
        {
            // Optimized reading: JsonElement allows us to navigate the structure easily
            // without creating dozens of intermediate wrapper classes.
            var doc = JsonSerializer.Deserialize<JsonElement>(ref reader, options);

            // Scenario 1: Top-level array of objects, each { "IDtoType": { fields } }
            // Extract the inner object that contains discriminator property IDtoType.
            if (doc.TryGetProperty("IDtoType", out var innerProperty) && innerProperty.ValueKind == JsonValueKind.Object) { doc = innerProperty; }

            // Primary Check: Does it have the SysML Discriminator Property?
            if (!doc.TryGetProperty("IDtoType", out var lTypeProperty))
                  throw new JsonException("Missing mandatory 'IDtoType' property.");

            // A non-string discriminator makes GetString throw. A JSON null yields null, which the
            // dictionary lookup rejects with ArgumentNullException.
            string sTypeName = lTypeProperty.GetString()!;

            // Second Check: Does that type exist in our mapping?
            if (!_typeMap.TryGetValue(sTypeName, out Type? concrete))
                  throw new JsonException($"No concrete type registered for SysML discriminator 'IDtoType'='{sTypeName}'.");

            // Direct deserialization into the concrete object (it will ignore unmapped JSON fields safely)
            IDtoBase? result = JsonSerializer.Deserialize(doc, concrete, options) as IDtoBase;
            if (result is null)
            {
                throw new JsonException($"Edge case result is null. Failed to deserialize '{sTypeName}'.");
            }

            return result;
        }

        public override void Write(Utf8JsonWriter writer, IDtoBase? value, JsonSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Serializing as the runtime type picks up derived members. This converter only
            // handles IDtoBase itself, so it is not re-entered for the concrete type.
            Type actualType = value.GetType();
            string typeName = StripPrefix(actualType.Name);
            using JsonDocument doc = JsonSerializer.SerializeToDocument(value, actualType, options);
            JsonElement root = doc.RootElement;
            if (_writeOptions.WrapWithPayload)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("IDtoType");
                // Output example:
                // {"IDtoType":{"IDtoType":"...",...fields},"identity":{"elementId":"..."}}.
                WriteObjectWithElementId(writer, typeName, root);
                writer.WritePropertyName("identity");
                {
                    writer.WriteStartObject();
                    writer.WriteString("elementId", value.ElementId);
                    writer.WriteEndObject();
                }
                writer.WriteEndObject();
            }
            else
            {
                WriteObjectWithElementId(writer, typeName, root);
            }
        }

        /// <summary>
        /// The type map keys and the written typeName both pass through this, so the two stay
        /// consistent with each other.
        /// </summary>
        private string StripPrefix(string name) =>
            name.StartsWith("Dto") ? name.Substring(3) : name;

        private static void WriteObjectWithElementId(Utf8JsonWriter writer, string typeName, JsonElement root)
        {
            writer.WriteStartObject();
            // typeName is written before the copied fields, so it always comes first in the
            // object.
            writer.WriteString("IDtoType", typeName);
            foreach (JsonProperty prop in root.EnumerateObject())
            {
                prop.WriteTo(writer);
            }
            writer.WriteEndObject();
        }
    }
}
