/*
 * Holds a pair of workflow action ids, one to start and one to end, that cannot be changed after
 * construction. Null ids are stored as empty strings, so later checks only test for empty values.
 * FieldId is set to empty in the constructor and nothing here changes it.
 */
using NLog;

namespace AlraNex.Connect.Polarion.Components.Documents
{
    public class DocumentWorkflowConfiguration
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public DocumentWorkflowConfiguration() : this(string.Empty, string.Empty)
        {
        }

        public DocumentWorkflowConfiguration(string workflowActionStartId, string workflowActionEndId)
        {
            FieldId = string.Empty;
            WorkflowActionStartId = workflowActionStartId ?? string.Empty;
            WorkflowActionEndId = workflowActionEndId ?? string.Empty;
        }


        public string FieldId { get; private set; }
        public string WorkflowActionStartId { get; private set; }
        public string WorkflowActionEndId { get; private set; }

        /// <summary>
        /// Both ids are checked without stopping early, so a warning is logged for each missing
        /// one. The result is true only when both ids are set.
        /// </summary>
        public bool IsWorkflowConfigured()
        {
            var invalid = false;

            if (string.IsNullOrEmpty(WorkflowActionStartId))
            {
                invalid = true;
                _logger.Warn("CheckWorkflowConfiguration() - Document workflow - WorkflowActionStartId is not set.");
            }

            if (string.IsNullOrEmpty(WorkflowActionEndId))
            {
                invalid = true;
                _logger.Warn("CheckWorkflowConfiguration() - Document workflow - WorkflowActionEndId is not set.");
            }

            return !invalid;
        }
    }
}
