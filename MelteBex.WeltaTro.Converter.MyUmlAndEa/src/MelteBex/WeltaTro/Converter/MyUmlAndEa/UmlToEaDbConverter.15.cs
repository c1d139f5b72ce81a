/*
 * Turns a UML object's body references and tags into intermediate elements bound for EA database
 * tables. ConvertBodyReferences joins the targets of the object's BodyInfoRefs out-references into
 * one comma-separated string and passes it to CreateTaggedElements. ConvertTags walks the object's
 * tags, skips language-specific ones, derives a GUID, picks the EA tag table from the owner's
 * table, and fills the note, value and name properties. It then yields each tag object together
 * with a nested-relation reference. Both methods are lazy iterators, so nothing runs until the
 * caller enumerates the result.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Converters.Common;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
{
    private IEnumerable<IIntermediateElement> ConvertBodyReferences(ConversionObjectBuilder resultObjectBuilder, EaTable packageType)
    {
        // Each non-null target is prefixed with a comma, so targets A and B build ",A,B"; the
        // leading comma is trimmed at the end.
        string bodies = string.Empty;
        foreach (var reference in SourceRepository.GetOutReferences(resultObjectBuilder.Identifier, StandardTags.BodyInfoRefs))
        {
            if (reference != null)
            {
                bodies = bodies + "," + (string)reference.Target;
            }
        }

        // When nothing was appended, no tagged elements are produced at all.
        if (string.IsNullOrEmpty(bodies))
        {
            yield break;
        }

        // Trim strips commas at both ends, so ",A,B" becomes "A,B"; a trailing comma inside the
        // last target would also be removed.
        bodies = bodies.Trim(',');
        foreach (var currentIntermediateObject in CreateTaggedElements(resultObjectBuilder, packageType, "BodyInfoRefs", bodies, "SlotDefiningFeatureRefs"))
        {
            yield return currentIntermediateObject;
        }
    }

    private IEnumerable<IIntermediateElement> ConvertTags(IIntermediateObject umlObject, EaTable packageType)
    {
        foreach (var tag in umlObject.Tags)
        {
            // Tags under these language prefixes produce no output of any kind.
            if (tag.Name.StartsWith("cs.", StringComparison.Ordinal)) continue;
            if (tag.Name.StartsWith("java.", StringComparison.Ordinal)) continue;
            if (tag.Name.StartsWith("vbnet.", StringComparison.Ordinal)) continue;

            string currentTagGuid;
            // Plain tags get a GUID derived from the tag name's prefix and the owner identifier,
            // while extended tags carry their own GUID.
            if (tag is not IntermediateTagExt tagExt)
            {
                currentTagGuid = GuidGenerator.GetTaggedValueGuid(TaggedValueGuidPrefix.GetPrefix(tag.Name), (string)umlObject.Identifier);
            }
            else
            {
                currentTagGuid = tagExt.Guid;
            }

            // Fallback when neither path gave a GUID: one is built from the tag name, the tag
            // value and the owner id.
            if (string.IsNullOrEmpty(currentTagGuid))
            {
                currentTagGuid = GuidGenerator.GetGuid(tag.Name, tag.Value, umlObject.Identifier.Id, TaggedValueGuidPrefix._seperator);
            }

            var resultObjectBuilder = new ConversionObjectBuilder((Identifier)currentTagGuid, new MetaInfoBuilder(), Options);
            string baseClasses = "";
            bool isLinked = false;

            EaTable type;
            // Maps the owner's table to the table the tag row belongs in. The unsupported owner
            // kinds use yield break, which ends the whole iterator, so the object's remaining tags
            // are not processed either.
            switch (packageType)
            {
                case EaTable.Object:
                case EaTable.Element:
                    type = EaTable.ObjectProperties;
                    break;

                case EaTable.Attribute:
                    type = EaTable.AttributeTag;
                    break;

                case EaTable.Operation:
                    type = EaTable.OperationTag;
                    break;

                case EaTable.Connector:
                    type = EaTable.TaggedValue;
                    resultObjectBuilder.SetProperty(EaClassTableAttributes.Name, "Connector");
                    break;

                case EaTable.Package:
                    // Packages without FormalStereotypes info store tags as package properties.
                    // Otherwise the tag becomes a TaggedValue named uml:Model when the package has
                    // a generalization out-reference, and uml:Package when it has none.
                    if (umlObject.MetaInfo.GetInfoTag("FormalStereotypes") == null)
                    {
                        type = EaTable.PackageProperties;
                    }
                    else
                    {
                        type = EaTable.TaggedValue;
                        if (SourceRepository.GetOutReferences(umlObject.Identifier, StandardTags.GeneralizationClassifierTag).Any())
                        {
                            baseClasses = "uml:Model";
                        }
                        else
                        {
                            baseClasses = "uml:Package";
                        }

                        var parent = SourceRepository.GetOwner(umlObject.Identifier);
                        // This reference ties the tag to the package's owner and is yielded before
                        // the tag itself; isLinked then suppresses the default owner link at the
                        // end.
                        yield return new IntermediateReference(resultObjectBuilder.Identifier, parent, StandardTags.NestedRelation);
                        isLinked = true;
                    }

                    break;

                case EaTable.None:
                case EaTable.Diagram:
                case EaTable.DiagramObjects:
                case EaTable.DiagramLinks:
                case EaTable.Stereotype:
                case EaTable.Xref:
                    yield break;

                default:
                    type = EaTable.TaggedValue;
                    break;
            }

            resultObjectBuilder.SetMetaInfo(MetaInfoTags.EaType, type.ToInvariantString());

            var tagIdentifier = resultObjectBuilder.Identifier;
            var tagName = tag.SimpleName;

            switch (type)
            {
                case EaTable.ObjectProperties:
                case EaTable.AttributeTag:
                case EaTable.OperationTag:
                case EaTable.PackageProperties:
                    // This Type value is overwritten below with tagName, which stays the simple
                    // name unless NoTruncate selects the full name.
                    resultObjectBuilder.SetProperty(EaAttributeTableAttributes.Type, tag.SimpleName);
                    var noteS = "";
                    var valueT = tag.Value;
                    if (tag is IntermediateTagExt iTag)
                    {
                        noteS = iTag.Notes;

                        // A LongString note marks that the text lives in the value, so the two are
                        // swapped: the note gets the text and the value gets the marker.
                        if (noteS == MyUmlType.LongString)
                        {
                            noteS = valueT;
                            valueT = MyUmlType.LongString;
                        }

                        if (iTag.NoTruncate)
                        {
                            tagName = tag.Name;
                        }

                        tagIdentifier = string.IsNullOrEmpty(iTag.Guid) ? tagIdentifier : (Identifier)iTag.Guid;
                    }

                    // Long values move into the note. A 300-character value ends up as the note,
                    // with Low holding the LongString marker, replacing any note taken from the
                    // extended tag.
                    if (!string.IsNullOrEmpty(valueT) && valueT.Length > 255)
                    {
                        noteS = valueT;
                        valueT = MyUmlType.LongString;
                    }

                    resultObjectBuilder.SetProperty(EaClassTableAttributes.Note, noteS);
                    resultObjectBuilder.SetProperty(EaAttributeTableAttributes.Low, valueT);
                    resultObjectBuilder.SetProperty(EaAttributeTableAttributes.Type, tagName);

                    break;

                case EaTable.TaggedValue:
                    var noteString = "";
                    var valueString = tag.Value;
                    if (tag is IntermediateTagExt tagExter)
                    {
                        noteString = tagExter.Notes;
                        // The extended tag's BaseClass replaces any uml:Model or uml:Package value
                        // chosen above, even when it is empty.
                        baseClasses = tagExter.BaseClass;

                        if (noteString == MyUmlType.LongString)
                        {
                            noteString = valueString;
                            valueString = MyUmlType.LongString;
                        }

                        tagIdentifier = string.IsNullOrEmpty(tagExter.Guid) ? tagIdentifier : (Identifier)tagExter.Guid;
                        if (tagExter.NoTruncate)
                        {
                            tagName = tag.Name;
                        }
                    }

                    // The note combines value and notes. Value "1" with notes "x" gives "1: x";
                    // with no notes it is just the value.
                    var accumulateValues = valueString;

                    if (!string.IsNullOrEmpty(noteString))
                    {
                        accumulateValues = $"{accumulateValues}: {noteString}";
                    }

                    resultObjectBuilder.SetProperty(EaClassTableAttributes.Note, accumulateValues);

                    // Name is set only for a non-empty base class, so the "Connector" name set
                    // earlier survives otherwise.
                    if (!string.IsNullOrEmpty(baseClasses))
                    {
                        resultObjectBuilder.SetProperty(EaClassTableAttributes.Name, baseClasses);
                    }

                    resultObjectBuilder.SetProperty(EaConnectorTableAttributes.Counterpart, tagName);

                    break;
            }

            // The object takes tagIdentifier, which is the extended tag's own GUID when it has
            // one, else the builder's identifier.
            var myUMlTag = resultObjectBuilder.Object.WithIdentifier(tagIdentifier);
            yield return myUMlTag;
            // Unless the tag is already linked to the package's owner, it is nested under the UML
            // object that carries it.
            if (!isLinked)
            {
                yield return new IntermediateReference(myUMlTag.Identifier, umlObject.Identifier, StandardTags.NestedRelation);
            }
        }
    }
}
