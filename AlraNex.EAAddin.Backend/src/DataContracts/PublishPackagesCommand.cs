/*
 * Carries a serialized publish request: the model's connection string, release notes text, and
 * publish targets as a dictionary from string keys to Repository view models.
 */
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts
{
    [DataContract]
    public class PublishPackagesCommand
    {
        [DataMember(Name = "connectionString")]
        public string ConnectionString;
        [DataMember(Name = "releaseNotes")]
        public string ReleaseNotes;
        [DataMember(Name = "publishTargets")]
        public Dictionary<string, Repository> PublishTargets;
    }
}
