/*
 * Request contract with a connection string, component GUID strings, a release-notes string and
 * per-key repository overrides, all as public data-member fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraNex.EAAddin.Backend.DataContracts.ViewModels;

namespace AlraNex.EAAddin.Backend.DataContracts.Commands;

[DataContract]
public class PublishComponentsCommand
{
    [DataMember(Name = "connectionString")]
    public string ConnectionString;

    [DataMember(Name = "componentGuids")]
    public string[] ComponentGuids;

    [DataMember(Name = "releaseNotes")]
    public string ReleaseNotes;

    /// <summary>
    /// The values are Repository view models, so each override carries a location, alias, display
    /// value and relative flag rather than a bare path.
    /// </summary>
    [DataMember(Name = "repositoryOverrides")]
    public Dictionary<string, Repository> RepositoryOverrides;
}
