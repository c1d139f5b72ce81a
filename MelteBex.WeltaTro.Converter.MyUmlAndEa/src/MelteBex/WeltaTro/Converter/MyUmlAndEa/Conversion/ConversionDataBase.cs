using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

/// <summary>
/// Per-element conversion state: the source object (read-only), the object being built, the target
/// table and type, references and extra elements to emit.
/// </summary>
[DebuggerDisplay("{Identifier,nq} - Type: {ModelObjectType,nq}, EA: {Type,nq}, Table: {Table,nq})")]
public class ConversionDataBase<T>
    where T : Enum
{
    /// <summary>
    /// Starts empty so AddToReturn can always call Union without a null check.
    /// </summary>
    private IEnumerable<IIntermediateElement> yieldReturnElements = Enumerable.Empty<IIntermediateElement>();

    private readonly ConversionIntermediateObject original;
    private readonly ConversionObjectBuilder @new;

    private T modelObjectType;
    private EaTable table;
    private AllEaTypes type;
    private string objectType;
#if OTHER_VERSION // left out (README): PropertyStore names its keys through the hidden StringTable; only the left-out converters use Context
    private PropertyStore context;
#endif

    private readonly List<IntermediateReference> convertedReferences = new List<IntermediateReference>();
    private List<IntermediateReference> outReferences = new List<IntermediateReference>();
    private List<IntermediateReference> inReferences = new List<IntermediateReference>();
    private bool doYieldBreak;

    public ConversionDataBase(IIntermediateObject originalObject, ConversionOptions options)
    {
        this.original = new ConversionIntermediateObject(originalObject, options);
        // The built object takes the source identifier and a copy of its meta info, so both sides
        // share one Identifier.
        this.@new = new ConversionObjectBuilder(((IReadOnlyIntermediateObject)originalObject).Identifier, originalObject.MetaInfo.ToBuilder(), options);
        this.table = default;
        this.objectType = string.Empty;
        this.type = default;
#if OTHER_VERSION // left out (README): PropertyStore names its keys through the hidden StringTable; only the left-out converters use Context
        Context = new PropertyStore();
#endif
    }

    public Identifier Identifier => this.Original.Identifier;

    public ConversionIntermediateObject Original => original;

    public ConversionObjectBuilder New => @new;

    public T ModelObjectType { get => modelObjectType; set => modelObjectType = value; }

    public EaTable Table { get => table; set => table = value; }

    public AllEaTypes Type { get => type; set => type = value; }

    public string ObjectType { get => objectType; set => objectType = value; }

    public IEnumerable<IIntermediateElement> YieldReturnElements { get => yieldReturnElements; private set => yieldReturnElements = value; }

    public List<IntermediateReference> ConvertedReferences => convertedReferences;

    public List<IntermediateReference> OutReferences { get => outReferences; set => outReferences = value; }

    public List<IntermediateReference> InReferences { get => inReferences; set => inReferences = value; }
#if OTHER_VERSION // left out (README): PropertyStore names its keys through the hidden StringTable; only the left-out converters use Context
    internal PropertyStore Context { get => context; set => context = value; }
#endif
    public bool DoYieldBreak
    {
        get => doYieldBreak;
        protected set => doYieldBreak = value;
    }

    public void AddToReturn(IEnumerable<IIntermediateElement> elements)
    {
        // Union drops duplicates and is lazy, so elements are enumerated and deduplicated only
        // when YieldReturnElements is read.
        YieldReturnElements = YieldReturnElements.Union(elements);
    }

    public void AddToReturn(IIntermediateElement element)
    {
        // Same lazy Union; adding an element that is already present leaves one copy.
        YieldReturnElements = YieldReturnElements.Union(new[] { element });
    }
    public void ClearYieldReturnElements()
    {
        YieldReturnElements = Enumerable.Empty<IIntermediateElement>();
    }

    /// <summary>
    /// Returns false so a caller can end with "return WithYieldBreak();" and stop processing in one
    /// statement.
    /// </summary>
    public bool WithYieldBreak()
    {
        DoYieldBreak = true;
        return false;
    }

    /// <summary>
    /// A null namespace falls back to the source default namespace; a null property value yields
    /// defaultValue.
    /// </summary>
    public string GetPropertyFrom(IIntermediateObject intermediateObject, string propertyName, string defaultValue = null, string customNamespace = null)
    {
        customNamespace ??= this.Original.DefaultNamespace;
        var prop = intermediateObject.GetProperty(propertyName, customNamespace);
        return prop.Value ?? defaultValue;
    }
    public string GetTagFrom(IIntermediateObject sourceObject, string tagName, string defaultValue = null, string customNamespace = null)
    {
        if (customNamespace is null)
        {
            return sourceObject.GetTagValue($"{tagName}{Original.DefaultTagNamespace}", defaultValue);
        }
        return sourceObject.GetTagValue($"{tagName}{customNamespace}", defaultValue);
    }
}
