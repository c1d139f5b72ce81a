/*
 * Holds the working state for converting one intermediate object: the wrapped original, a builder
 * for the new object, the chosen UML and EA classification, the elements and references gathered
 * along the way, and a flag telling the caller to stop. The original wrapper and the builder are
 * both built from the same source object and options. The lookup helpers fill in a missing
 * namespace from the original wrapper's defaults.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

[DebuggerDisplay("{Identifier,nq} - Uml: {UmlType,nq}, EA: {Type,nq}, Table: {Table,nq})")]
public class ConversionDataBase
{
    public Identifier Identifier => Original.Identifier;
    private readonly ConversionIntermediateObject _original;
    public ConversionIntermediateObject Original => _original;
    private readonly ConversionObjectBuilder _newObject;
    public ConversionObjectBuilder New => _newObject;
    public AllUmlTypes UmlType { get; set; }
    public EaTable Table { get; set; }
    public AllEaTypes Type { get; set; }
    public string ObjectType { get; set; }

    public IEnumerable<IIntermediateElement> YieldReturnElements
    {
        get => _yieldReturnElements;
        private set => _yieldReturnElements = value;
    }

    private IEnumerable<IIntermediateElement> _yieldReturnElements = Enumerable.Empty<IIntermediateElement>();
    private readonly List<IntermediateReference> _convertedReferences = new();
    public List<IntermediateReference> ConvertedReferences => _convertedReferences;
    public List<IntermediateReference> OutReferences { get; set; } = new();
    public List<IntermediateReference> InReferences { get; set; } = new();
    public bool DoYieldBreak { get; protected set; }
    internal nvl? ActivityPartition { get; set; }

    /// <summary>
    /// Classification starts at Null, Invalid and an empty object type, so no target is chosen
    /// until a caller sets one.
    /// </summary>
    public ConversionDataBase(IIntermediateObject originalObject, ConversionOptions options)
    {
        _original = new ConversionIntermediateObject(originalObject, options);
        _newObject = new ConversionObjectBuilder(originalObject.Identifier, originalObject.MetaInfo.ToBuilder(), options);
        ActivityPartition = new nvl();
        Type = AllEaTypes.Null;
        ObjectType = string.Empty;
        Table = EaTable.Invalid;
    }
    
    /// <summary>
    /// Union is deferred and drops duplicates by default equality. The given sequence is read only
    /// when YieldReturnElements is enumerated, and an element added twice appears once.
    /// </summary>
    public void AddToReturn(IEnumerable<IIntermediateElement> elements)
    {
        YieldReturnElements = YieldReturnElements.Union(elements);
    }

    public void AddToReturn(IIntermediateElement element)
    {
        YieldReturnElements = YieldReturnElements.Union(new[] { element });
    }

    public void ClearYieldReturnElements()
    {
        YieldReturnElements = Enumerable.Empty<IIntermediateElement>();
    }

    /// <summary>
    /// Returns false so that a caller can set the stop flag and return false in one statement.
    /// </summary>
    public bool WithYieldBreak()
    {
        DoYieldBreak = true;
        return false;
    }
    
    public string? GetPropertyFrom(IIntermediateObject intermediateObject, string propertyName, string? defaultValue = null, string? customNamespace = null)
    {
        // A null namespace falls back to the original's default namespace, and a property whose
        // value is null yields defaultValue.
        if (customNamespace == null)
        {
            customNamespace = Original.DefaultNamespace;
        }
        var property = intermediateObject.GetProperty(propertyName, customNamespace);
        return property.Value != null ? property.Value : defaultValue;
    }
    
    public string? GetTagFrom(IIntermediateObject sourceObject, string tagName, string? defaultValue = null, string? customNamespace = null)
    {
        // Unlike GetPropertyFrom, a null namespace falls back to the default tag namespace, and
        // the tag name is qualified before the lookup.
        if (customNamespace == null)
        {
            return sourceObject.GetTagValue(tagName.ToQn(Original.DefaultTagNamespace), defaultValue);    
        }
        return sourceObject.GetTagValue(tagName.ToQn(customNamespace), defaultValue);
    }
}
