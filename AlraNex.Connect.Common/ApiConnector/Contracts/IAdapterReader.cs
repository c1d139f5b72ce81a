// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// a connector reader that tells the server id of a model element.
namespace AlraNex.Connect.Common.ApiConnector.Contracts
{
    public interface IAdapterReader<T>
    {
        /// <summary>The server id of the element with the given EA guid, or default when it has none.</summary>
        T GetExternalId(string internalId);
    }
}
