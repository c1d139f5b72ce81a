/*
 * Serializable repository view keyed by location, built from a packager RepositoryPath with a
 * derived display value and a relative-path flag.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using AlraNex.Packager.Configuration;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels;

[DataContract]
public class Repository
{
    [Key]
    [DataMember(Name = "location")]
    public string Location { get; set; }

    [DataMember(Name = "alias")]
    public string Alias { get; set; }

    [DataMember(Name = "displayValue")]
    public string DisplayValue { get; set; }

    [DataMember(Name = "isRelative")]
    public bool IsRelative { get; set; }


    public Repository(RepositoryPath repo)
    {
        // A null path leaves every member at its default: null strings and IsRelative false.
        if (repo != null)
        {
            Alias = repo.Alias;
            Location = repo.Location;
            // The display value prefers a non-blank alias; alias "team" with location "../repo"
            // displays "team", and a blank alias falls back to the location.
            DisplayValue = string.IsNullOrWhiteSpace(repo.Alias) ? repo.Location : repo.Alias;
            IsRelative = repo.IsRelative;
        }
    }
}
