/*
 * Carries a serialized request with a connection string, a flag for showing dependencies and an
 * array of ids, under camel-case keys.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts
{
    [DataContract]
    public class DiagramCommand
    {
        [DataMember(Name = "connectionString")]
        public string ConnectionString;
        [DataMember(Name = "showDependencies")]
        public bool ShowDependencies;
        [DataMember(Name = "ids")]
        public string[] Ids;

    }
}
