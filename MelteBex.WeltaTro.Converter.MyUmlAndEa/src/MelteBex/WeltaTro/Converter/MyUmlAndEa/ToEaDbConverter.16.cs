/*
 * Builds the Enterprise Architect tagged-value record for a converted element, together with two
 * references that link it back to that element. Every input that shapes the record is also fed
 * into its identifier, and that single identifier is shared by the record and both references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Notifications;
using EaProperty = MelteBex.DataModels.EaDb.Property;
#pragma warning disable 612
#pragma warning disable 618

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// This is a lazy iterator, so none of its steps run until the caller enumerates the
        /// result. It yields three items in a fixed order: the tagged-value object, an xref
        /// reference, and a tagged-value-property reference.
        /// </summary>
        private IEnumerable<IIntermediateElement> BuildEaTaggedValue(IIntermediateObject mumElement, EaTable hostType,
            string tagName, string taggedValue, string notes, string propertyId, string hostKind, string scope)
        {
            // When hostKind is null or empty, it is derived from hostType. This happens before the
            // identifier is built, so the derived value is part of the identifier and is also
            // written to ElementID.
            if (string.IsNullOrEmpty(hostKind))
            {
                hostKind = IntermediateObjectEaExtensions.GetXrefType(hostType);
            }

            // generate a similar guid as during generation of EaProperty
            var gidBuilder = new string[]
            {
                nameof(EaTaggedValue),
                tagName,
                taggedValue,
                notes,
                mumElement.Identifier.Id,
                propertyId,
                hostType.ToInvariantString(),
                hostKind
            };
            // The same eaObjectGuid is reused as the object's identifier and as the source of both
            // yielded references.
            var eaObjectGuid = GuidGenerator.GetGuid(gidBuilder);

            var mch = new MetaInfoBuilder();
            // These meta tags mark the object as a t_taggedvalue row carrying the tagged-values
            // classification.
            mch.AddOrUpdateInfoTag(PostConversionUtility.ObjectTypeProperty, EaTable.t_taggedvalue.ToInvariantString());
            mch.AddOrUpdateInfoTag(PostConversionUtility.ClassificationField, PostConversionUtility.TaggedValuesClassificationValue);

            // The "mm" tag is copied only when the source element has one; otherwise the new
            // object gets no such tag.
            var mmh = mumElement.MetaInfo.GetInfoTag(PostConversionUtility.MmField);
            if (mmh != null)
            {
                // if the "mm" meta field was given: copy the property to the new conversion results, too.
                mch.AddOrUpdateInfoTag(PostConversionUtility.MmField, mmh);
            }

            var mcbTaggedValue =
                new ConversionObjectBuilder((Identifier)eaObjectGuid, mch, Options);

            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.Tag, tagName);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.Modified, string.Empty);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.ElementID, hostKind);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.TaggedValue, taggedValue);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.Notes, notes);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.FeatureUUID, mumElement.Identifier.Id);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.StereotypeGUID, string.Empty);
            // StyleEX starts as MID. Any non-null scope, including an empty string, then goes
            // through the three-argument overload under the Scope key.
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.StyleEX, MID);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.Type, TableElementTypeName);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.StereotypeUUID, string.Empty);
            mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.PropertyID, propertyId);

            if (scope != null)
            {
                mcbTaggedValue.SetProperty(EaTaggedValue.TIDFields.StyleEX, EaTaggedValue.TIDFields.Scope, scope);
            }

            yield return mcbTaggedValue.Object;

            // Both references point from the new tagged value to mumElement's identifier and
            // differ only in their reference name.
            yield return
                new IntermediateReference((Identifier)eaObjectGuid, mumElement.Identifier, PostConversionUtility.XrefName);

            yield return
                new IntermediateReference((Identifier)eaObjectGuid, mumElement.Identifier, PostConversionUtility.TaggedValuePropertyXref);
        }
    }
}
