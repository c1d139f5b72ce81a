/*
 * Reads a SysML v2 JSON file into a model store the first time root identifiers are requested,
 * with an async lock so the parse runs once per reader. The constructor gets the store and sets up
 * property accessors for the DTO assembly in case-insensitive safe mode. Static helpers pull ID
 * strings out of DTOs, identities and attribute values. A cleanup pass drops references to IDs
 * that no cached element has and writes back only the objects it changed.
 */
using System.Buffers;
using System.Diagnostics;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Text.Json;
using MelteBex.DataModels.MySysML2.DTO;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;
using Nito.AsyncEx;

namespace MelteBex.WeltaTro.Adapter.SysML2;

public partial class SysMLv2JsonReader : ReaderBase
{
    private static readonly ILogger Logger = LogManager.CreateLogger<SysMLv2JsonReader>();

    private bool _isInitialized = false;
    private readonly string _pathToSysMLJson;
    private readonly AsyncLock _lock = new();
    /// <summary>
    /// GetRootIdentifiers returns this same list instance, not a copy.
    /// </summary>
    private List<Identifier> _identifiers = [];
    
    /// <summary>
    /// A new metadata object is built on each access, and a null path becomes an empty string.
    /// </summary>
    public override ModelMetadata Metadata => new("MySysML, v2", _pathToSysMLJson ?? "", true);

    public SysMLv2JsonReader(string pathToSysMLJson)
    {
        this.ModelStore = ModelStoreFactory.GetModelStore();
        this._pathToSysMLJson = pathToSysMLJson;
        var dtoTypesAssembly = typeof(DtoElement).Assembly;
        // Options is reached through the type name, so these settings apply to every user of
        // PropertyEnumerableAccessor, not just this reader.
        PropertyEnumerableAccessor.Options.SafeMode = true;
        PropertyEnumerableAccessor.Options.CaseInsensitive = true;
        PropertyEnumerableAccessor.InitializeAssemblyAsync(dtoTypesAssembly, [typeof(DtoElement).Namespace]);
    }
    
    public override IEnumerable<Identifier> GetRootIdentifiers()
    {
        using (_lock.Lock())
        {
            // The flag is checked inside the lock, so concurrent callers wait and only the first
            // one parses.
            if (!_isInitialized)
            {
                var stopwatch = Stopwatch.StartNew();
                Logger.LogInformation("Starte JSON-Parsing...");
                Logger.LogInformation($"Total GC Memory: {Format(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes)}");
                Logger.LogInformation($"Server GC: {GCSettings.IsServerGC}");
                Logger.LogInformation($"Total memory: {Format(GC.GetTotalMemory(true))}");
                // AsyncContext.Run blocks this thread until ParseFile finishes. The flag is set
                // only afterwards, so if parsing throws, the next call tries again.
                AsyncContext.Run(ParseFile);
                Logger.LogInformation($"Total memory: {Format(GC.GetTotalMemory(true))}");
                // GetTotalMemory(true) also forces a collection before it measures.
                GC.Collect(2, GCCollectionMode.Aggressive);
                GC.WaitForFullGCComplete();
                Logger.LogInformation($"Total memory after GC: {Format(GC.GetTotalMemory(true))}");
                _isInitialized = true;
                Logger.LogInformation($"ParseFile took: {stopwatch.Elapsed.TotalSeconds:F2} seconds");
            }
        }
        return _identifiers;
    }

    /// <summary>
    ///  Byte to MB.
    /// </summary>
    private static string Format(long bytes) => $"{bytes / (1024 * 1024)} MB";

    /// <summary>
    /// Falls back to ReferencedIdentity only when Identity is missing or null, and returns null if
    /// both are.
    /// </summary>
    private static string? GetIdentityId(Type dtoType, IDtoBase dto)
    {
        var getter = PropertyEnumerableAccessor.GetGetter(dtoType, "Identity");
        var identity = getter?.Invoke(dto) as Identity;
        if (identity is null)
        {
            getter = PropertyEnumerableAccessor.GetGetter(dtoType, "ReferencedIdentity");
            identity = getter?.Invoke(dto) as Identity;
        }
        return GetId(identity);
    }

    /// <summary>
    /// Identity is matched before the enumerable cases. A plain string is not an
    /// IEnumerable&lt;string&gt;, so it reaches the default case. Null gives an empty string here,
    /// while GetId gives null.
    /// </summary>
    private static string? FormatAttributeValue(object attributeValue) =>
        attributeValue switch
        {
            null => string.Empty,
            Identity id => GetId(id),
            IEnumerable<string> stringList => stringList.ToStringWithDelimiters(),
            IEnumerable<Identity> idList => idList.Select(GetId).ToStringWithDelimiters(),
            _ => attributeValue.ToInvariantString()
        };

    private static string? GetId(Identity? identity) => identity?.ID;

    /// <summary>
    /// An empty ElementId is turned into null.
    /// </summary>
    private static string? GetElementId(IDtoBase? dto) =>
        !string.IsNullOrEmpty(dto?.ElementId) ? dto.ElementId : null;

    internal void GetRidOfNotExistingReferencedGuids()
    {
        var children = this.CachedElements().OfType<IIntermediateObject>().ToList();
        // All existing IDs go into a set once, so each reference check is a lookup.
        HashSet<string> identityStrings = children.Select(t => t.Identifier.Id).ToHashSet();
        foreach (IIntermediateObject child in children)
        {
            bool changed = false;
            var builder = child.ToBuilder();
            var propertyDefinitions = ModelTypeDefinitions.SysML.GetReferenceDefinitions(child.GetSysMLTypeString());
            foreach (var propertyDefinition in propertyDefinitions)
            {
                // The set drops duplicate references before the comparison, so duplicates alone
                // never count as a change.
                var currentReferences = builder.GetPropertyValue(propertyDefinition.Name, "ID", []).ToHashSet();
                HashSet<string> valueCorrection = currentReferences.Intersect(identityStrings).ToHashSet();
                // The intersection can only shrink, so a smaller count means dangling IDs: {a,b,x}
                // with x unknown becomes {a,b}, and 2 < 3 triggers the write.
                if (valueCorrection.Count < currentReferences.Count)
                {
                    changed = true;
                    builder.AddOrUpdateProperty(propertyDefinition.Name, "ID", valueCorrection);
                }
            }

            if (changed)
            {
                ModelStore.AddOrUpdate(builder.ToIntermediateObject());
            }
        }
    }
}
