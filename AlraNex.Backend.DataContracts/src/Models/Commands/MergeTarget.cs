/*
 * Target a merge writes to; IsFile is simply the negation of IsDatabase.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
    public class MergeTarget
    {
        public string ConnectionString { get; set; }
        public bool IsDatabase { get; set; }
        public bool IsFile => !IsDatabase;
    }
}
