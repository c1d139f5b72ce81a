/*
 * Request contract listing a connection string and the component GUID strings it applies to.
 */
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.Commands;

[DataContract]
public class RevertComponentsCommand
{
    [DataMember(Name = "connectionString")]
    public string ConnectionString;

    [DataMember(Name = "componentGuids")]
    public string[] ComponentGuids;
}
