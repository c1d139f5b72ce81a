// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the model reader of the connectors: the items a connector loaded become intermediate objects
// and references in a model store, and the EA guid / server id map is kept for the writer.
using System.Collections.Concurrent;
using System.Collections.Immutable;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using Nito.AsyncEx;
using NLog;

namespace AlraNex.Connect.Common.ApiConnector.Reader
{
    /// <summary>Decides whether a sync goes on despite a model problem.</summary>
    public interface ISyncIssueResolver<T>
    {
        /// <summary>True to go on when one EA guid stands on several server items.</summary>
        bool ContinueOnDuplicateGuids(string eaGuid, IEnumerable<T> externalIds);
    }

    /// <summary>Answers every issue the same way, without asking anybody.</summary>
    public class SyncIssueResolver<T> : ISyncIssueResolver<T>
    {
        private readonly bool _continueOnDuplicateGuids;

        public SyncIssueResolver(bool continueOnDuplicateGuids)
        {
            _continueOnDuplicateGuids = continueOnDuplicateGuids;
        }

        public bool ContinueOnDuplicateGuids(string eaGuid, IEnumerable<T> externalIds) => _continueOnDuplicateGuids;
    }

    /// <summary>A reference read from the server, resolved to EA guids once all items are mapped.</summary>
    public class Reference
    {
        public string Name { get; set; } = string.Empty;
        public object? SourceId { get; set; }
        public string? SourceGuid { get; set; }
        public object? TargetId { get; set; }
        public string? TargetGuid { get; set; }
        public override string ToString() => $"{Name}: {SourceId} ({SourceGuid}) -> {TargetId} ({TargetGuid})";
    }

    public abstract class ApiReader<T> : ReaderBase, IReaderData<T>, IAdapterReader<T> where T : notnull
    {
        protected static readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        protected readonly IApiConnector<T> _apiConnector;
        protected readonly string _rootEaGuid;
        protected readonly CancellationToken _cancellationToken;
        protected readonly AsyncLock _initLock = new();
        protected readonly List<Reference> _references = new();
        protected bool _isInitialized;
        protected IItem<T>? _rootItem;
        protected Identifier? _rootItemIdentifier;
        protected ImmutableDictionary<string, T> _eaGuidToExternalIds = ImmutableDictionary<string, T>.Empty;
        protected ImmutableDictionary<T, string> _externalToEaIds = ImmutableDictionary<T, string>.Empty;
        private ConcurrentDictionary<string, T>? _internalToExternal;
        private ConcurrentDictionary<T, string>? _externalToInternal;

        protected ApiReader(IApiConnector<T> apiConnector, string rootEAGuid, CancellationToken cancellationToken = default)
        {
            _apiConnector = apiConnector;
            _rootEaGuid = rootEAGuid;
            _cancellationToken = cancellationToken;
            ModelStore = ModelStoreFactory.GetModelStore();
        }

        public string RootEAGuid => _rootEaGuid;
        public IApiConnector<T> ApiConnector => _apiConnector;

        /// <summary>EA guid to server id, as read (new ids are added while writing).</summary>
        public IDictionary<string, T> InternalToExternalIds => _internalToExternal ??= new ConcurrentDictionary<string, T>(_eaGuidToExternalIds);

        public IDictionary<T, string> ExternalToInternalIds => _externalToInternal ??= new ConcurrentDictionary<T, string>(_externalToEaIds);

        public override long ApproximateElementCount => ModelStore.ElementCount;

        public T GetExternalId(string internalId) => InternalToExternalIds.TryGetValue(internalId, out T? id) ? id : default!;

        public override void AdviseObjectChange(Identifier identifier)
        {
        }

        protected void MapExternalIdToEaGuid(T externalId, string eaGuid)
        {
            MapEaToExternalId(externalId, eaGuid);
            _internalToExternal = null;
            _externalToInternal = null;
        }

        /// <summary>Records that the server item and the EA element are the same (the later mapping wins).</summary>
        protected virtual void MapEaToExternalId(T externalId, string eaGuid)
        {
            if (string.IsNullOrEmpty(eaGuid) || externalId == null)
                return;
            _externalToEaIds = _externalToEaIds.SetItem(externalId, eaGuid);
            _eaGuidToExternalIds = _eaGuidToExternalIds.SetItem(eaGuid, externalId);
        }

        /// <summary>The EA guid mapped to a server id (given as T or as its text), or null.</summary>
        protected string? GetInternalEaGuid(object? externalId)
        {
            if (externalId is T id)
                return _externalToEaIds.TryGetValue(id, out string? guid) ? guid : null;
            string? text = externalId?.ToString();
            return text == null ? null : _externalToEaIds.FirstOrDefault(p => p.Key.ToString() == text).Value;
        }

        /// <summary>A stable guid for a server item that is not in the model (same id, same guid).</summary>
        protected static string CreateGuid(object? externalId) => GuidGenerator.GetGuid(externalId?.ToString() ?? string.Empty);

        /// <summary>The item that holds the items deleted in EA (named by the setting), or null.</summary>
        protected IItem<T>? FindObsoleteItemsItem()
        {
            string name = _apiConnector.Settings.ObsoleteItemsName;
            if (string.IsNullOrEmpty(name))
                return null;
            var level = new List<IItem<T>>(_apiConnector.RootItem.Children);
            while (level.Count > 0)
            {
                IItem<T>? found = level.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                    return found;
                level = level.SelectMany(i => i.Children).ToList();
            }
            return null;
        }
    }
}

namespace AlraNex.Connect.Common.ApiConnector
{
    /// <summary>The EA root guid is already used by an item below the root.</summary>
    public class PackageElementException : ApiConnectorException
    {
        public PackageElementException(string itemKey, string rootEaGuid)
            : base($"The guid '{rootEaGuid}' of the synchronized package is used by the server item '{itemKey}'.")
        {
            ItemKey = itemKey;
            RootEaGuid = rootEaGuid;
        }

        public string ItemKey { get; }
        public string RootEaGuid { get; }
        public string ElementKey => ItemKey;
        public string ElementIdentifier => RootEaGuid;
    }

    /// <summary>A model cannot be exported to the server.</summary>
    public class ExportException : Exception
    {
        public ExportException(string message) : base(message) { }
        public ExportException(string message, Exception innerException) : base(message, innerException) { }
    }
}
