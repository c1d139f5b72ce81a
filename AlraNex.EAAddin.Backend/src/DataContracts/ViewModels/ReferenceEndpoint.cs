/*
 * Serializable endpoint of a reference: an element, the diagrams it appears on, and an optional
 * grouping element with its own diagrams.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace AlraNex.EAAddin.Backend.DataContracts.ViewModels;

[DataContract]
public class ReferenceEndpoint
{
    [DataMember(Name = "element")]
    public Element Element { get; set; }

    /// <summary>
    /// Diagrams starts as an empty list, while GroupingElementDiagrams has no initializer and
    /// starts null.
    /// </summary>
    [DataMember(Name = "diagrams")]
    public List<DiagramOccurrence> Diagrams { get; set; } = new();

    [DataMember(Name = "groupingElement")]
    public Element GroupingElement { get; set; }
    [DataMember(Name = "groupingElementDiagrams")]
    public List<DiagramOccurrence> GroupingElementDiagrams { get; set; }
}
