/*
 * Pairs a connection string with a single RepositoryPath from the packager configuration,
 * serialized under the names connectionString and repository.
 */
using System.Runtime.Serialization;
using AlraNex.Packager.Configuration;

namespace AlraNex.EAAddin.Backend.DataContracts.Commands;

[DataContract]
public class RepositoryCommand
{
    [DataMember(Name = "connectionString")]
    public string ConnectionString { get; set; }

    [DataMember(Name = "repository")]
    public RepositoryPath Repository { get; set; }
}
