/*
 * Builds the child elements for a target object placed under a source object. The method reads
 * several properties, tags, a referenced value specification and an owner reference from the
 * target, folds the non-empty ones into one description text, and passes that text and the note to
 * CreateChildElements, yielding whatever it returns. All lookup keys and text fragments are
 * resolved through StringTable, and SourceRepository is used to follow references. The class also
 * declares a two-value ConversionMode enum.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Lazy iterator: none of the lookups below run until the caller starts enumerating, and
        /// each enumeration repeats them. The target is read without a null check, so it must be
        /// non-null whenever source is.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertAssociationElements(IIntermediateObject source, IIntermediateObject target, string note)
        {
            // A null source gives an empty sequence and the target is never read.
            if (source == null)
            {
                yield break;
            }

            // SingleOrDefault gives null when the target has no outgoing reference of this kind
            // and throws when it has more than one.
            var ownerIdentifier = SourceRepository.GetOutReferences(target.Identifier, StringTable.ResolveString(12202)).Select(reference => reference.Target).SingleOrDefault();

            var firstProperty = target.GetPropertyValue(StringTable.ResolveString(10269), StringTable.ResolveString(11858), null);
            var secondProperty = target.GetPropertyValue(StringTable.ResolveString(12196), StringTable.ResolveString(11858), null);
            var thirdProperty = target.GetPropertyValue(StringTable.ResolveString(10300), StringTable.ResolveString(10463), null);
            var firstTag = target.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(10362), StringTable.ResolveString(11876), StringTable.ResolveString(11789)), null);
            var secondTag = target.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(11894), StringTable.ResolveString(11876), StringTable.ResolveString(11789)), null);
            // Unlike the other values, this one is found by following a reference through the
            // repository rather than read from the target itself.
            var valueSpecification = IntermediateObject_UmlAndModelReaderOrientedExtensions.GetReferencedValueSpecificationValue(target.Identifier, SourceRepository, (MyUmlReference)28, null);
            // Type values are normalized before the emptiness checks below, so those checks test
            // the normalized text.
            var propertyType = UmlTextMapper.NormalizeTypeAlias(target.GetPropertyValue(StringTable.ResolveString(11841), StringTable.ResolveString(11858), null));
            var firstTypeTag = UmlTextMapper.NormalizeTypeAlias(target.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(10255), StringTable.ResolveString(11876), StringTable.ResolveString(11789)), null));
            var secondTypeTag = UmlTextMapper.NormalizeTypeAlias(target.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(10321), StringTable.ResolveString(11876), StringTable.ResolveString(11789)), null));
            var fourthProperty = target.GetPropertyValue(StringTable.ResolveString(10595), StringTable.ResolveString(11858), null);

            // Layout: fixed prefix, identifier, optional first property, fixed separator, optional
            // fragments in the order below, fixed suffix. For example, if only thirdProperty is
            // set, the text is prefix + identifier + separator + thirdProperty fragment + suffix.
            var description = new StringBuilder();
            description.Append(StringTable.ResolveString(11816));
            description.AppendFormat(StringTable.ResolveString(10747), target.Identifier);
            if (!string.IsNullOrEmpty(firstProperty))
            {
                description.AppendFormat(StringTable.ResolveString(10927), firstProperty);
            }

            // The separator is appended even when none of the optional fragments follow it.
            description.Append(StringTable.ResolveString(13651));
            if (!string.IsNullOrEmpty(thirdProperty))
            {
                description.AppendFormat(StringTable.ResolveString(13692), thirdProperty);
            }

            if (!string.IsNullOrEmpty(secondProperty))
            {
                description.AppendFormat(StringTable.ResolveString(13665), secondProperty);
            }

            if (!string.IsNullOrEmpty(valueSpecification))
            {
                description.AppendFormat(StringTable.ResolveString(13586), valueSpecification);
            }

            if (!string.IsNullOrEmpty(propertyType))
            {
                description.AppendFormat(StringTable.ResolveString(13627), propertyType);
            }

            if (!string.IsNullOrEmpty(firstTypeTag))
            {
                description.AppendFormat(StringTable.ResolveString(13615), firstTypeTag);
            }

            // Both a missing reference (null) and Identifier.Empty count as having no owner.
            if (ownerIdentifier != null && ownerIdentifier != Identifier.Empty)
            {
                description.AppendFormat(StringTable.ResolveString(13768), ownerIdentifier.Id);
            }

            if (!string.IsNullOrEmpty(secondTag))
            {
                description.AppendFormat(StringTable.ResolveString(13812), secondTag);
            }

            if (!string.IsNullOrEmpty(secondTypeTag))
            {
                description.AppendFormat(StringTable.ResolveString(13721), secondTypeTag);
            }

            if (!string.IsNullOrEmpty(fourthProperty))
            {
                description.AppendFormat(StringTable.ResolveString(13699), fourthProperty);
            }

            if (!string.IsNullOrEmpty(firstTag))
            {
                description.AppendFormat(StringTable.ResolveString(13739), firstTag);
            }

            // The closing fragment is always appended, so the description is never left open.
            description.Append(StringTable.ResolveString(13406));

            // Elements are re-yielded one at a time, so CreateChildElements is consumed only as
            // far as the caller enumerates.
            foreach (var element in CreateChildElements(source, (EaTable)1, StringTable.ResolveString(13378), target.Identifier.Id, StringTable.ResolveString(13413), description.ToString(), note, null))
            {
                yield return element;
            }
        }

        /// <summary>
        /// Member values are set explicitly, so reordering the members does not change their
        /// numbers.
        /// </summary>
        internal enum ConversionMode
        {
            Standard = 0,
            Extended = 1
        }
    }
}
