/*
 * Exports one model snapshot as a SysML v2 JSON file. Save and SaveAsync wrap the target snapshot
 * in a read-only view, and WriteModelAsync passes that view through the reader from the converter
 * factory. It collects the distinct intermediate objects the reader yields, turns each into a DTO
 * with CreateUserStoryDto, and streams them to the data path. CreateUserStoryDto creates a DTO by
 * type name and fills its properties by matching names in the object's property bag, converting
 * each string value with StringValueToTypedValue. The constructor configures and initializes the
 * static PropertyEnumerableAccessor and DtoFactory that this mapping relies on.
 */
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Nito.AsyncEx;

using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.DataModels.MySysML2.DTO;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.SysML2
{
    public class SysMLv2JsonWriter : IAsyncWriteAdapter, IWriteAdapter
    {
        private static readonly ILogger Log = LogManager.CreateLogger<SysMLv2JsonWriter>();

        private readonly Func<IModelView, IModelReader> _converterFactory;
        private readonly string _dataPath;

        private static readonly Dictionary<Type, Func<string, object>> _setterMap = new()
        {
            { typeof(string), s => s },
            { typeof(int), s => int.TryParse(s, out var v) ? v : 0 },
            { typeof(bool), s => "true".Equals(s, StringComparison.OrdinalIgnoreCase) },
            { typeof(IEnumerable<string>), s => s.SplitToEnumerable() },
            { typeof(Identity), s => new Identity { ID = s } },
            { typeof(IEnumerable<Identity>), s => s.SplitToEnumerable().Select(id => new Identity { ID = id })},
        };        

        public SysMLv2JsonWriter(string dataPath, Func<IModelView, IModelReader> converterFactory)
        {
            Type typeFromAssembly = typeof(DtoElement);            
            // These options are set before the assembly scan, and the scan is limited to the
            // namespace of DtoElement within its assembly.
            PropertyEnumerableAccessor.Options.SafeMode = true;
            PropertyEnumerableAccessor.Options.CaseInsensitive = true;
            PropertyEnumerableAccessor.InitializeAssemblyAsync(
                typeFromAssembly.Assembly,
                new List<string> { typeFromAssembly.Namespace },
                null);                                            
            DtoFactory.InitializeAsync();           
            _dataPath = dataPath;
            _converterFactory = converterFactory;
        }

        public async Task<ISet<Identifier>> SaveAsync(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
        {
            // Equal snapshot ids mean there is nothing to export, so no file is written.
            if (from == to) return new HashSet<Identifier>();
            var maybeNewFrom = from == repository.EmptyModel ? null : new ReadOnlySelectiveView(repository, from, ReferenceConstraints.AllConstraints);
            var newTo = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.AllConstraints);

            if (maybeNewFrom != null) throw new NotImplementedException();
            // The whole target snapshot is written. Every path that returns gives an empty
            // identifier set.
            await WriteModelAsync(newTo);
            return new HashSet<Identifier>();
        }
        public ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options)
        {
            // AsyncContext.Run blocks the caller until the async save finishes, so the synchronous
            // interface reuses the async path.
            return AsyncContext.Run(() => SaveAsync(repository, from, to, options));
        }

        private async Task WriteModelAsync(IModelView umtModel)
        {
            var reader = _converterFactory(umtModel);

            // The identifiers are deduplicated before the parallel expansion through the reader,
            // which does not keep order. The second ToHashSet drops objects reached from more than
            // one identifier. Select and OfType are deferred, so DTOs are built while the writer
            // enumerates the sequence.
            var allElements = umtModel.CachedElements()
                .OfType<IIntermediateObject>()
                .Select(mo => mo.Identifier).ToHashSet()
                .AsParallel()
                .SelectMany(id => reader.GetElements(id)
                    .OfType<IIntermediateObject>())
                .ToHashSet()
                .Select(CreateUserStoryDto)
                .OfType<IDtoBase>(); //filter out nulls, e.g. warnings

            var options = new SysmlStreamReadWrite.WriteOptions { WrapWithPayload = true, Indented = true };
            {
                // File.Create replaces any existing file at the data path. The stream is disposed
                // when this inner block ends, after the write completes.
                await using var stream = File.Create(_dataPath);
                await SysmlStreamReadWrite.WriteElementsAsync(stream, allElements, options);
            }
        }

        private IDtoBase? CreateUserStoryDto(IIntermediateObject umtObject)
        {
            // Get the type once before the loop
            var sysMLTypeString = umtObject.GetSysMLTypeString();

            // The DTO class name is "Dto" plus the SysML type string, so "PartUsage" looks up
            // "DtoPartUsage". A null result drops the object through OfType in WriteModelAsync.
            var dto = DtoFactory.CreateInstance("Dto" + sysMLTypeString);
            if (dto is null) return null;

            // Cache these outside the property loop
            Type dtoType = dto.GetType();
            var properties = PropertyEnumerableAccessor.GetProperties(dtoType);

            foreach (PropertyInfo prop in properties)
            {
                // The bag is searched by exact, case-sensitive name, and only the first match is
                // used. Entries with no name or value are skipped, so the DTO property keeps its
                // default.
                var sysMLProperty = umtObject.PropertyBag.FirstOrDefault(p => p.Name == prop.Name);

                if (sysMLProperty.Name == null || sysMLProperty.Value == null) continue;
                var setter = PropertyEnumerableAccessor.GetSetter(dtoType, prop.Name);
                
                // The warning is passed to ThrowInDebug with the element's identity. If that call
                // returns, the property is skipped.
                if (setter == null)
                {
                    var warningMsg =  $"Warning: Property not found: {dtoType.Name}.{prop.Name}";
                    Log.LogWarning($"[WARNING] {warningMsg}");
                    DebugElementException.ThrowInDebug(umtObject.Identifier, umtObject.MetaInfo, warningMsg);
                    continue;
                }

                // A failed conversion or setter call is logged and the loop continues, so one bad
                // value leaves only that property unset.
                try
                {
                    // For example, "42" on an int property sets 42, while "abc" sets 0.
                    var typedValue = StringValueToTypedValue(sysMLProperty.Value, prop.PropertyType);
                    setter(dto, typedValue);
                }
                catch (Exception ex)
                {
                    var errorMsg = $"Failed to set {dtoType.Name}.{prop.Name}";                    
                    Log.LogError(ex, errorMsg);
                    DebugElementException.ThrowInDebug(umtObject.Identifier, umtObject.MetaInfo, errorMsg, ex);
                }
            }

            return dto;
        }


        /// <summary>
        /// Unparsable numbers become 0 or 0.0. Doubles parse with the invariant culture, and bools
        /// are true only for "true" in any case, so "yes" gives false.
        /// </summary>
        internal static object? StringValueToTypedValue(string value, Type targetType)
        {
            // A null target type yields null, which the setter then receives.
            if (targetType == null)
                return null;
            // Enum names match case-insensitively, and an unknown name throws, which the caller's
            // catch logs.
            if (targetType.IsEnum)
                return Enum.Parse(targetType, value, ignoreCase: true);
            if (targetType == typeof(bool))
                return "true".Equals(value, StringComparison.OrdinalIgnoreCase);
            if (targetType == typeof(int))
                return int.TryParse(value, out var intValue) ? intValue : 0;          
            if (targetType == typeof(double))
                return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleValue) ? doubleValue : 0.0;           
            if (targetType == typeof(string))
                return value;           
            if (targetType == typeof(Identity))           
                return new Identity { ID = value };
            if (targetType == typeof(IEnumerable<string>))
                return value.SplitToEnumerable();            
            if (targetType == typeof(IEnumerable<Identity>))
            {
                var ids = value.SplitToEnumerable();
                return ids.Select(id => new Identity{ ID = id});
            }
            // Any other type, such as long or DateTime, throws here and is logged by the caller.
            throw new NotImplementedException($"Conversion not implemented for {targetType.Name}");
        }
    }
}
