// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the connector contracts the Polarion and Jama connectors implement.

namespace AlraNex.Connect.Common.ApiConnector.Contracts
{
    /// <summary>
    /// A connector to one server root (a Polarion project, a Jama project).
    /// </summary>
    public interface IApiConnector
    {
    }

    /// <summary>
    /// A connector whose server ids are of type T.
    /// </summary>
    public interface IApiConnector<T> : IApiConnector
    {
        T RootId { get; }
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
    /// A server item type (work item type, Jama item type) of one root.
    /// </summary>
    public interface IItemType<T>
    {
        T Id { get; }
        string Name { get; }
        string Key { get; }
    }
}
