/*
 * Serializable specification view of a component, keyed by GUID and sorted by name. It can be
 * built empty, with both lists initialized, or from a ComponentMetadataDTO, copying identity,
 * author, raw description, status, EA package ids and the read-only flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using AlraNex.Packager.DTO;
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels;

[DataContract]
public class Specification : IComparable<Specification>
{
    [Key]
    [DataMember(Name = "guid")]
    public string Guid { get; set; }

    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "status")]
    public string Status { get; set; }

    [DataMember(Name = "author")]
    public string Author { get; set; }

    [DataMember(Name = "description")]
    public string Description { get; set; }

    [DataMember(Name = "eaPackages")]
    public List<string> EaPackages { get; set; }

    [DataMember(Name = "dependencies")]
    public List<string> Dependencies { get; set; }

    [DataMember(Name = "isReadOnly")]
    public bool IsReadOnly { get; set; }


    public Specification()
    {
        // Both lists start empty here, so a default-built specification serializes them as empty
        // lists, not null.
        EaPackages = new List<string>();
        Dependencies = new List<string>();
    }

    /// <summary>
    /// This constructor never assigns Dependencies, so it stays null. The description is copied as
    /// is, with no HTML conversion.
    /// </summary>
    public Specification(ComponentMetadataDTO component)
    {
        Guid = component.Guid;
        Name = component.Name;
        Author = component.Authors;
        Description = component.Description;
        Status = component.Status.ToString();
        // Only the Id of each EA package is kept, in the component's order.
        EaPackages = component.EaPackages.Select(a => a.Id).ToList();
        IsReadOnly = component.ReadOnly;
    }

    public int CompareTo(Specification other)
    {
        // Specifications order by Name with string.CompareTo, which compares under the current
        // culture.
        return Name.CompareTo(other.Name);
    }
}
