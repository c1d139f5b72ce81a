/*
 * Carries a serialized request holding package ids, the model's connection string and a context
 * type, under the keys packageIds, connectionString and contextType.
 */
using System.Runtime.Serialization;
using AlraNex.EAAddin.Commons;

namespace AlraNex.EAAddin.Backend.DataContracts
{
    [DataContract]
    public class DependenciesCommand
    {
        [DataMember(Name = "packageIds")]
        public string[] PackageIds;
        [DataMember(Name = "connectionString")]
        public string ConnectionString;
        [DataMember(Name = "contextType")]
        public ContextType ContextType;
    }
}
