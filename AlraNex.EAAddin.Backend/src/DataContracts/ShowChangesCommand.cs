/*
 * Carries a serialized request with a connection string, a context type and package ids, keyed as
 * connectionString, contextType and packageIds.
 */
using System.Runtime.Serialization;
using AlraNex.EAAddin.Commons;

namespace AlraNex.EAAddin.Backend.DataContracts
{
    [DataContract]
    public class ShowChangesCommand
    {
        [DataMember(Name = "connectionString")]
        public string ConnectionString;
        [DataMember(Name = "contextType")]
        public ContextType ContextType;
        [DataMember(Name = "packageIds")]
        public string[] PackageIds;
    }
}
