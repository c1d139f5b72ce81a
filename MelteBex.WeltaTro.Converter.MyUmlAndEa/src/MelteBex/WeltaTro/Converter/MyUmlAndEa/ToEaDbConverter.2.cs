/*
 * Turns parts of a UML source model into EA database rows. Each method reads the model through
 * SourceRepository, mostly by tags, owner links and outgoing references. Results go onto the
 * conversion context through AddToReturn and ConvertedReferences. CreateTxRefRow and
 * CreateTagsRelationships emit rows. The other helpers work out a stereotype and status, a target
 * table, value-specification text or multiplicity text. They prefer an explicit tag and fall back
 * to a referenced object when the tag is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Element.Archimate;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.TransactionCaching;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Walks the objects owned by the context element and keeps only those with the UTTXREF
        /// stereotype. For each match it fills a TxrefRow from its TXEntry tags, copies those
        /// fields onto a new conversion object and returns that object through the context. Always
        /// returns true, including when no owned object matches.
        /// </summary>
        private bool CreateTxRefRow(ToEaDBConversionData context)
        {
            MetaInfoBuilder metaInfoBuilder = null;
            ConversionObjectBuilder elementBuilder = null;

            var owned = SourceRepository.GetOwned(context.Identifier);
            foreach (var identifier in owned)
            {
                IIntermediateObject ownedObject = SourceRepository.GetObject(identifier);
                if (!ownedObject.HasStereotype(SourceRepository, "UTTXREF"))
                    continue;

                TxrefRow txRef = new TxrefRow();
                // A new MetaInfoBuilder is created per row so that info tags set for one row are
                // not shared with the next.
                metaInfoBuilder = new MetaInfoBuilder();
                metaInfoBuilder.AddOrUpdateInfoTag(Constants.Tag_MyUmlExportTag, EaTable.TxRef.ToInvariantString());
                metaInfoBuilder.AddOrUpdateInfoTag("UNREADABLE_INFO_TAG", "UNREADABLE_INFO_VALUE");
                elementBuilder = new ConversionObjectBuilder(identifier, metaInfoBuilder, Options);
                // Records a Notes reference linking the owned object and the context element,
                // alongside the emitted row.
                context.ConvertedReferences.Add(new IntermediateReference(identifier, context.Identifier,
                    MyUmlReference.Notes.ToString()));
                elementBuilder.SetProperty(Constants.Tag_OriginalMyUmlCreationTime,
                    context.GetPropertyFrom(ownedObject, "CreatedDate", null, null));
                // The stored original id is the context element's id, not the owned object's id.
                elementBuilder.SetProperty(Constants.Tag_OriginalMyUmlId, context.Identifier.Id);
                // GetTagValue matches by name suffix, so any tag whose name ends with the prefix
                // plus TXEntry.Name counts. With the "" default, a missing or empty tag yields "".
                txRef.Name = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Name", "");
                txRef.Visibility = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Visibility", "");
                txRef.Namespace = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Namespace", "");
                txRef.Requirement = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Requirement", "");
                txRef.Constraint = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Constraint", "");
                txRef.Behavior = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Behavior", "");
                txRef.Partition = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Partition", "");
                txRef.Description = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Description", "");
                txRef.Supplier = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Supplier", "");
                txRef.Link = GetTagValue(ownedObject, Constants.PRF_UMParams + "TXEntry.Link", "");

                elementBuilder.SetProperty(MyUmlProperty.Name, txRef.Name ?? string.Empty);
                elementBuilder.SetProperty(MyUmlProperty.Visibility, txRef.Visibility ?? string.Empty);
                elementBuilder.SetProperty(MyUmlProperty.Namespace, txRef.Namespace ?? string.Empty);
                elementBuilder.SetProperty("Requirement", txRef.Requirement ?? string.Empty);
                elementBuilder.SetProperty("Constraint", txRef.Constraint ?? string.Empty);
                elementBuilder.SetProperty("Behavior", txRef.Behavior ?? string.Empty);
                elementBuilder.SetProperty("Partition", txRef.Partition ?? string.Empty);
                elementBuilder.SetProperty("Description", txRef.Description ?? string.Empty);
                elementBuilder.SetProperty("Supplier", txRef.Supplier ?? string.Empty);
                elementBuilder.SetProperty(MyUmlMetamodel.Uml2Element.Link.ToStringLower(), txRef.Link ?? string.Empty);

                context.AddToReturn(elementBuilder.Object);
            }
            return true;
        }

        /// <summary>
        /// Splits the EAUML stereotype tag on '-' into a stereotype and a status. Example:
        /// "abc-draft" gives "abc" with status "draft". "a-b-c" gives "a" with status "b", and the
        /// rest is dropped. A null object or an empty tag gives "" with a null status.
        /// </summary>
        private string GetStereotypeAndStatus(IIntermediateObject mineUmlObject, out string parsedStatus)
        {
            string fullStereotype;
            parsedStatus = null;

            if (mineUmlObject == null)
                return string.Empty;

            fullStereotype = mineUmlObject.GetTagValue(Constants.PRF_EAUML + "stereotype", string.Empty);
            // RemoveEmptyEntries drops empty pieces, so "-draft" yields one piece and returns
            // "draft" as the stereotype with no status.
            var stereo = fullStereotype.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

            if (stereo.Length > 1)
            {
                parsedStatus = stereo[1];
                return stereo[0];
            }

            parsedStatus = null;
            if (stereo.Length == 1)
                return stereo[0];

            return string.Empty;
        }

        /// <summary>
        /// Chooses the EA table from the owner's UML type, not from the identifier's own type. If
        /// the owner object cannot be resolved, the result is EaTable.None.
        /// </summary>
        private EaTable GetObjectType(Identifier identifier)
        {
            AllUmlTypes UmlType;
            IIntermediateObject mineUmlObject;
            Identifier owner = SourceRepository.GetOwner(identifier);
            mineUmlObject = SourceRepository.GetObject(owner);
            if (mineUmlObject != null)
            {
                UmlType = mineUmlObject.GetUmlType();
                switch (UmlType)
                {
                    case AllUmlTypes.UMLInstanceSpecification:
                        return EaTable.Object;

                    case AllUmlTypes.InformationObjectAssociation:
                        {
                            // If the association-class property is absent, the default
                            // "UntypedAssociation" applies, which leads to Attribute. Only
                            // "RealizedAssociation" maps to Object.
                            if (mineUmlObject.GetPropertyValue("associationClassType", "UntypedAssociation", string.Empty) == "RealizedAssociation")
                                return (EaTable.Object);
                            else
                                return (EaTable.Attribute);

                        }

                    case AllUmlTypes.ArchimateRelationship:
                        return EaTable.TaggedValue;

                    default:
                        {
                            // Any other owner type becomes a Requirement only when it has at least
                            // one outgoing isReferencedByTLink reference; otherwise it is an
                            // Attribute.
                            bool hasTLinks = SourceRepository.GetOutReferences(mineUmlObject.Identifier, MyUmlReference.isReferencedByTLink.ToString()).Any();
                            if (hasTLinks)
                                return EaTable.Requirement;
                            else
                                return EaTable.Attribute;
                        }
                }
            }

            return EaTable.None;
        }

        /// <summary>
        /// Instance specifications carry their value as an owned value specification. Every other
        /// type reads the one referenced through the Value reference.
        /// </summary>
        private string GetElementValues(ToEaDBConversionData context)
        {
            if (context.UmlType == AllUmlTypes.UMLInstanceSpecification)
                return context.Identifier.GetOwnedValueSpecificationValue(SourceRepository);

            return context.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.Value);
        }

        /// <summary>
        /// An EAUML Default tag wins even when it is an empty string, because only a missing tag
        /// (null) falls back to the Lower value specification.
        /// </summary>
        private string GetMultiValue(IIntermediateObject mineUmlObject)
        {
            string ValueTag = mineUmlObject.GetTagValue(Constants.PRF_EAUML + "Default", null);
            if (ValueTag != null)
                return (ValueTag);

            return mineUmlObject.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.Lower);
        }

        /// <summary>
        /// Same rule as GetMultiValue, using the MaxValue tag and the Upper value specification.
        /// </summary>
        private string GetMaxValue(IIntermediateObject mineUmlObject)
        {
            string ValueTag = mineUmlObject.GetTagValue(Constants.PRF_EAUML + "MaxValue", null);
            if (ValueTag != null)
                return (ValueTag);

            return mineUmlObject.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.Upper);
        }

        /// <summary>
        /// Builds multiplicity text from the lower and upper values. Example: "0" and "*" give
        /// "0..*", while "1" and "1" collapse to "1". If only one side is null, C# concatenation
        /// treats it as empty, so "0" and null give "0..".
        /// </summary>
        private string GetMinMaxValue(IIntermediateObject mineUmlObject)
        {
            string MaxValue = GetMaxValue(mineUmlObject);
            string MinValue = GetMultiValue(mineUmlObject);
            if (MaxValue == MinValue)
                return (MaxValue);

            return (MinValue + ".." + MaxValue);
        }

        /// <summary>
        /// Collects the ids of the non-null targets of outgoing references of the given kind. It
        /// sorts them ordinally so the output does not depend on repository order, then joins them
        /// into one tagged value named tagName. Nothing is emitted when there are no targets.
        /// Always returns true.
        /// </summary>
        private bool CreateTagsRelationships(ToEaDBConversionData context, string referenceType, string tagName)
        {
            var targetNames = SourceRepository.GetOutReferences(context.Identifier, referenceType)
                .Select(a => a.Target)
                .Where(id => id != null)
                .Select(id => id.Id)
                .OrderBy(name => name, StringComparer.Ordinal)
                .ToList();
            string joinedNames = string.Join("UNREADABLE_SEPARATOR", targetNames);
            if (!string.IsNullOrEmpty(joinedNames))
                context.AddToReturn(CreateTaggedValue(context.New, EaTable.Attribute, tagName, joinedNames, "UNREADABLE_TAG_NOTE"));
            return true;
        }

        /// <summary>
        /// Only the first reference with a non-null target is used. If that target resolves, its
        /// property is returned, except when keepMarkedTagValue is set, the object's tag holds the
        /// marker and the target is an enumeration or primitive type; then the tag value is kept.
        /// With no usable reference or an unresolved target, the object's own tag is returned.
        /// </summary>
        private string GetReferencedTagValue(IIntermediateObject mineUmlObject, IEnumerable<IntermediateReference> references, string defaultValue, bool keepMarkedTagValue = false)
        {
            var reference = references.FirstOrDefault(r => r.Target != null);
            if (reference != null)
            {
                IIntermediateObject target = SourceRepository.GetObject(reference.Target);
                if (target != null)
                {
                    AllUmlTypes umlType = target.GetUmlType();
                    string tagValue = mineUmlObject.GetTagValue("UNREADABLE_TAG_KEY", defaultValue);
                    if (keepMarkedTagValue && tagValue == "UNREADABLE_MARKER"
                        && (umlType == AllUmlTypes.UMLEnumeration || umlType == AllUmlTypes.UMLPrimitiveType))
                        return tagValue;
                    return target.GetPropertyValue("UNREADABLE_PROPERTY", "UNREADABLE_PROPERTY_SCOPE", defaultValue);
                }
            }
            return mineUmlObject.GetTagValue("UNREADABLE_TAG_KEY", defaultValue);
        }

        /// <summary>
        /// Returns the first tag, in Tags order, whose name ends with tagName under an ordinal,
        /// case-sensitive comparison; later matches are ignored. An empty or null value becomes
        /// defaultValue only when defaultValue is non-null. When no tag matches, defaultValue is
        /// returned.
        /// </summary>
        private string GetTagValue(IIntermediateObject mineUmlObject, string tagName, string defaultValue)
        {
            foreach (var tag in mineUmlObject.Tags)
            {
                string name = tag.Name;
                string value = tag.Value;
                if (!name.EndsWith(tagName, StringComparison.Ordinal))
                    continue;
                if (string.IsNullOrEmpty(value) && defaultValue != null)
                    value = defaultValue;
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Follows the first outgoing reference of kind baseReference and returns its target
        /// object. Returns null when no such reference exists.
        /// </summary>
        IIntermediateObject GetBaseReferenceChild(IIntermediateObject reference, string baseReference)
        {
            var outReference = SourceRepository.GetOutReferences(reference?.Identifier, baseReference).FirstOrDefault();
            if (outReference != null)
                return SourceRepository.GetObject(outReference.Target);
            return null;
        }
    }

}
