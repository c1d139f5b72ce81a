/*
 * Holds the settings that pick one document and how to work with it: location and document name,
 * revision, collection, parent role and workflow actions. The location setters check their input
 * and set IsConfigured only after both parts are stored, but an empty combined string is ignored
 * and leaves earlier values in place. Setting a workflow also turns on CreateDocument.
 * GetDocumentUri and GetDocumentKey build identifiers from the stored location and document plus a
 * caller-supplied project id.
 */
using System;

namespace AlraNex.Connect.Polarion.Components.Documents
{
    public class DocumentConfiguration : IDocumentConfiguration
    {
        public bool IsConfigured { get; private set; }
        public bool LoadReferencedItems { get; private set; }
        public bool CreateDocument { get; private set; }


        /// <summary>
        /// Automatic resolution clears any stored id, while the override path stores the given id
        /// as is, even when it is empty.
        /// </summary>
        public void SetDocumentRole(bool resolveRole, string overrideParentRoleId)
        {
            if (resolveRole)
                ParentRole.AutomaticResolve();
            else
                ParentRole.SetParentRoleId(overrideParentRoleId);
        }

        /// <summary>
        /// CreateDocument only ever becomes true here; nothing in this class sets it back to false.
        /// </summary>
        public void SetDocumentWorkflow(DocumentWorkflowConfiguration documentWorkflowConfiguration)
        {
            CreateDocument = true;
            WorkflowConfiguration = documentWorkflowConfiguration;
        }


        public void ConfigureWorkflow(string workflowActionStartId, string workflowActionEndId)
        {
            var setting = new DocumentWorkflowConfiguration(workflowActionStartId, workflowActionEndId);
            SetDocumentWorkflow(setting);
        }

        public void SetCollection(string collectionKey)
        {
            Collection = collectionKey;
        }

        public void SetRevision(string documentRevision)
        {
            DocumentRevision = documentRevision;
        }

        public void SetLocationDocument(string locationDocument)
        {
            SetLocationDocument(locationDocument, false);
        }

        /// <summary>
        /// "Specs/Requirements" gives location "Specs" and document "Requirements". "Specs" with no
        /// slash throws, "a/b/c" throws with 3 segments, and "/Req" splits into "" and "Req", which
        /// the three-argument overload then rejects.
        /// </summary>
        public void SetLocationDocument(string locationDocument, bool loadReferencedItems)
        {
            // Null or empty input returns silently, so an earlier location stays and IsConfigured
            // keeps its value.
            if (string.IsNullOrEmpty(locationDocument)) return;

            if (!locationDocument.AsSpan().Contains('/'))
                throw new PolarionConfigurationException($"Invalid locationDocument '{locationDocument}' (needs to be in format [location]/[document])");

            var segments = locationDocument.Split('/');

            if (segments.Length == 2)
                SetLocationDocument(segments[0], segments[1], loadReferencedItems);
            else
                throw new PolarionConfigurationException($"Invalid locationDocument: {locationDocument} (2 segments required but found {segments.Length})");
        }

        public void SetLocationDocument(string location, string document, bool loadReferencedItems)
        {
            PolarionConfigurationException.ThrowIfNullOrEmpty(location);
            PolarionConfigurationException.ThrowIfNullOrEmpty(document);

            Location = location;
            Document = document;

            // LocationDocument is rebuilt from the checked parts, so it always matches Location
            // and Document.
            LocationDocument = location + "/" + document;

            LoadReferencedItems = loadReferencedItems;
            // Set last, after both parts have passed the checks.
            IsConfigured = true;
        }

        public override string ToString()
        {
            // An unconfigured instance prints as an empty string.
            if (!IsConfigured) return string.Empty;

            return $"{Location}/{Document} ({LoadReferencedItems}, Revision: {DocumentRevision}, Collection: {Collection})";
        }

        public string GetDocumentUri(string projectId)
        {
            PolarionConfigurationException.ThrowIfNullOrEmpty(projectId);

            // Doubled braces become literal braces, so project "P", location "Specs" and document
            // "Req" give
            // "subterra:data-service:objects:/default/P${Module}{moduleFolder}Specs#Req".
            return $"subterra:data-service:objects:/default/{projectId}${{Module}}{{moduleFolder}}{Location}#{Document}";
        }

        public string GetDocumentKey(string projectId)
        {
            PolarionConfigurationException.ThrowIfNullOrEmpty(projectId);

            // Project "P" with location "Specs" and document "Req" gives "P/Specs/Req".
            return $"{projectId}/{Location}/{Document}";
        }

        public string Location { get; private set; } = string.Empty;
        public string Document { get; private set; } = string.Empty;
        public string LocationDocument { get; private set; } = string.Empty;

        public string DocumentRevision { get; private set; } = string.Empty;

        public string Collection { get; private set; } = string.Empty;
        /// <summary>
        /// SetDocumentRole changes this instance in place; it is never replaced.
        /// </summary>
        public DocumentParentRole ParentRole { get; private set; } = new DocumentParentRole();

        public DocumentWorkflowConfiguration WorkflowConfiguration { get; private set; } = new DocumentWorkflowConfiguration();
    }
}
