/*
 * A relationship rule set: whether it is exclusive, the projects it is mapped to, and its rules.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class RuleSet
{
    public int Id { get; set; }
    public string name { get; set; }
    public bool IsExclusive { get; set; }
    public MappedProject[] MappedProjects { get; set; }
    public Rule[] Rules { get; set; }
}

public class MappedProject
{
    public int Id { get; set; }
    public string ProjectKey { get; set; }
    public string name { get; set; }
    public bool Active { get; set; }
}

/// <summary>
/// One rule that pairs a from item type with a to item type and a relationship type, plus a
/// coverage flag.
/// </summary>
public class Rule
{
    public int Id { get; set; }
    public int FromItemTypeId { get; set; }
    public int ToItemTypeId { get; set; }
    public bool ForCoverage { get; set; }
    public int RelationshipTypeId { get; set; }
}
