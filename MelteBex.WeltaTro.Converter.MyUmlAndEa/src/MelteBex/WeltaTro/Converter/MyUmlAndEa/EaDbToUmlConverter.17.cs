/*
 * Turns embedded element data stored in source-object properties into intermediate UML property
 * objects and references, and reads pattern-matched element records from a property string.
 * ConvertEmbeddedElements keeps only the source objects an ElementContext matches. It splits one
 * property of each into segments and reads every segment as a PropertyString of keyed values. Each
 * segment yields a built object plus its references, in a fixed order. ReadElementRecords yields
 * one record per regex match. Both methods are iterators, so nothing is read, built or reported
 * until the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
{
    /// <summary>
    /// Errors go through AddError only while the result is enumerated. A caller that stops early
    /// also skips the errors of the remaining segments.
    /// </summary>
    private IEnumerable<IIntermediateElement> ConvertEmbeddedElements(Identifier id, ICollection<IIntermediateObject> sourceObjects, AssociationRole role)
    {
        var context = new ElementContext();
        // Extended, or any role other than Standard, selects the first string, and Standard
        // selects the second.
        context.ExpectedName = role != AssociationRole.Standard
            ? StringTable.ResolveString(25944)
            : StringTable.ResolveString(25922);

        foreach (var sourceObject in sourceObjects.Where(context.Matches))
        {
            string stereotype = sourceObject.GetPropertyValue(StringTable.ResolveString(25874), StringTable.ResolveString(25870), "");
            // RemoveEmptyEntries drops empty pieces from adjacent or trailing separators. The
            // empty default therefore gives zero segments, and that source object yields nothing.
            string[] referenceParts = stereotype.Split(
                new[] { StringTable.ResolveString(25965), StringTable.ResolveString(25959) },
                StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < referenceParts.Length; ++i)
            {
                var properties = new PropertyString(referenceParts[i]);

                string elementId = properties.Get(StringTable.ResolveString(25861), "");
                // Without an explicit id, one is derived from the segment text and source
                // identifier, so reruns on unchanged input give the same id, but two identical
                // segments in one object would share it.
                if (string.IsNullOrEmpty(elementId))
                {
                    elementId = GuidGenerator.GetGuid(new[] { StringTable.ResolveString(25912), referenceParts[i], (string)sourceObject.Identifier });
                }

                var objectBuilder = new ConversionObjectBuilder((Identifier)elementId, new MetaInfoBuilder(), Options);
                objectBuilder.SetUmlType(AllUmlTypes.UML__Property);

                string valueText = properties.Get(StringTable.ResolveString(25898), "");
                string referenceId = properties.Get(StringTable.ResolveString(25889), "");
                bool hasParent = false;

                // A reference is yielded only when the repository returns the target. A missing
                // target is recorded as an error against the owner id, and the element is still
                // built, just without the parent link.
                if (!string.IsNullOrEmpty(referenceId))
                {
                    if (SourceRepository.GetObject((Identifier)referenceId) != null)
                    {
                        hasParent = true;
                        yield return new IntermediateReference((Identifier)elementId, (Identifier)referenceId, StringTable.ResolveString(26072));
                    }
                    else
                    {
                        AddError(id, new MissingReferenceErrorInfo(Category.Error, StringTable.ResolveString(26072), referenceId));
                    }
                }

                string tagValue = properties.Get(StringTable.ResolveString(26079), "");
                string label = properties.Get(StringTable.ResolveString(26054), "");
                string alias = properties.Get(StringTable.ResolveString(26110), "");
                string statusText = properties.Get(StringTable.ResolveString(26088), "");
                string description = properties.Get(StringTable.ResolveString(26058), "");
                string guid = properties.Get(StringTable.ResolveString(26067), "");
                string typeReference = properties.Get(StringTable.ResolveString(26048), "");
                string typeValue = properties.Get(StringTable.ResolveString(26083), "");
                // The extra ?? keeps text non-null even if Get returns null, so SetProperty below
                // always receives a string for this key.
                string text = properties.Get(StringTable.ResolveString(26009), "") ?? "";

                objectBuilder.SetProperty(StringTable.ResolveString(25898), valueText);
                objectBuilder.SetProperty(StringTable.ResolveString(26012), text);
                objectBuilder.SetProperty(StringTable.ResolveString(26083), StringTable.ResolveString(25994), typeValue, null);

                // The guid tag is written only when no parent reference was resolved. When the
                // referenced object exists, the segment's guid value is ignored.
                if (!hasParent)
                {
                    if (!string.IsNullOrEmpty(guid))
                    {
                        objectBuilder.SetTag(StringTable.ResolveString(25989), guid, null);
                    }
                }

                objectBuilder.SetTag(StringTable.ResolveString(26079), tagValue, null);

                // Elements from the type reference, at index 0, are yielded before the property
                // object itself.
                foreach (var element in CreateGuidObjectWithReference(objectBuilder.Identifier, typeReference,
                    new IndexedName(StringTable.ResolveString(26046), 0), true))
                {
                    yield return element;
                }

                // Status, label and alias go through NormalizeLinkName before being stored, while
                // description and the value text above are stored exactly as read.
                objectBuilder.SetProperty(StringTable.ResolveString(26088), UmlTextMapper.NormalizeLinkName(statusText));
                objectBuilder.SetTag(StringTable.ResolveString(26029), UmlTextMapper.NormalizeLinkName(label), null);
                objectBuilder.SetTag(StringTable.ResolveString(25694), UmlTextMapper.NormalizeLinkName(alias), null);
                objectBuilder.SetProperty(StringTable.ResolveString(26021), description);
                objectBuilder.SetProperty(StringTable.ResolveString(25672), StringTable.ResolveString(25994),
                    PropertyKinds.Property.ToString(), null);

                // Elements produced by ConvertObject are also yielded ahead of the object, so
                // consumers see dependent elements first.
                foreach (var element in ConvertObject(objectBuilder,
                    DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(25671), StringTable.ResolveString(25705), StringTable.ResolveString(25624)),
                    StringTable.ResolveString(25671), null, true, null))
                {
                    yield return element;
                }

                // Defaults are added only after every property and tag is set, right before the
                // object is yielded.
                objectBuilder.ObjectBuilder.AddMyUmlDefaults();
                yield return objectBuilder.Object;

                // The last item for each segment links the new property back to the id passed in,
                // so it always follows the object it refers to.
                yield return new IntermediateReference(objectBuilder.Identifier, id, StringTable.ResolveString(25629));
            }
        }
    }

    /// <summary>
    /// The position starts at 1 and rises by one per match, so the third match gets position 3. An
    /// empty default property gives no matches and no records.
    /// </summary>
    private static IEnumerable<ElementRecord> ReadElementRecords(IIntermediateObject sourceObject, Identifier sourceIdentifier)
    {
        int position = 1;

        foreach (Match match in GuidPattern.Matches(sourceObject.GetPropertyValue(StringTable.ResolveString(25646), StringTable.ResolveString(25812), string.Empty)))
        {
            string elementName = match.Groups[StringTable.ResolveString(25755)].Value;
            string elementId = match.Groups[StringTable.ResolveString(25853)].Value;
            string stereotype = match.Groups[StringTable.ResolveString(25803)].Value;
            // ParentName is a generated GUID string rather than a group value. Because the
            // position is one of its inputs, two matches with the same element name still get
            // different values.
            string parentName = GuidGenerator.GetGuid(new[] { StringTable.ResolveString(25780), elementName, position.ToInvariantString(), (string)sourceIdentifier });
            string guid = match.Groups[StringTable.ResolveString(25749)].Value;

            yield return new ElementRecord
            {
                ElementName = elementName,
                ElementId = elementId,
                ParentName = parentName,
                Stereotype = stereotype,
                Guid = guid,
                Position = position
            };

            position++;
        }
    }

    /// <summary>
    /// Only ConvertEmbeddedElements reads this, and there Standard is told apart from every other
    /// value.
    /// </summary>
    private enum AssociationRole
    {
        Standard = 0,
        Extended = 1,
    }
}
