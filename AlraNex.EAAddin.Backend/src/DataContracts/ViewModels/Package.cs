/*
 * Builds a serializable package view from a ComponentMetadataDTO. The constructor copies identity,
 * authorship, the read-only flag, diff and status values as strings, and dependency names, and it
 * wraps each repository path in the nested RepositoryInfo. RepositoryInfo derives a display value
 * from alias or location. Packages sort by name and repository infos by location through
 * IComparable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using AlraNex.EAAddin.Commons;
using AlraNex.Packager;
using AlraNex.Packager.Configuration;
using AlraNex.Packager.DTO;
using AlraNex.DiffAndMerge.Implementation.Utils;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels;

[DataContract]
public class Package : IComparable<Package>
{
    [Key]
    [DataMember(Name = "guid")]
    public string Guid { get; set; }

    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "description")]
    public string Description { get; set; }

    [DataMember(Name = "authors")]
    public string Authors { get; set; }

    [DataMember(Name = "dependencies")]
    public string[] Dependencies { get; set; }

    [DataMember(Name = "dependenciesString")]
    public string DependenciesString { get; set; }

    [DataMember(Name = "isReadOnly")]
    public bool IsReadOnly { get; set; }

    [DataMember(Name = "isReadOnlyOverride")]
    public bool IsReadOnlyOverride { get; set; }

    [DataMember(Name = "suggestedRepository")]
    public RepositoryInfo SuggestedRepository { get; set; }

    [DataMember(Name = "repositories")]
    public RepositoryInfo[] Repositories { get; set; }

    [DataMember(Name = "existsInModel")]
    public bool ExistsInModel { get; set; }

    [DataMember(Name = "diffState")]
    public string DiffState { get; set; }

    [DataMember(Name = "state")]
    public string State { get; set; }

    [DataMember(Name = "unresolved")]
    public bool Unresolved { get; private set; }

    /// <summary>
    /// Treats the first repository occurrence as the import source and gives null when there are
    /// none.
    /// </summary>
    public RepositoryInfo ImportSource => Repositories.Any() ? Repositories.First() : null;


    public Package(ComponentMetadataDTO meta)
    {
        // With a null meta every member keeps its default, so the string and array members stay
        // null and the flags stay false.
        if (meta != null)
        {
            Guid = meta.Guid;
            Name = meta.Name;
            Authors = meta.Authors;
            IsReadOnly = meta.ReadOnly;
            // The override flag starts equal to the component's own read-only flag, so the two
            // differ only after something changes the override.
            IsReadOnlyOverride = meta.ReadOnly;
            SuggestedRepository = new RepositoryInfo(meta.RepositoryPath);
            // Repositories come from the occurrence list, kept in its order, and
            // SuggestedRepository comes from the metadata's single RepositoryPath, so the
            // suggestion need not be among the occurrences.
            Repositories = meta.RepositoryOccurrences.Select(a => new RepositoryInfo(a.RepositoryPath)).ToArray();
            ExistsInModel = meta.ExistsInModel;
            DiffState = meta.DiffState.ToString();
            State = meta.Status.ToString();
            Unresolved = meta.Unresolved;
            Dependencies = meta.Dependencies.Select(a => a.Name).ToArray();
            // Dependency names are joined with a comma and a space, so dependencies named A and B
            // give "A, B" and no dependencies give an empty string.
            DependenciesString = string.Join(", ", Dependencies);
            // Description is set only for text that is not blank and is converted from EA text to
            // HTML. Blank or null text leaves Description null.
            if (!string.IsNullOrWhiteSpace(meta.Description))
            {
                Description = PropertiesUtil.EaText2Html(meta.Description);
            }
        }
    }


    [DataContract]
    public class RepositoryInfo : IComparable<RepositoryInfo>
    {
        [DataMember(Name = "displayValue")]
        public string DisplayValue { get; set; }

        [DataMember(Name = "location")]
        public string Location { get; set; } = string.Empty;

        [DataMember(Name = "alias")]
        public string Alias { get; set; } = string.Empty;


        /// <summary>
        /// Location and Alias default to empty strings, so a null path leaves them empty and
        /// DisplayValue null.
        /// </summary>
        public RepositoryInfo(RepositoryPath repositoryPath)
        {
            if (repositoryPath != null)
            {
                Alias = repositoryPath.Alias;
                Location = repositoryPath.Location;
                // An alias wins when it has non-whitespace text; an alias of "" with location
                // "C:\repo" displays "C:\repo".
                DisplayValue = string.IsNullOrWhiteSpace(Alias) ? Location : Alias;
            }
        }


        public int CompareTo(RepositoryInfo other)
        {
            // string.CompareTo compares under the current culture, so the order of locations can
            // vary with culture settings.
            return Location.CompareTo(other.Location);
        }
    }


    public int CompareTo(Package other)
    {
        // Packages order by Name with the same culture-sensitive string comparison.
        return Name.CompareTo(other.Name);
    }
}
