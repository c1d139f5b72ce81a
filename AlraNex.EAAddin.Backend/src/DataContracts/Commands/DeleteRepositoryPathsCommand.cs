/*
 * Data contract pairing a connection string with a sequence of repository strings, serialized
 * under camelCase member names.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace AlraNex.EAAddin.Backend.DataContracts.Commands;

[DataContract]
public class DeleteRepositoryPathsCommand
{
    [DataMember(Name = "connectionString")]
    public string ConnectionString { get; set; }

    [DataMember(Name = "repositories")]
    public IEnumerable<string> Repositories { get; set; }
}
