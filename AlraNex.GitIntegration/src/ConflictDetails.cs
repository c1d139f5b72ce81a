/*
 * Groups the base, mine, theirs and original strings of a merge conflict, set only within the
 * assembly.
 */
namespace AlraNex.GitIntegration
{
    public class ConflictDetails
    {
        public string Base { get; internal set; }
        public string Mine { get; internal set; }
        public string Theirs { get; internal set; }
        public string Original { get; internal set; }
    }
}
