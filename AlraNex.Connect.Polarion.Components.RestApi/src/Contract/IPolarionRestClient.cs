using AlraNex.Connect.Common.ApiConnector.Diagrams;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

/// <summary>
///     Specifies the interface for calling the Polarion REST API from Polarion connect
/// </summary>
public interface IPolarionRestClient
{
    /// <summary>
    ///     Finds out whether the server contains the Polarion REST API
    /// </summary>
    /// <returns>true = yes, false = no</returns>
    Task<bool> IsRestApiAvailableAsync(CancellationToken token = default);

    /// <summary>
    ///     Gets the server metadata
    /// </summary>
    /// <returns>OperationResult containing the detailed information about the server</returns>
    Task<OperationResultItem<Metadata>> GetServerMetadataAsync(CancellationToken token = default);

    /// <summary>
    ///     Gets the list of users configured on the Polarion server
    /// </summary>
    /// <returns></returns>
    Task<OperationResultList<UserItem>> GetUsersAsync(CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the list of available projects on the Polarion server
    /// </summary>
    /// <returns>List of project definitions</returns>
    Task<OperationResultList<ProjectItem>> GetProjectsAsync(CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets detailed information about a particular project
    /// </summary>
    /// <param name="projectId">The id of the project</param>
    /// <param name="cancellationToken"></param>
    /// <returns>Information about the project</returns>
    Task<OperationResultItem<ProjectItem>> GetProjectByIdAsync(string projectId,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets all work item types available in the project
    /// </summary>
    /// <param name="projectId">The id of the project</param>
    /// <param name="connectorProgress"></param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of work item types</returns>
    Task<OperationResultList<RestWorkItemType>> GetProjectWorkitemTypesAsync(string projectId,
        IConnectorProgress connectorProgress, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets work item types and their custom field enum definitions
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="connectorProgress"></param>
    /// <param name="cancellationToken"></param>
    /// <returns>Tuple of work item types and enum definitions</returns>
    Task<(OperationResultList<RestWorkItemType>, IReadOnlyDictionary<string, EnumOption[]>)>
        GetProjectWorkitemTypesAndEnumsAsync(string projectId, IConnectorProgress connectorProgress,
            CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets available link roles of a project
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of link roles</returns>
    Task<OperationResultList<EnumOption>> GetLinkRolesAsync(string projectId,
        CancellationToken cancellationToken = default);
    /// <summary>
    ///     Gets all enumeration options of the project
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>The operation result</returns>
    Task<OperationResultItem<IReadOnlyDictionary<string, EnumOption[]>>> GetAllEnumerationOptionsAsync(string projectId,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the enumeration definition with the provided id
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="enumName">The id of the enumeration</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<OperationResultList<EnumOption>> GetEnumerationOptionsAsync(string projectId, string enumName,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets all work items of the project
    ///     If ItemScope is used then its totalWorkload will get updated with the API’s Report of total workload.
    ///     If MaximumProgressValue is set on ItemScope then it will get set with the minimum of it’s initial value and API’s report
    ///     of total workload.
    /// </summary>
    /// <param name="projectId">The id of the project</param>
    /// <param name="itemScope">
    ///     Optional, can contain maximum number of items as well as IProgress to report loading
    ///     progress
    /// </param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of workitems</returns>
    Task<OperationResultList<WorkItem>> GetWorkItemsByProjectIdAsync(string projectId,
        ConnectorProgressScope itemScope, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Returns all workitems that have the specified EA GUID.
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="eaGuid">
    ///     The EA GUID to search for (can only contain letters, numbers, underscore, hyphen and curly
    ///     brackets, must begin with curly bracket, must end with curly bracket)
    /// </param>
    /// <param name="documentLocation"></param>
    /// <param name="cancellationToken"></param>
    /// <returns>operation result item</returns>
    Task<OperationResultList<WorkItem>> GetWorkItemsByEAGuidAsync(string projectId, string eaGuid, string documentLocation = "", CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets all workitems that match a list of eaGuids
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="eaGuids">List of EA GUIDs to be used in filter</param>
    /// <param name="cancellationToken"></param>
    /// <returns>A list of workitems that match the eaGuids</returns>
    Task<OperationResultList<WorkItem>> GetWorkItemsByEAGuidListAsync(string projectId, IEnumerable<string> eaGuids,
        CancellationToken cancellationToken = default);
    /// <summary>
    ///     Checks if any workitems have the same EA GUID
    /// </summary>
    /// <param name="items">Workitems to check</param>
    /// <returns>Tuple with separate arrays: first one for workitems with EA GUID, second one for the rest of workitems </returns>
    (WorkItem[], WorkItem[]) CheckWorkItemsForSameEaGuids(WorkItem[] items);

    /// <summary>
    ///     Get workitems of a project that are located in a specific document
    /// </summary>
    /// <param name="projectId">The project id </param>
    /// <param name="documentConfiguration">Defines the document to load</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of workitems that are located in the document (empty list if there are none)</returns>
    Task<OperationResultList<WorkItem>> GetWorkItemsByProjectAndLocationAsync(string projectId,
        DocumentConfiguration documentConfiguration, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Searches the Polarion server with a Lucene query
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="query">A Lucene query</param>
    /// <param name="revision">Revision of the server to query. Must be an existing baseline revision.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of workitems</returns>
    Task<OperationResultList<WorkItem>> GetWorkItemsByProjectAndQueryAsync(string projectId, string query,
        string? revision = default, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the workitems of a document including all cross project part workitems
    ///     including heading and model element links
    /// </summary>
    /// <param name="projectId">The id of the project</param>
    /// <param name="documentConfiguration">The configuration of the document</param>
    /// <param name="progressScope">Number of workitems of the document</param>
    /// <param name="cancellationToken"></param>
    /// <returns>An operation result containing the model of the document</returns>
    Task<OperationResultItem<RestDocumentHierarchy>> GetWorkItemsByDocumentAsync(string projectId,
        DocumentConfiguration documentConfiguration, ConnectorProgressScope progressScope,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets a single workitem by its id
    /// </summary>
    /// <param name="projectId">The project id </param>
    /// <param name="workitemId">The id of the workitem</param>
    /// <param name="revision">Revision of the server to query. Must be an existing baseline revision.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>null if the workitem does not exist</returns>
    Task<OperationResultItem<WorkItem>> GetWorkItemByIdAsync(string projectId, string workitemId,
        string? revision = null, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Loads the root path of a workitem as a list of document and/or workitem keys.
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="workitemId">The workitem id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>list of keys</returns>
    Task<OperationResultList<ItemKey>> LookupBranchRootPathAsync(string projectId, string workitemId,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets a single workitem by its key
    /// </summary>
    /// <param name="key"></param>
    /// <param name="revision"></param>
    /// <param name="cancellationToken"></param>
    /// <returns>null if the workitem does not exist</returns>
    Task<OperationResultItem<WorkItem>> GetWorkItemByKeyAsync(KeyWorkItem key, string? revision = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Returns the file attachments of a workitem
    /// </summary>
    /// <param name="workitemKey">Workitem key</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of attachments</returns>
    Task<OperationResultList<AttachmentItem>> GetAttachmentsByWorkItemAsync(KeyWorkItem workitemKey,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Downloads the file attachment of a workitem
    /// </summary>
    /// <param name="workitemKey">the workitem key</param>
    /// <param name="attachmentItem">the reference to the attachment</param>
    /// <param name="targetPath">the output folder path</param>
    /// <param name="cancellationToken"></param>
    /// <returns>Courtesy of returning the last URL used to receive the payload.</returns>
    Task<OperationResultItem<string>> DownloadAttachmentAsync(KeyWorkItem workitemKey, AttachmentItem attachmentItem,
        string? targetPath = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes an attachment of a document or workitem
    /// </summary>
    /// <param name="key">Key of the attachment</param>
    /// <param name="cancellationToken"></param>
    /// <returns>The operation result</returns>
    Task<OperationResult> DeleteAttachmentAsync(KeyAttachment key, CancellationToken cancellationToken);

    /// <summary>
    ///     Patches fields of a single workitem
    /// </summary>
    /// <param name="key">Workitem key</param>
    /// <param name="item">Patched fields of workitem</param>
    /// <returns>true = operation succeeded, false = operation failed</returns>
    Task<OperationResult> PatchWorkItemAsync<T>(KeyWorkItem key, T item, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Updates/patches (HTTP method Patch) fields of workitems
    /// </summary>
    /// <param name="projectId">The project id containing the workitems</param>
    /// <param name="items">Contains a list of workitem patches</param>
    /// <param name="updateScope">
    ///     Optional, can contain maximum number of items as well as IProgress to report loading
    ///     progress
    /// </param>
    /// <param name="cancellationToken"></param>
    /// <returns>List operation result for patched workitems</returns>
    Task<OperationResultList<WorkItem>?> PatchWorkItemsAsync(string projectId, ItemPatchContainer items,
        ConnectorProgressScope updateScope,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    ///     Inserts (http method POST) a list of workitems to a specific workitem and position
    /// </summary>
    /// <param name="rootId">The id of the project root key</param>
    /// <param name="items">Contains a list of workitem insertions</param>
    /// <param name="createScope">
    ///     Optional, can contain maximum number of items as well as IProgress to report loading
    ///     progress
    /// </param>
    /// <param name="cancellationToken"></param>
    /// <returns>List operation result for added workitems</returns>
    Task<OperationResultList<WorkItem>?> PostWorkItemsAsync(string rootId, ItemPostContainer items,
        ConnectorProgressScope createScope,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Adds a picture attachment
    /// </summary>
    /// <param name="itemkey">Item key of the document or workitem</param>
    /// <param name="diagramImage">The diagram image</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResultItem<AttachmentItem>> AddOrUpdateDiagramAsync(KeyWorkItem itemkey, DiagramImage diagramImage,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Establishes a parent-child link
    /// </summary>
    /// <param name="sourceKey">Key of the child</param>
    /// <param name="targetKey">Key of the parent</param>
    /// <param name="parentRole">Name of the parent role</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResult> SetWorkitemParentAsync(KeyWorkItem sourceKey, KeyWorkItem targetKey,
        string? parentRole, CancellationToken cancellationToken = default);
    /// <summary>
    ///     Removes the relation with the parent
    /// </summary>
    /// <param name="workitemKey">The key of the workitem</param>
    /// <param name="revision">Revision of the workitem</param>
    /// <param name="moveToDocument">An optional document. If not provided, the workitem will be removed from all documents</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResultItem<WorkItem>> OverwriteWorkItemAsync(KeyWorkItem workitemKey,
        string? revision = default, string? moveToDocument = default, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Removes a link
    /// </summary>
    /// <param name="link">Link to remove</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResult> RemoveLinkAsync(KeyLink link,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Adds a link between two workitems
    /// </summary>
    /// <param name="link">The link to add</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResult> AddLinkAsync(KeyLink link, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Retrieves all test steps of a test workitem in order
    /// </summary>
    /// <param name="workitemKey">The key of the test case</param>
    /// <param name="revision">The baseline revision</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<OperationResultList<TestStep>> GetTestStepsAsync(KeyWorkItem workitemKey, string? revision = default,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    ///     Duplicates the test steps of a test case to another
    /// </summary>
    /// <param name="sourceKey">The key of the source test case. Cannot be baseline</param>
    /// <param name="targetKey">The key of the destination test case. Note: This workitem must not have any steps</param>
    /// <param name="sourceRevision"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<OperationResult> DuplicateTestStepsAsync(KeyWorkItem sourceKey, KeyWorkItem targetKey,
        string? sourceRevision = default, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets all collections from a project
    /// </summary>
    /// <param name="projectId">The project id</param>
    /// <param name="cancellationToken"></param>
    /// <returns>Operation result</returns>
    Task<OperationResultList<CollectionItem>> GetCollectionsByProjectAsync(string projectId,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the spaces that have at least one document
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="cancellationToken"></param>
    Task<OperationResultList<string>> GetDocumentSpacesByProjectAsync(string projectId,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the documents of a project and space
    /// </summary>
    /// <param name="projectId">The project id of the document</param>
    /// <param name="space">The id of the space</param>
    /// <param name="showRevision">Be nice to Polarion server and set this false if you are not sure</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResultList<DocumentItem>> GetDocumentsByProjectAndSpaceAsync(string projectId, string space,
        bool showRevision, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the documents of a collection
    /// </summary>
    /// <param name="collectionKey">
    ///     The key of the collection. Use the format collectionName:projectId, a prefix (project_id/)
    ///     is optional.
    /// </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<OperationResultList<DocumentItem>> GetDocumentsByCollectionAsync(string collectionKey,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the details of a document
    /// </summary>
    /// <param name="projectId">
    ///     The project uid of the document. Optional because of Confluence adapters. Will default to
    ///     configuration's ProjectUID if not provided.
    /// </param>
    /// <param name="documentConfiguration">The configuration of the document</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResultItem<Model.Document>> GetDocumentAsync(string projectId,
        IDocumentConfiguration documentConfiguration, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Gets the list of document parts of a collection of document parts
    /// </summary>
    /// <param name="projectId">
    ///     The project uid of the document
    /// </param>
    /// <param name="documentConfiguration">The configuration of the document collection</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResultList<DocumentParts>> GetDocumentPartsAsync(string projectId,
        IDocumentConfiguration documentConfiguration, CancellationToken cancellationToken = default);

    /// <summary>
    /// Executes the workflow action on a document
    /// </summary>
    /// <param name="projectId">Project Uid containing the document</param>
    /// <param name="documentConfiguration">Document configuration</param>
    /// <param name="wfActionId">Id of the action (Usually: submit, reviewModel...see Polarion)</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<OperationResultItem<ExecuteWorkflowResult>> ExecuteDocumentWorkflowAsync(string projectId,
        IDocumentConfiguration documentConfiguration, string wfActionId, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Loads the document hierarchy
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="documentConfiguration"></param>
    /// <param name="loadProgress"></param>
    /// <param name="cancellationToken"></param>
    Task<OperationResultItem<RestDocumentHierarchy>> LoadDocumentHierarchyAsync(string projectId,
        DocumentConfiguration documentConfiguration, ConnectorProgressScope? loadProgress = default,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Patches the document ("Document-only" delta, which leaves the work item hierarchy unchanged) via the REST endpoint
    /// </summary>
    /// <param name="projectId">the project uid of the document</param>
    /// <param name="documentConfiguration">The configuration of the document</param>
    /// <param name="document">The document to be changed</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResult> UpdateDocumentAsync(string projectId, IDocumentConfiguration documentConfiguration,
        Model.Document document, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Moves the workitem to a document via the REST endpoint
    /// </summary>
    /// <param name="workitemKey">The key of the workitem</param>
    /// <param name="documentKey">The key of the document</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResult> MoveWorkItemToDocumentAsync(KeyWorkItem workitemKey, KeyDocument documentKey,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Removes the workitem from a document
    /// </summary>
    /// <param name="workitemKey">The key of the workitem</param>
    /// <param name="documentKey">The key of the document</param>
    /// <param name="cancellationToken"></param>
    Task<OperationResult> RemoveWorkItemFromDocumentAsync(KeyWorkItem workitemKey, KeyDocument documentKey,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Loads all document heading workitems for comparison purposes, backwards compatible with existing implementation
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="documentId"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<OperationResultList<WorkItem>> LoadAllDocumentHeadingWorkitemsAsync(string projectId,
        string documentId, CancellationToken cancellationToken);
}
