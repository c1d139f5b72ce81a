using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace MelteBex.WeltaTro.Adapter.ReadEaProfile;

/// <summary>
/// Represents an EA Profile.
/// </summary>
[DebuggerDisplay("{Id} {Name} {Version}, {Stereotypes.Count} Stereotypes")]
public class MdgProfile
{
    /// <summary>
    /// Constructs an instance of Profile.
    /// </summary>
    /// <param name="profiles">All profiles of the MDG file.</param>
    /// <param name="profileElement">The package document element of this profile.</param>
    public MdgProfile(List<MdgProfile> profiles, XElement profileElement)
    {
        // Id, version, name and notes are all read from the documentation child element.
        XElement? docNode = profileElement.Element("documentation");
        this.Id = docNode.GetAttributeValue("id");
        this.Version = docNode.GetAttributeValue("version");
        this.Name = docNode.GetAttributeValue("name");
        this.Notes = docNode.GetAttributeValue("notes");
        this.Stereotypes = [];
        // Descendants finds stereotypes at any depth below the package document, not only direct
        // children.
        var stereoTypeNodes = profileElement.Descendants("UMLStereotype");
        foreach (var stereoTypeNode in stereoTypeNodes)
        {
            // Every stereotype receives the list of all profiles and its owning profile; this
            // profile is not yet in that list while its constructor runs.
            var stereotype = new MdgStereotype(profiles, this, stereoTypeNode);
            this.Stereotypes.Add(stereotype);
        }
        
        // Tagged value types also come from any depth, and rows that CreateFromTvType returns as
        // null are dropped.
        TaggedValueRows = profileElement.Descendants("TaggedValueType")
                                   .Select(TaggedValueRow.CreateFromTvType)
                                   .Where(row => row != null)
                                   .ToList()!;
    }

    /// <summary>
    /// Id of the Profile (from documentation/@id).
    /// </summary>
    public string? Id { get; private set; }

    /// <summary>
    /// Name of the Profile (from documentation/@name).
    /// </summary>
    public string? Name { get; private set; }

    /// <summary>
    /// Notes of the Profile (from documentation/@notes).
    /// </summary>
    public string? Notes { get; private set; }

    /// <summary>
    /// Version (from documentation/@version).
    /// </summary>
    public string? Version { get; set; }

    /// <summary>
    /// List of defined Stereotypes.
    /// </summary>
    public List<MdgStereotype>? Stereotypes { get; private set; }
        
    /// <summary>
    /// Stuff such as deprecated elements..
    /// </summary>
    public List<TaggedValueRow> TaggedValueRows { get; private set; }
}
