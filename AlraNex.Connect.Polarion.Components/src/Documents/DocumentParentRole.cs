/*
 * Records how a document's parent role is chosen, either by automatic resolution or by an explicit
 * id. Each method sets both the flag and the id, so the two stay consistent.
 */
namespace AlraNex.Connect.Polarion.Components.Documents
{
    public class DocumentParentRole
    {
        public string DocumentParentRoleId { get; set; } = string.Empty;

        public bool AutoResolveParentRoleId { get; set; }

        public void AutomaticResolve()
        {
            AutoResolveParentRoleId = true;
            DocumentParentRoleId = string.Empty;
        }

        public void SetParentRoleId(string parentRoleId)
        {
            AutoResolveParentRoleId = false;
            DocumentParentRoleId = parentRoleId;
        }
    }
}
