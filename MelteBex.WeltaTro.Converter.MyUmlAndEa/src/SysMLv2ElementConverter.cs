/*
 * Turns UML intermediate objects into SysML v2 intermediate elements and leaves objects of every
 * other model type unconverted. For a UML object, EnumerateElements wraps it in
 * ToSysMLConversionData and hands that to the base ConvertSysMLv2Type. The Convert_SysMLElement
 * and Convert_Relationship overrides copy properties onto the new object and queue references to
 * return, reporting any unresolved GUIDs as model errors. EnumerateElements then copies
 * engineering names from owned objects and adds a multiplicity range. It yields the queued
 * elements first and the new object last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;

internal class SysMLv2ElementConverter : SysMLv2TypeConverter<ToSysMLConversionData>
{
    /// <summary>
    /// Each value is matched in full and case-sensitively against an owned object's engineering
    /// object name; owned objects that match are not copied.
    /// </summary>
    private IEnumerable<string> _ignoredNames = new[] { "filePath", "MelteBex", "Source", "Rhapsody" };

    /// <summary>
    /// The base receives the repository together with options built from three strings, and
    /// ConversionOptions gives those strings their meaning.
    /// </summary>
    public SysMLv2ElementConverter(IModelReader sourceRepository) : base(sourceRepository, new ConversionOptions("Sysml",
                                                       "ImportUmlComments",
                                                       "ConvertUmlNotesToSysmlComments")) 
    { }

    /// <summary>
    /// A non-UML object gets an empty array back, and no conversion data is ever built for it.
    /// </summary>
    public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject source)
    {
        if (EaModelConverter.GetModelType(source) != ModelType.Uml)
        {
            return Array.Empty<IIntermediateElement>();
        }
        return EnumerateElements(source);
    }

    /// <summary>
    /// Because this is an iterator, nothing runs until the caller enumerates the result. It ends
    /// with no output when ConvertSysMLv2Type returns false.
    /// </summary>
    internal IEnumerable<IIntermediateElement> EnumerateElements(IIntermediateObject UmlObject)
    {
        var umlToConvert = new ToSysMLConversionData(SourceRepository, UmlObject, Options, UmlObject.MetaInfo.SysMLTypeFromEAObjectType());
        if (!ConvertSysMLv2Type(umlToConvert.ModelObjectType, umlToConvert)) {
            yield break;
        }

        // Every owned object with non-empty model and object names adds one naming property. For
        // example, object "speed" in model "M1" sets property "Speed" to "M1", tagged with the
        // owned object's Id.
        foreach (var reg in umlToConvert.OwnedObjects)
        {
            var mdName = reg.GetPropertyValue(PropertyName.ENGINEERING_MODEL, PropertyName.ENGINEERING_GROUP, null);
            if (string.IsNullOrEmpty(mdName))
            {
                continue;
            }

            var lob = reg.GetPropertyValue(PropertyName.ENGINEERING_OBJECT, PropertyName.ENGINEERING_GROUP, null);
            if (string.IsNullOrEmpty(lob))
            {
                continue;
            }
            
            if (_ignoredNames.Contains(lob))
            {
                continue;    
            }
            
            umlToConvert.New.SetProperty(lob.FirstLetterToUpper(), PropertyName.ATTRIBUTE_USAGE_NAMING, mdName, reg.Identifier.Id);
        }

        // This runs after the base conversion, so the range nodes are queued behind any references
        // that conversion added.
        AddMultiplicityRange(umlToConvert);

        foreach (var intermColl in umlToConvert.YieldReturnElements)
        {
            yield return intermColl;
        }

        // The new object is yielded last, after the references and range nodes that point at its
        // identifier.
        yield return umlToConvert.New.Object;
    }

    /// <summary>
    /// The abstract flag is read from CLASSIFIER_ISABSTRACT. The name and the GUID tag pass through
    /// NormalizeLinkName. The method always returns true.
    /// </summary>
    protected override bool Convert_SysMLElement(ToSysMLConversionData  UmlObject)
    {
        UmlObject.New.SetProperty(PropertyName.INTERMEDIATE_METAINFO_ISLIBRARY, UmlObject.Original.GetProperty(PropertyName.INTERMEDIATE_METAINFO_ISLIBRARY));
        UmlObject.New.SetProperty(PropertyName.CLASSIFIER_ABSTRACT, UmlObject.Original.GetProperty(PropertyName.CLASSIFIER_ISABSTRACT));
        UmlObject.New.SetProperty(PropertyName.DESCRIBABLEELEMENT_DESCRIPTION, UmlObject.Original.GetProperty(PropertyName.ELEMENT_DESCRIPTION)); 
        UmlObject.New.SetProperty(PropertyName.IDENTIFIED_NAME_OR_DEFAULT, UmlTextMapper.NormalizeLinkName(UmlObject.Original.GetProperty(PropertyName.ELEMENT_NAME)));
        UmlObject.New.SetTag(PropertyName.TAG_EA_GUID, UmlTextMapper.NormalizeLinkName(UmlObject.Original.GetProperty(PropertyName.ELEMENT_RHAPSODYGUID)));
        UmlObject.New.SetTag(PropertyName.ELEMENT_DOCUMENTLINK, UmlObject.Original.GetProperty(PropertyName.ELEMENT_DOCUMENTLINK));            

        // This query is deferred, so Any, ToAliasId and the foreach below each run it again over
        // OutReferences.
        var implemented = UmlObject.OutReferences
                                   .Where(reference => reference.GroupName == "ImplementedInterfaces")
                                   .Select(reference => reference.Target);
        if (implemented.Any())
        {
            // An alias is set only when at least one implemented interface exists.
            UmlObject.New.SetProperty(PropertyName.IDENTIFIED_ALIAS, implemented.ToAliasId());
        }

        foreach (var target in implemented)
        {
            UmlObject.AddToReturn(new IntermediateReference(UmlObject.Identifier, target, "ImplementedInterface"));
        }
        
        FindRequirementRelationships(UmlObject);

        return true;
    }
    
    /// <summary>
    /// Adds a reference to the realized element, which is given by its EA GUID.
    /// </summary>
    /// <param name="element">Class being converted</param>
    private void FindRequirementRelationships(ToSysMLConversionData element)
    {
        // ELEMENT_REALIZE_GUID is read only when IsUnsetFlag is true for ELEMENT_REALIZE.
        // ELEMENT_REALIZE_TARGET is the fallback when that read gives null or empty. If both are
        // empty, nothing is added.
        string realRelationship = null;
        if (UmlTextMapper.IsUnsetFlag(element.Original.GetProperty(PropertyName.ELEMENT_REALIZE)))
        {
            realRelationship = element.Original.GetProperty(PropertyName.ELEMENT_REALIZE_GUID);
        }
        if (string.IsNullOrEmpty(realRelationship))
        {
            realRelationship = element.Original.GetProperty(PropertyName.ELEMENT_REALIZE_TARGET);
        }
        if (string.IsNullOrEmpty(realRelationship))
            return;

        var realizedId = SourceRepository.EaGuidToElementId((Identifier)realRelationship);
        // When the GUID cannot be resolved, a missing-reference error is logged under the
        // element's identifier and no reference is added.
        if (realizedId.IsEmpty())
        {
            ModelErrors.Add(element.Identifier, new MissingReferenceErrorInfo(Category.MissingReference, "The realized element was not found.", realRelationship));
            return;
        }
        element.AddToReturn(new IntermediateReference(element.Identifier, realizedId, "Realizes"));
    }

    /// <summary>
    /// A range is built only when both the lower and the upper value objects exist. Its shape is
    /// MultiplicityRange, then two OwningMemberships, each holding one literal that reuses its
    /// value object's identifier. Every node is flagged as created by conversion.
    /// </summary>
    private static void AddMultiplicityRange(ToSysMLConversionData element)
    {
        var lower = element.FindObjectByName(PropertyName.MULTIPLICITY_LOWERVALUE);
        var upper = element.FindObjectByName(PropertyName.MULTIPLICITY_UPPERVALUE);
        if (lower == null || upper == null)
        {
            return;
        }

        string lowerValue = lower.GetPropertyValue(PropertyName.VALUESPECIFICATION_VALUE, PropertyName.VALUESPECIFICATION_GROUP, null);
        string upperValue = upper.GetPropertyValue(PropertyName.VALUESPECIFICATION_VALUE, PropertyName.VALUESPECIFICATION_GROUP, null);
        // For example, lower "0" becomes LiteralInteger with its value property, and upper "*"
        // becomes LiteralInfinity with no property name.
        var lowerLiteral = ToLiteral(lowerValue);
        var upperLiteral = ToLiteral(upperValue);

        var range = new ElementNode(element.Identifier, AllSysMLTypes.MultiplicityRange, null, builder => builder.MetaInfo.SetCreatedByConversion());
        range.AddChild(AllSysMLTypes.OwningMembership, null, builder => builder.MetaInfo.SetCreatedByConversion())
             .AddChild(lowerLiteral.Type, lower.Identifier, builder => builder.MetaInfo.SetCreatedByConversion())
             .AddProperty(lowerLiteral.Property, lowerValue);
        range.AddChild(AllSysMLTypes.OwningMembership, null, builder => builder.MetaInfo.SetCreatedByConversion())
             .AddChild(upperLiteral.Type, upper.Identifier, builder => builder.MetaInfo.SetCreatedByConversion())
             .AddProperty(upperLiteral.Property, upperValue);
        element.AddToReturn(range.GetElements());
    }

    /// <summary>
    /// Checks run in this order: null, then integer, then "*", then string. So "5" gives
    /// LiteralInteger, and "n" or "99999999999" (beyond the int range) gives LiteralString.
    /// </summary>
    private static (AllSysMLTypes Type, string Property) ToLiteral(string value)
    {
        if (value == null)
        {
            return (AllSysMLTypes.NullExpression, null);
        }
        if (int.TryParse(value, out int _))
        {
            return (AllSysMLTypes.LiteralInteger, PropertyName.LITERALEXPRESSION_VALUE);
        }
        if (value == "*")
        {
            return (AllSysMLTypes.LiteralInfinity, null);
        }
        return (AllSysMLTypes.LiteralString, PropertyName.LITERALEXPRESSION_VALUE);
    }

    /// <summary>
    /// Every path returns true, so a missing end is reported as an error without stopping the
    /// conversion.
    /// </summary>
    protected override bool Convert_Relationship(ToSysMLConversionData  UmlObject)
    {
        var strSource = UmlObject.GetNamedValue(PropertyName.DIRECTEDRELATIONSHIP_SOURCE,
                                                PropertyName.DIRECTEDRELATIONSHIP_GROUP);
        var strTarget = UmlObject.GetNamedValue(PropertyName.DIRECTEDRELATIONSHIP_TARGET,
                                                PropertyName.DIRECTEDRELATIONSHIP_GROUP);
        // When both ends are missing, one error is logged and the method returns before any
        // reference is added.
        if (strSource == null && strTarget == null)
        {
            AddError(UmlObject.Identifier, new MissingReferenceErrorInfo(@$"New block type {UmlObject.ModelObjectType} was created without source or target.", "Check your converter code."));
            return true;
        }

        // When exactly one end is missing, the error names the end that is present, and processing
        // goes on to resolve that end.
        if (strSource == null ^ strTarget == null)
        {
            if (strSource == null)
            {
                AddError(UmlObject.Identifier, new MissingReferenceErrorInfo(@$"New block type {UmlObject.ModelObjectType} was created without source or target.", "Reference missing: <source> -x-> " + strTarget));
            }
            if (strTarget == null)
            {
                AddError(UmlObject.Identifier, new MissingReferenceErrorInfo(@$"New block type {UmlObject.ModelObjectType} was created without source or target.", "Reference missing: " + strSource + " -x-> <target>"));
            }
        }
        
        // Each end is resolved separately and becomes a RelationSource or RelationTarget reference
        // only when the lookup result is non-null.
        var srcID = SELinkByAscendingGuid((Identifier)strSource);
        if (srcID != null)
            UmlObject.AddToReturn(new IntermediateReference(UmlObject.Identifier, srcID, "RelationSource"));
        
        var tgtID = SELinkByAscendingGuid((Identifier)strTarget);
        if (tgtID != null)
            UmlObject.AddToReturn(new IntermediateReference(UmlObject.Identifier, tgtID, "RelationTarget"));
        
        return true;
    }

    /// <summary>
    /// An empty GUID returns null with no error. A GUID that does not resolve logs an error and
    /// still returns whatever EaGuidToElementId gave back.
    /// </summary>
    private Identifier SELinkByAscendingGuid(Identifier eaGuid)
    {
        if (eaGuid.IsEmpty())
        {
            return null;
        }

        var elementId = SourceRepository.EaGuidToElementId(eaGuid);
        if (elementId.IsEmpty())
        {
            AddError(eaGuid, new MissingReferenceErrorInfo("Reference missing", $"No element with the EA GUID {eaGuid} was found."));
        }
        return elementId;
    }
}
