/*
 * Models a link between two items, each end carrying an id, name and type, with a matching rule
 * attached afterwards and helpers to print or flip the direction.
 */
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public record JamaRelation
{
    public record JamaRelationEnd
    {
        public int Id { get; set; }

        public string TargetName { get; set; }

        public string TargetType { get; set; }
    }

    public JamaRelationEnd Source { get; set; }

    public JamaRelationEnd Target { get; set; }

    public string RelationShipName { get; set; }
    
    /// <summary>
    /// Changed only through SetRule, so it stays null until that call.
    /// </summary>
    public JamaRelationRule MatchingRule {get; private set;}

    public void SetRule(JamaRelationRule relationRule)
    {
        MatchingRule = relationRule;
    }
    
    
    #region helper methods for advanced output logging
    
    /// <summary>
    /// Source "A" id 5 and target "B" id 7 give "A (5) -&gt; B (7)"; both ends must be set.
    /// </summary>
    public string GetRelationText()
    {
        var sourceText = $"{Source.TargetName} ({Source.Id})";
        var targetText = $"{Target.TargetName} ({Target.Id})";
        
        return $"{sourceText} -> {targetText}";
    }

    /// <summary>
    /// Swaps the ends in place, so the text then runs from the old target to the old source.
    /// </summary>
    public void Reverse()
    {
        (Source, Target) = (Target, Source);
    }
    #endregion
}
