/*
 * Describes a git branch by name, canonical name and whether it is remote, with a display form
 * derived from them.
 */
namespace AlraNex.GitIntegration
{
    public class Branch
    {
        public string Name { get; }
        public string CanonicalName { get; }
        public bool IsRemote { get; }
        public string Reference { get; }
        /// <summary>
        /// Remotes use the canonical name, and every "refs/" is removed, so
        /// "refs/remotes/origin/main" becomes "remotes/origin/main".
        /// </summary>
        public string DisplayName => (IsRemote ? CanonicalName : Name).Replace("refs/", "");

        public Branch(string name, string canonicalName, bool isRemote)
        {
            Name = name;
            CanonicalName = canonicalName;
            IsRemote = isRemote;
            Reference = isRemote ? "Remote" : "Local";
        }
    }
}
