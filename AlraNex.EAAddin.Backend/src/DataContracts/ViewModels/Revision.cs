/*
 * Serializable revision record keyed by its SHA, carrying the message, committer, a sort value
 * string and a timestamp with offset.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels;

[DataContract]
public class Revision
{
    [Key]
    [DataMember(Name = "sha")]
    public string Sha { get; set; }

    [DataMember(Name = "message")]
    public string Message { get; set; }

    [DataMember(Name = "committer")]
    public string Committer { get; set; }

    /// <summary>
    /// SortValue is a separate string from Date, so ordering by it depends on whatever text is
    /// stored there, not on the timestamp.
    /// </summary>
    [DataMember(Name = "sortValue")]
    public string SortValue { get; set; }

    [DataMember(Name = "date")]
    public DateTimeOffset Date { get; set; }
}
