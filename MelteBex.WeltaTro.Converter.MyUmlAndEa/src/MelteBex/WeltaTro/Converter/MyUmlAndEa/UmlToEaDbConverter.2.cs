/*
 * Turns intermediate UML objects into EA database objects and values. ConvertOwnedObjects reads a
 * UML element's owned comments and turns each into a TXREF row. The other members are helpers:
 * they read tag values, split a hyphenated tag, choose a target EaTable from the owner's UML type,
 * build multiplicity and value-specification text, and resolve references. Nearly all of them
 * query SourceRepository by identifier for owned objects, owners, objects and outgoing references.
 * Results reach the caller only through data.AddToReturn and data.ConvertedReferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
{
    /// <summary>
    /// Walks every object owned by data.Identifier and skips those without the Comment stereotype.
    /// Each kept comment yields one object marked as TXREF table and Constraint type, plus a
    /// HasOwned reference pairing the comment id with the owner id. It returns true even when
    /// nothing was converted, so callers cannot use the result to detect an empty set.
    /// </summary>
    internal bool ConvertOwnedObjects(ToEaDBConversionData data)
    {
        // Both builders are created fresh inside the loop, so no meta tags or properties carry
        // over from one comment to the next.
        MetaInfoBuilder metaInfoBuilder;
        ConversionObjectBuilder converter;
        foreach (var commentId in SourceRepository.GetOwned(data.Identifier))
        {
            var comment = SourceRepository.GetObject(commentId);
            if (!comment.HasStereotype(SourceRepository, StereoTypes.Comment)) continue;
            var commentRow = new TxrefRow();
            metaInfoBuilder = new MetaInfoBuilder();
            metaInfoBuilder.AddOrUpdateInfoTag(UmlAttributesAsEAObjectAttributes.UmlTable, EaTable.TXREF.ToInvariantString());
            metaInfoBuilder.AddOrUpdateInfoTag(UmlAttributesAsEAObjectAttributes.UmlType, MyUml.Constants.AllEATypes.Constraint);
            converter = new ConversionObjectBuilder(commentId, metaInfoBuilder, Options);
            data.ConvertedReferences.Add(new IntermediateReference(commentId, data.Identifier, ConverterReferenceTypeConstants.HasOwned));
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.ModelObjectType, data.GetPropertyFrom(comment, ModelReaderOrientedConstants.Type, null, null));
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Xml_Id, (string)data.Identifier);

            // Each field comes from the first comment tag whose name ends with the formatted
            // constraint key. Because the default is string.Empty, a missing tag or an empty tag
            // value both yield an empty string.
            commentRow.Name = FindTagValueBySuffix(comment, Connector.Constraint.Name.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Visibility = FindTagValueBySuffix(comment, Connector.Constraint.Visibility.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Namespace = FindTagValueBySuffix(comment, Connector.Constraint.Namespace.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Constraint = FindTagValueBySuffix(comment, Connector.Constraint.Constraint.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Partition = FindTagValueBySuffix(comment, Connector.Constraint.Partition.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Link = FindTagValueBySuffix(comment, Connector.Constraint.Link.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Supplier = FindTagValueBySuffix(comment, Connector.Constraint.Supplier.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Description = FindTagValueBySuffix(comment, Connector.Constraint.Description.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Requirement = FindTagValueBySuffix(comment, Connector.Constraint.Requirement.FormatAs(IntermediateTags.IntermediateTag), string.Empty);
            commentRow.Behavior = FindTagValueBySuffix(comment, Connector.Constraint.Behavior.FormatAs(IntermediateTags.IntermediateTag), string.Empty);

            // The Name field is written to the Type property, and lower down Description is
            // written to Title. Other fields keep matching property names.
            converter.SetProperty(ModelReaderOrientedConstants.Type, commentRow.Name ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Visibility, commentRow.Visibility ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Namespace, commentRow.Namespace ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Requirement, commentRow.Requirement ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Constraint, commentRow.Constraint ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Behavior, commentRow.Behavior ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Partition, commentRow.Partition ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Title, commentRow.Description ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Supplier, commentRow.Supplier ?? string.Empty);
            converter.SetProperty(UmlAttributesAsEAObjectAttributes.Link, commentRow.Link ?? string.Empty);

            data.AddToReturn(converter.Object);
        }
        return true;
    }
    
    /// <summary>
    /// Splits the SourcePriorityProperty tag on '-' and drops empty pieces. For example,
    /// "Order-Int" returns "Order" with propertyName "Int", and "Order" returns "Order" with
    /// propertyName null. Input of "", "--" or a null obj returns "" with propertyName null. For
    /// "a-b-c", the result is "a" with propertyName "b", and "c" is ignored.
    /// </summary>
    private string SplitHyphenatedTag(IIntermediateObject obj, out string propertyName)
    {
        propertyName = null;
        if (obj == null) return "";

        var nameAndType = obj.GetTagValue(Connector.End.SourcePriorityProperty.FormatAs(IntermediateTags.IntermediateTag), String.Empty);
        var parts = nameAndType.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length > 1)
        {
            propertyName = parts[1];
            return parts[0];
        }
        propertyName = null;
        if (parts.Length == 1)
            return parts[0];
        return "";
    }

    /// <summary>
    /// Picks the table from the owner of identifier. The checks run in order and the first match
    /// wins. A MultiplicityElement owner gives PARAMETER. An Operation gives PARAMETER only when
    /// FIsStatic is exactly "true" (default "false"), and ISSUE otherwise. A Package gives MODEL.
    /// Any other owner gives ISSUE without HasDetail out-references, and METHOD with them. A
    /// missing owner object gives UNKNOWN.
    /// </summary>
    private EaTable ResolveEaTable(Identifier identifier)
    {
        AllUmlTypes umlType;
        var ownerId = SourceRepository.GetOwner(identifier);
        var ownerObj = SourceRepository.GetObject(ownerId);
        if (ownerObj != null) {
            umlType = ownerObj.GetUmlType();
            if (umlType == AllUmlTypes.MultiplicityElement) return EaTable.PARAMETER;

            if (umlType == AllUmlTypes.Operation) {
                var featureVisibility = ownerObj.GetPropertyValue (ModelReaderOrientedConstants.FIsStatic, "false");
                // The comparison is ordinal and case-sensitive, so a value such as "True" falls
                // through to ISSUE.
                if (featureVisibility == "true") return EaTable.PARAMETER;
                return EaTable.ISSUE;
            }

            if (umlType == AllUmlTypes.Package)
                return EaTable.MODEL;

            if (!SourceRepository.GetOutReferences (ownerObj.Identifier, ConverterReferenceTypeConstants.HasDetail).Any ()) return EaTable.ISSUE;

            return EaTable.METHOD;
        }

        return  EaTable.UNKNOWN;
    }
                
    /// <summary>
    /// Multiplicity elements read their own owned value specification; all other types follow the
    /// referencedElement reference instead.
    /// </summary>
    internal string GetValueSpecificationText(ToEaDBConversionData data)
    {
        if (data.ModelObjectType == AllUmlTypes.MultiplicityElement)
            return data.Identifier.GetOwnedValueSpecificationValue(SourceRepository, null);

        return data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.referencedElement, null);
    }

    /// <summary>
    /// The FeatureType tag takes priority. The lowerValue reference is consulted only when the tag
    /// lookup yields null.
    /// </summary>
    internal string GetLowerBound(IIntermediateObject pObj) => pObj.GetTagValue(IntermediateAttributes.FeatureType.FormatAs(IntermediateTags.IntermediateTag), null) ?? pObj.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.lowerValue, null);

    /// <summary>
    /// Same pattern as the lower bound, using the ReturnType tag and then the upperValue reference.
    /// </summary>
    internal string GetUpperBound(IIntermediateObject pObj) => pObj.GetTagValue(IntermediateAttributes.ReturnType.FormatAs(IntermediateTags.IntermediateTag), null) ?? pObj.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.upperValue, null);

    /// <summary>
    /// Equal bounds collapse to one value: lower "1" and upper "1" give "1". Lower "0" and upper
    /// "*" give "0", then TypeNameDelimiter, then "*". If both are null, the result is null; a
    /// single null side becomes empty in the concatenation.
    /// </summary>
    private string GetMultiplicityText(IIntermediateObject pObj)
    {
        var lower = GetLowerBound(pObj);
        var upper = GetUpperBound(pObj);
        return upper == lower ? upper : lower + IntermediateConstants.TypeNameDelimiter + upper;
    }
    
    /// <summary>
    /// Collects the target ids of data.Identifier's outgoing references of the given connector kind
    /// and drops null targets. It sorts them ordinally so the joined string does not depend on
    /// reference order. One ISSUE tagged element is added only if at least one id remains. The
    /// method always returns true.
    /// </summary>
    private bool AddSortedReferenceNames(ToEaDBConversionData data, string connector, string type)
    {
        var references = SourceRepository.GetOutReferences(data.Identifier, connector);
        var targetIdStrings = references.Select(x => x.Target).Where(x => x != null).Select(x =>(string)x).OrderBy(x => x, StringComparer.Ordinal).ToList();
        var targetIds = string.Join(IntermediateConstants.TranslatedAttributesDelimiter, targetIdStrings);
        if (!String.IsNullOrEmpty(targetIds))
            data.AddToReturn(CreateTaggedElements(data.New, EaTable.ISSUE, type, targetIds, GetPropertyStringConstants.Supplier));
        return true;
    }

    /// <summary>
    /// Only the first reference with a non-null target is considered. When that target resolves,
    /// the target's own property value is returned. The exception is when checkOwnValue is set, the
    /// object's tag equals a fixed marker value, and the target is an EnumerationLiteral or
    /// InstanceSpecification; then the object's tag value is kept.
    /// </summary>
    internal string GetReferenceTargetValue(IIntermediateObject obj, IEnumerable<IntermediateReference> references, string defaultValue, bool checkOwnValue = false)
    {
        var reference = references.FirstOrDefault(x => x.Target != null);
        if (reference != null)
        {
            var target = SourceRepository.GetObject(reference.Target);
            if (target != null)
            {
                var umlType = target.GetUmlType();
                var value = obj.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(3568), StringTable.ResolveString(3565), StringTable.ResolveString(3484)), defaultValue);
                if (checkOwnValue && value == StringTable.ResolveString(3473)
                    && (umlType == AllUmlTypes.EnumerationLiteral || umlType == AllUmlTypes.InstanceSpecification))
                    return value;
                return target.GetPropertyValue(StringTable.ResolveString(3465), StringTable.ResolveString(3468), defaultValue);
            }
        }

        // Reached when there is no usable reference or its target does not resolve. The object's
        // own tag value, or defaultValue, is returned.
        return obj.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(3568), StringTable.ResolveString(3565), StringTable.ResolveString(3484)), defaultValue);
    }

    /// <summary>
    /// Scans Tags in order and returns the first tag whose name ends with suffix, compared
    /// ordinally and case-sensitively. An empty or null value is replaced by defaultValue only when
    /// defaultValue is non-null. When no tag matches, defaultValue is returned.
    /// </summary>
    private string FindTagValueBySuffix(IIntermediateObject obj, string suffix, string defaultValue)
    {
        foreach (var tag in obj.Tags)
        {
            var name = tag.Name;
            var value = tag.Value;
            if (!name.EndsWith(suffix, StringComparison.Ordinal))
                continue;
            if (string.IsNullOrEmpty(value) && defaultValue != null)
                value = defaultValue;
            return value;
        }

        return defaultValue;
    }
        
    /// <summary>
    /// Follows only the first outgoing reference of kind pRef and returns null when there is none.
    /// Otherwise the result is whatever GetObject gives for that reference's target.
    /// </summary>
    private IIntermediateObject GetReferencedObject(IIntermediateObject pObj, string pRef)
    {
        var reference = SourceRepository.GetOutReferences(pObj is not null ? pObj.Identifier : null, pRef).FirstOrDefault();
        if (reference != null)
            return SourceRepository.GetObject(reference.Target);
        return null;
    }
}
