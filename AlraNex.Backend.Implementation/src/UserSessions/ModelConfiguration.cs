/*
 * Holds the settings for one model in a session: the branch it fills, its connection string and
 * its display texts.
 */
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.UserSessions
{
    public class ModelConfiguration
    {
        public Branch Branch { get; set; }
        public string ConnectionString { get; set; }
        public string Alias { get; set; }
        public string Title { get; set; }
        public string AdditionalInfo { get; set; }
    }
}
