// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the connector contracts the Polarion and Jama connectors implement.
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Settings;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Common.ApiConnector.Contracts
{
    /// <summary>
    /// A connector to one server root (a Polarion project, a Jama project).
    /// </summary>
    public interface IApiConnector : IDisposable
    {
        Task<ValidationResult> ValidateCredentialsAsync(CancellationToken token = default);
    }

    /// <summary>
    /// A connector whose server ids are of type T: loads the root's items into a tree, and writes
    /// prepared model changes back.
    /// </summary>
    public interface IApiConnector<T> : IApiConnector
    {
        T RootId { get; }
        IApiSetting Settings { get; }
        IItem<T> RootItem { get; }
        IEnumerable<IItem<T>> AllItems { get; }
        EALinkGenerator EALinkGenerator { get; }
        IReadOnlyCollection<ISyncItemResult> SyncResults { get; }
        IEnumerable<T> ItemsWhichNeedEalinkUpdate { get; }

        /// <summary>Connects, reads all items of the root and returns the load progress.</summary>
        IConnectorProgress LoadAllData(string rootEaGuid, uint readerSteps = 0, int maxConcurrent = 0, CancellationToken cancellationToken = default);
        Task<IConnectorProgress> LoadAllDataAsync(string rootEaGuid, uint readerSteps = 0, CancellationToken cancellationToken = default);

        IItem<T> GetItemById(T id, CancellationToken cancellationToken);
        IItem<T> GetItemByKey(string key, CancellationToken cancellationToken);
        Task<IItem<T>?> GetItemByIdAsync(T id, CancellationToken cancellationToken);
        Task<IItem<T>?> GetItemByKeyAsync(string key, CancellationToken cancellationToken);
        bool TryGetItemById(T id, out IItem<T>? item);
        bool TryGetItemByKey(string key, out IItem<T>? item);

        void AddSyncResult(ISyncItemResult result);
        void AddItemWhichNeedsEalinkUpdate(T id);
        void AddDescriptionParsersByExternalId(T id, IDescriptionParser parser);
        bool TryGetDescriptionParsersByExternalId(T id, out IDescriptionParser? parser);

        Task<IProject<T>[]> GetProjectsAsync(CancellationToken token = default);
        Task<IProjectComponent<T>[]> GetProjectComponentsAsync(T projectId, CancellationToken token = default);
        Task<IReadOnlyDictionary<string, IItemType<T>>> GetItemTypesAsync(CancellationToken cancellationToken);
        Task<IReadOnlyDictionary<T, HashSet<string>>> GetLookupFieldsWithValuesAsync(CancellationToken cancellationToken);
        Task<Result<HashSet<string>>> GetAllLinkRolesAsync(CancellationToken token);
        Task<T> FindItemExternalIdByGuidAsync(string referenceTargetGuid, CancellationToken token, bool throwException = false);

        Task CalculateStatisticsForSortingAsync(PreparedWriteTasks preparedTasks, IReaderData<T> readerData, CancellationToken cancellationToken);
        Task SyncWriteTasksAsync(PreparedWriteTasks preparedTasks, IReaderData<T> readerData, CancellationToken token = default);
        Task SyncReferencesAsync(IEnumerable<IWriteTask> tasks, IReaderData<T> readerData, CancellationToken token);
        Task SyncSortAndHierarchyAsync(CancellationToken token = default);
        void ClearModels();
    }

    /// <summary>
    /// What a read from the server left for the writer: the EA root and both directions of the
    /// EA guid to server id map.
    /// </summary>
    public interface IReaderData<T>
    {
        string RootEAGuid { get; }
        IApiConnector<T> ApiConnector { get; }
        IDictionary<string, T> InternalToExternalIds { get; }
        IDictionary<T, string> ExternalToInternalIds { get; }
    }

    /// <summary>
    /// Writes user-facing messages of a connector run (e.g. to the EA output tab).
    /// </summary>
    public interface IMessageWriter
    {
        void WriteOutput(string message);
    }
}
