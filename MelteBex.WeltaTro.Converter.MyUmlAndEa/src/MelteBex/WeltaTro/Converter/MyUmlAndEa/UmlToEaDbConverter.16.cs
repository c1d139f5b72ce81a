/*
 * Builds intermediate EA database entries for one source object, either as cross-reference rows
 * (t_xref) or as attribute rows (t_attribute). Each method reads tag and property values from the
 * source object, takes the last outgoing reference of a given kind from SourceRepository and, when
 * that resolves to an object, prefers that object's property over the tag value. The collected
 * values form a description string, and the rows themselves come from CreateChildElements. Both
 * methods are iterators, so nothing is read or created until the caller enumerates the result.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>Create the cross references that describe the source and target of an element</summary>
        private IEnumerable<IIntermediateElement> CreateReferenceElements(IIntermediateObject sourceObject, IIntermediateObject parentObject)
        {
            // Starts as the tag value, or null without the tag; it is replaced further down only
            // if the matching outgoing reference resolves to an object.
            string sourceIdName = sourceObject.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(6950), StringTable.ResolveString(7038), StringTable.ResolveString(7009)), null);
            // LastOrDefault means only the last reference of this kind counts when there are
            // several, and null when there are none.
            Identifier sourceId = SourceRepository.GetOutReferences(sourceObject, StringTable.ResolveString(7154)).LastOrDefault();
            string tagValue = sourceObject.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(7034), StringTable.ResolveString(7038), StringTable.ResolveString(7009)), "");
            string sourceIdentifierName = sourceObject.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(6922), StringTable.ResolveString(7038), StringTable.ResolveString(7009)), null);
            Identifier sourceIdentifier = SourceRepository.GetOutReferences(sourceObject, StringTable.ResolveString(7010)).LastOrDefault();

            // With neither a referenced identifier nor a tagged name, nothing is yielded at all,
            // even when sourceId exists.
            if (sourceIdentifier is null && sourceIdentifierName == null)
                yield break;

            // A resolved referenced object overrides the tagged name with its own property value;
            // an unresolved identifier keeps the tag value.
            if (sourceIdentifier is not null)
            {
                var referencedObject = SourceRepository.GetObject(sourceIdentifier);
                if (referencedObject != null)
                    sourceIdentifierName = referencedObject.GetPropertyValue(StringTable.ResolveString(7066), StringTable.ResolveString(7057), null);
            }

            if (sourceId is not null)
            {
                var referencedObject = SourceRepository.GetObject(sourceId);
                if (referencedObject != null)
                    sourceIdName = referencedObject.GetPropertyValue(StringTable.ResolveString(7066), StringTable.ResolveString(7057), null);
            }

            // Interpolation turns null holes into empty text, so a missing name leaves its slot
            // blank instead of failing.
            string description = $"{StringTable.ResolveString(7063)}{sourceObject.Identifier.Id}{StringTable.ResolveString(6741)}{sourceIdentifierName}{StringTable.ResolveString(6757)}{tagValue}{StringTable.ResolveString(7044)}{sourceIdName}{StringTable.ResolveString(7091)}";

            // This description row is always the first one yielded once the early exit is passed.
            foreach (var element in CreateChildElements(parentObject, EaTable.t_xref, StringTable.ResolveString(7073), sourceObject.Identifier.Id, StringTable.ResolveString(6748), description, null, null))
                yield return element;

            // Each resolved reference adds its own row linking the source id to the target id:
            // identifier first, then sourceId, so up to three rows in that order.
            if (sourceIdentifier is not null)
            {
                foreach (var element in CreateChildElements(parentObject, EaTable.t_xref, StringTable.ResolveString(6683), StringTable.ResolveString(6674), sourceObject.Identifier.Id, sourceIdentifier.Id, StringTable.ResolveString(6667), null))
                    yield return element;
            }

            if (sourceId is not null)
            {
                foreach (var element in CreateChildElements(parentObject, EaTable.t_xref, StringTable.ResolveString(6683), StringTable.ResolveString(6705), sourceObject.Identifier.Id, sourceId.Id, StringTable.ResolveString(6667), null))
                    yield return element;
            }
        }

        /// <summary>Create the attribute entries of a connected element and its target reference</summary>
        private IEnumerable<IIntermediateElement> CreateConnectorElements(IIntermediateObject sourceObject, List<IntermediateReference> references, IIntermediateObject parentObject)
        {
            string propertyValue = sourceObject.GetPropertyValue(StringTable.ResolveString(10194), StringTable.ResolveString(10185), null);
            string tagValue = sourceObject.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(10191), StringTable.ResolveString(10179), StringTable.ResolveString(10226)), "");
            // Unlike the target, the reference text comes from the supplied references list, with
            // an empty default.
            string referenceValue = GetReferenceTargetValue(sourceObject, references, "", false);
            Identifier targetIdentifier = SourceRepository.GetOutReferences(sourceObject, StringTable.ResolveString(10018)).LastOrDefault();

            string targetValue = null;
            // The target text comes from the referenced object's property when that object exists;
            // otherwise it falls back to a tag, defaulting to empty.
            var targetObject = targetIdentifier is not null ? SourceRepository.GetObject(targetIdentifier) : null;
            if (targetObject != null)
                targetValue = targetObject.GetPropertyValue(StringTable.ResolveString(10194), StringTable.ResolveString(10185), null);
            else
                targetValue = sourceObject.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(10211), StringTable.ResolveString(10179), StringTable.ResolveString(10226)), "");

            // A null or empty value collapses its whole wrapped part to "", so its surrounding
            // text is left out of the description.
            string referencePart = string.IsNullOrEmpty(referenceValue) ? "" : string.Concat(StringTable.ResolveString(10169), referenceValue, StringTable.ResolveString(9822));
            string targetPart = string.IsNullOrEmpty(targetValue) ? "" : string.Concat(StringTable.ResolveString(9803), targetValue, StringTable.ResolveString(9822));

            // Argument 0 is the Identifier object itself rather than its Id, so the format
            // receives its string form.
            string description = string.Format(StringTable.ResolveString(9747), sourceObject.Identifier, propertyValue, referencePart, tagValue, targetPart);

            // The attribute row is always produced and carries tagValue as its final argument.
            foreach (var element in CreateChildElements(parentObject, EaTable.t_attribute, StringTable.ResolveString(9841), sourceObject.Identifier.Id, StringTable.ResolveString(9826), description, null, tagValue))
                yield return element;

            // A target named only by tag still shows up in the description but yields no second
            // row; the second row needs a real target identifier.
            if (targetIdentifier is null)
                yield break;

            foreach (var element in CreateChildElements(parentObject, EaTable.t_attribute, StringTable.ResolveString(9982), StringTable.ResolveString(9963), sourceObject.Identifier.Id, targetIdentifier.Id, StringTable.ResolveString(9884), null))
                yield return element;
        }
    }
}
