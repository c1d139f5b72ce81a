/*
 * Contract for document settings. It offers read access to the chosen location, document,
 * revision, collection, parent role and workflow, plus setters for the location and the workflow
 * actions.
 */
namespace AlraNex.Connect.Polarion.Components.Documents
{
    public interface IDocumentConfiguration
    {
        bool IsConfigured { get; }
        bool LoadReferencedItems { get; }

        string LocationDocument { get; }
        string Location { get; }
        string Document { get; }

        string Collection { get; }

        string DocumentRevision { get; }

        DocumentParentRole ParentRole { get; }

        DocumentWorkflowConfiguration WorkflowConfiguration { get; }

        void SetLocationDocument(string locationDocument);

        void SetLocationDocument(string locationDocument, bool loadReferencedItems);
        void SetLocationDocument(string location, string document, bool loadReferencedItems);

        /// <summary>
        /// DocumentConfiguration stores the second argument as the workflow's end action id.
        /// </summary>
        void ConfigureWorkflow(string workflowActionStartId, string workflowActionStopId);
    }
}
