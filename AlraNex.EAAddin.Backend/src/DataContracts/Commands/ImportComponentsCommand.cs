/*
 * Request contract carrying a connection string, component GUID strings and a map from string keys
 * to read-only flags. It uses public fields, which DataContract serialization handles like
 * properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.Commands;

[DataContract]
public class ImportComponentsCommand
{
    [DataMember(Name = "connectionString")]
    public string ConnectionString;

    [DataMember(Name = "componentGuids")]
    public string[] ComponentGuids;

    [DataMember(Name = "readonlyOverrides")]
    public Dictionary<string, bool> ReadonlyOverrides;
}
