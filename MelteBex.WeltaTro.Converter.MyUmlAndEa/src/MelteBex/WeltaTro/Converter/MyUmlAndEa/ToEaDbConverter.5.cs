/*
 * Converts source model objects into Enterprise Architect database rows. There is one converter
 * each for the t_diagramobjects, t_connector, t_object and t_attribute tables, and each is bound
 * to its table by the registration attribute. Each converter reads properties and tags from
 * cdata.Original and writes the matching EA columns into cdata.New, then returns true. The
 * connector converter also queues intermediate references and geometry into the returned set
 * through cdata.AddToReturn. The attribute converter delegates its StyleEx column to
 * BuildAttributeStyleEx, which patches or appends key/value flags in that string through
 * SetStyleFlag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grpc.Core;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        #region 第 Element Type Converters 第

        /// <summary>
        /// Builds a diagram object row: it assembles the object style string from prefixed tags,
        /// copies the four rectangle edges, and writes a computed sequence number.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_diagramobjects)]
        bool ConvertDiagramObject(ToEaDBConversionData cdata)
        {
            // Starts empty, so if no tag carries the prefix the ObjectStyle column is still
            // written as an empty string rather than left unset.
            string objectStyle = string.Empty;
            // Tags are visited in the order the object holds them, so that order decides the order
            // of entries in the resulting style string.
            foreach (var tag in cdata.Original.Object.Tags.Where(t => t.Name.StartsWith(MyUmlMetamodel.DiagramElement_.ObjectStyle_TagPrefix)))
            {
                // Tags with a null value contribute nothing, but a tag with an empty value still
                // produces an entry.
                if (tag.Value != null)
                {
                    // The prefix is cut off the tag name before formatting; for a tag named prefix
                    // + "BCol" with value "x", the key passed to the format is "BCol" and the
                    // value "x".
                    objectStyle += string.Format(EaDbMetamodel.DiagramObject_.ObjectStyle_Format, tag.Name.Substring(MyUmlMetamodel.DiagramElement_.ObjectStyle_TagPrefix.Length), tag.Value);
                }
            }
            cdata.New.SetProperty(EaDbMetamodel.DiagramObject_.ObjectStyle_Property, objectStyle);
            // The rectangle edges are read under the EA column names themselves, so the source
            // object is expected to carry them under those same keys.
            cdata.New.SetProperty(EaDbMetamodel.DiagramObject_.RectTop_Property, cdata.Original.GetProperty(EaDbMetamodel.DiagramObject_.RectTop_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.DiagramObject_.RectLeft_Property, cdata.Original.GetProperty(EaDbMetamodel.DiagramObject_.RectLeft_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.DiagramObject_.RectRight_Property, cdata.Original.GetProperty(EaDbMetamodel.DiagramObject_.RectRight_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.DiagramObject_.RectBottom_Property, cdata.Original.GetProperty(EaDbMetamodel.DiagramObject_.RectBottom_Property, string.Empty, null));
            // The sequence is formatted with the invariant culture, so the stored digits do not
            // depend on the machine's regional settings.
            cdata.New.SetProperty(EaDbMetamodel.DiagramObject_.Sequence_Property, StringExtensions.ToInvariantString(GetSequence(cdata.Original.Object)));

            return true;
        }

        /// <summary>
        /// Builds a connector row; the order matters because later steps read meta information that
        /// the earlier steps and Copy leave on cdata.New.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_connector)]
        bool ConvertRelationObject(ToEaDBConversionData cdata)
        {
            #region Create the converted object(s) here

            // A relation without a type property is treated as "Association" before being mapped
            // through ToEaValue.
            cdata.New.SetProperty(EaDbMetamodel.Connector_.Connector_Type_Property, cdata.Original.GetProperty(MyUmlMetamodel.Relation_.Relation_Type_Property, "Association", null).ToEaValue());
            // Meta info is written only when the conversion data asks for it; otherwise whatever
            // cdata.New already holds is what the ObjectType column receives further down.
            if (cdata.ProcessMetaInfo)
            {
                cdata.New.SetMetaInfo(EaDbMetamodel.Connector_.ObjectType_MetaInformation, cdata.ObjectType);
            }
            // Each non-empty visualization tag yields one reference from this connector to the
            // diagram named by the tag value, so a relation shown on three diagrams queues three
            // references; null or empty values are skipped.
            foreach (var visualization in cdata.Original.Object.GetTags("visualization"))
            {
                if (!string.IsNullOrEmpty(visualization.Value))
                {
                    cdata.AddToReturn(new IntermediateReference(cdata.Identifier, (Identifier)visualization.Value, MyUmlMetamodel.Relation_.Diagram_Reference));
                }
            }
            // Copy runs after the meta info step and before the two columns below that are read
            // back from meta info, and the two flags decide whether PDATA2 and PDATA4 are skipped.
            Copy(cdata, false, cdata.SkipPdata2, cdata.SkipPdata4);
            // ObjectType and Type are taken from cdata.New's meta information, so moving these
            // lines above the SetMetaInfo call or above Copy would read values not yet placed
            // there.
            cdata.New.SetProperty(EaDbMetamodel.Connector_.ObjectType_Property, cdata.New.GetMetaInfo(EaDbMetamodel.Connector_.ObjectType_MetaInformation));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.Type_Property, cdata.New.GetMetaInfo(EaDbMetamodel.Connector_.Type_MetaInformation));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.Name_Property, cdata.Original.GetProperty(MyUmlMetamodel.Relation_.Name_Property, string.Empty, null));
            // For EA Association types the Direction column is not set here and keeps whatever
            // value it already had.
            if (cdata.Type != AllEaTypes.Association)
            {
                cdata.New.SetProperty(EaDbMetamodel.Connector_.Direction_Property, cdata.Original.GetProperty(MyUmlMetamodel.Relation_.Direction_Property, string.Empty, null));
            }

            // Only the lower bound of the multiplicity feeds the source cardinality; with no lower
            // bound the connector's default cardinality is used.
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceCard_Property, cdata.Original.GetProperty(MyUmlMetamodel.Multiplicity_.LowerBound_Property, EaDbMetamodel.Connector_.DefaultCardinality, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceRole_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.SourceRole_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.DestRole_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.DestRole_Property, string.Empty, null));

            // The aggregate kind is written only when the UML type is Association.
            if (cdata.UmlType == AllUmlTypes.Association)
            {
                cdata.New.SetProperty(EaDbMetamodel.Connector_.SrcIsAggregate_Property, GetAggregateKind(cdata.Original.Object));
            }

            // The diagram reference uses EaDbMetamodel.DefaultDiagramIdentifier as its third
            // argument, unlike most reads here, which pass null.
            cdata.New.SetProperty(EaDbMetamodel.Connector_.Diagram_Property, cdata.Original.GetProperty(MyUmlMetamodel.DiagramElement_.Diagram_Property, string.Empty, EaDbMetamodel.DefaultDiagramIdentifier));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.Color_Property, cdata.Original.GetTag(MyUmlMetamodel.DiagramElement_.LineColor_Tag, null, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.LineMode_Property, cdata.Original.GetTag(MyUmlMetamodel.DiagramElement_.LineMode_Tag, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceStyle_Property, cdata.Original.GetTag(MyUmlMetamodel.DiagramElement_.SourceRoleNavigationStyle_Tag, "0", null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.TargetStyle_Property, cdata.Original.GetTag(MyUmlMetamodel.DiagramElement_.TargetRoleNavigationStyle_Tag, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SubType_Property, cdata.Original.GetTag(MyUmlMetamodel.Relation_.SubType_Tag, "Association", null));
            // Both ordering values are normalized through ToEaStyle, with DefaultOrdering supplied
            // as the third argument.
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceOrdering_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.SourceOrdering_Property, string.Empty, EaDbMetamodel.Connector_.DefaultOrdering).ToEaStyle());
            cdata.New.SetProperty(EaDbMetamodel.Connector_.TargetOrdering_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.TargetOrdering_Property, string.Empty, EaDbMetamodel.Connector_.DefaultOrdering).ToEaStyle());
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceConstraint_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.SourceConstraint_Property, EaDbMetamodel.Connector_.DefaultRoleValue, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceRoleType_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.SourceRoleType_Property, "Association", null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.DestConstraint_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.DestConstraint_Property, EaDbMetamodel.Connector_.DefaultRoleValue, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceContainment_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.SourceContainment_Property, EaDbMetamodel.Connector_.DefaultRoleValue, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.DestContainment_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.DestContainment_Property, EaDbMetamodel.Connector_.DefaultRoleValue, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.DestRoleType_Property, cdata.Original.GetTag(MyUmlMetamodel.Relation_.TargetRoleType_Tag, "Association", null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.EndGuid_Property, cdata.Original.GetTag(MyUmlMetamodel.Relation_.EndGuid_Tag, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceStereotype_Property, cdata.Original.GetProperty(MyUmlMetamodel.Association_.SourceRoleStereotype_Property, "Association", null).ToEaValue());
            cdata.New.SetProperty(EaDbMetamodel.Connector_.DestStereotype_Property, cdata.Original.GetTag(MyUmlMetamodel.Association_.TargetRoleStereotype_Tag, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.StyleEx_Property, cdata.Original.GetTag(MyUmlMetamodel.Relation_.StyleEx_Tag, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.RouteStyle_Property, cdata.Original.GetTag(MyUmlMetamodel.DiagramElement_.LineStyle_Tag, null, null));
            // PDATA1 and PDATA3 always come from tags here, while PDATA2 and PDATA4 depend on the
            // skip flags passed to Copy above.
            cdata.New.SetProperty(EaDbMetamodel.Connector_.PDATA1_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.PDATA1_Property, null, null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.PDATA3_Property, cdata.Original.GetTag(EaDbMetamodel.Connector_.PDATA3_Property, null, null));

            // The relation class tag is optional; an empty string signals that no classifier
            // reference is needed.
            string relationClass = cdata.Original.GetTag(MyUmlMetamodel.Relation_.SourceRelationClass_Tag, "", null);
            if (!string.IsNullOrEmpty(relationClass))
            {
                // The association classifier is recorded as a reference rather than a column, so
                // it can be resolved against the identifier given in the tag.
                cdata.AddToReturn(new IntermediateReference(cdata.Identifier, (Identifier)relationClass, EaDbMetamodel.Connector_.SourceAssocClassifier_Reference));
            }
            cdata.New.SetProperty(EaDbMetamodel.Connector_.SourceIsNavigable_Property, cdata.Original.GetTag(MyUmlMetamodel.Relation_.SourceNavigable_Tag, "", null));
            cdata.New.SetProperty(EaDbMetamodel.Connector_.DestIsNavigable_Property, cdata.Original.GetTag(MyUmlMetamodel.Relation_.TargetNavigable_Tag, "", null));
            // Geometry derived from the original object is queued alongside the references
            // gathered above.
            cdata.AddToReturn(GetGeometry(cdata.Original.Object));
            // Runs last, after every column and reference of this connector has been set.
            ApplyRunState(cdata);
            #endregion

            return true;
        }

        /// <summary>
        /// Builds a t_object row from the element's name, documentation, flags and tags;
        /// Realization and InterfaceRealization elements get extra columns and a fixed object type.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_object)]
        bool ConvertObject(ToEaDBConversionData cdata)
        {
            cdata.New.SetProperty(EaDbMetamodel.Object_.Name_Property, cdata.Original.GetProperty(EaDbMetamodel.Object_.Name_Property, string.Empty, null));
            // The element documentation becomes the Note column; for realizations it is also
            // written to PDATA1 in the branch below.
            cdata.New.SetProperty(EaDbMetamodel.Object_.Note_Property, cdata.Original.GetProperty(MyUmlMetamodel.Element_.Documentation_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Object_.Alias_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Alias_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Object_.Stereotype_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Stereotype_Property, string.Empty, null));
            // Abstract and IsLeaf pass both DefaultFlag and FallbackFlag, while IsRoot and
            // IsActive, read from tags, pass only DefaultFlag.
            cdata.New.SetProperty(EaDbMetamodel.Object_.Abstract_Property, cdata.Original.GetProperty(EaDbMetamodel.Object_.Abstract_Property, EaDbMetamodel.Object_.DefaultFlag, EaDbMetamodel.Object_.FallbackFlag));
            cdata.New.SetProperty(EaDbMetamodel.Object_.IsLeaf_Property, cdata.Original.GetProperty(EaDbMetamodel.Object_.IsLeaf_Property, EaDbMetamodel.Object_.DefaultFlag, EaDbMetamodel.Object_.FallbackFlag));
            cdata.New.SetProperty(EaDbMetamodel.Object_.IsRoot_Property, cdata.Original.GetTag(MyUmlMetamodel.Element_.IsRoot_Tag, EaDbMetamodel.Object_.DefaultFlag, null));
            cdata.New.SetProperty(EaDbMetamodel.Object_.Author_Property, cdata.Original.GetTag(MyUmlMetamodel.ObjectWithTags_.Author_Tag, "", null));
            cdata.New.SetProperty(EaDbMetamodel.Object_.IsActive_Property, cdata.Original.GetTag(MyUmlMetamodel.Element_.IsActive_Tag, EaDbMetamodel.Object_.DefaultFlag, null).ToEaValue());
            cdata.New.SetProperty(EaDbMetamodel.Object_.Version_Property, cdata.Original.GetTag(MyUmlMetamodel.ObjectWithTags_.VersionNumber_Tag, "", null));
            // Only these two UML types enter the branch; every other element skips it and keeps
            // the object type it already has.
            if (cdata.UmlType == AllUmlTypes.Realization || cdata.UmlType == AllUmlTypes.InterfaceRealization)
            {
                cdata.New.SetProperty(EaDbMetamodel.Object_.Name_Property, cdata.Original.GetProperty(EaDbMetamodel.Object_.Name_Property, string.Empty, null));
                cdata.New.SetProperty(EaDbMetamodel.Object_.PDATA1_Property, cdata.Original.GetProperty(MyUmlMetamodel.Element_.Documentation_Property, string.Empty, null));
                cdata.New.SetProperty(EaDbMetamodel.Object_.Stereotype_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Stereotype_Property, string.Empty, null));
                // For realizations the aggregate kind of the source object is stored in the
                // Cardinality column.
                cdata.New.SetProperty(EaDbMetamodel.Object_.Cardinality_Property, GetAggregateKind(cdata.Original.Object));
                cdata.New.SetProperty(EaDbMetamodel.Object_.Classifier_Property, cdata.Original.GetTag(MyUmlMetamodel.Element_.Classifier_Tag, "", null));
                cdata.New.SetProperty(EaDbMetamodel.Object_.IsSpec_Property, cdata.Original.GetProperty(EaDbMetamodel.Object_.IsSpec_Property, null, EaDbMetamodel.Object_.FallbackFlag));
                // The object type is overwritten with the realization value regardless of anything
                // Copy or earlier steps set.
                cdata.New.SetProperty(EaDbMetamodel.Object_.ObjectType_Property, EaDbMetamodel.Object_.RealizationObjectType);
            }
            // These columns follow the branch and are written for every UML type, realizations
            // included.
            cdata.New.SetProperty(EaDbMetamodel.Object_.Status_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Status_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Object_.Phase_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Phase_Property, null, null));
            cdata.New.SetProperty(EaDbMetamodel.Object_.Complexity_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Complexity_Property, null, null));
            cdata.New.SetProperty(EaDbMetamodel.Object_.Scope_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Scope_Property, string.Empty, null));
            // Concurrency and Persistence pass DefaultStyle as the third argument and are
            // normalized through ToEaStyle, like the connector orderings.
            cdata.New.SetProperty(EaDbMetamodel.Object_.Concurrency_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Concurrency_Property, string.Empty, EaDbMetamodel.Object_.DefaultStyle).ToEaStyle());
            cdata.New.SetProperty(EaDbMetamodel.Object_.Persistence_Property, cdata.Original.GetTag(EaDbMetamodel.Object_.Persistence_Property, string.Empty, EaDbMetamodel.Object_.DefaultStyle).ToEaStyle());

            return true;
        }

        /// <summary>
        /// Builds a t_attribute row, mixing direct property and tag reads with helper results for
        /// bounds, type, classifier, containment and StyleEx.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_attribute)]
        bool ConvertAttribute(ToEaDBConversionData cdata)
        {
            // Guid and Container come from tags that carry the EA column names.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Guid_Property, cdata.Original.GetTag(EaDbMetamodel.Attribute_.Guid_Property, null, null));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Container_Property, cdata.Original.GetTag(EaDbMetamodel.Attribute_.Container_Property, null, null));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Name_Property, cdata.Original.GetProperty(EaDbMetamodel.Attribute_.Name_Property, string.Empty, null));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Notes_Property, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.Documentation_Property, string.Empty, null));
            // Visibility maps to Scope, with DefaultScope passed when the attribute has none.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Scope_Property, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.Visibility_Property, EaDbMetamodel.Attribute_.DefaultScope, null));
            // Containment reuses the same aggregate-kind helper that connectors and realizations
            // use.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Containment_Property, GetAggregateKind(cdata.Original.Object));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Stereotype_Property, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.Stereotype_Property, string.Empty, EaDbMetamodel.Attribute_.DefaultStereotype));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.IsStatic_Property, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.IsStatic_Property, EaDbMetamodel.Attribute_.DefaultFlag, null).ToEaValue());
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.IsOrdered_Property, cdata.Original.GetProperty(EaDbMetamodel.Attribute_.IsOrdered_Property, EaDbMetamodel.Attribute_.DefaultFlag, null).ToEaValue());
            // Lower and upper bounds are computed from the original object by helpers, not read as
            // plain properties.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.LowerBound_Property, GetLowerBound(cdata.Original.Object));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.UpperBound_Property, GetUpperBound(cdata.Original.Object));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Type_Property, GetAttributeType(cdata));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.AllowDuplicates_Property, cdata.Original.GetTag(EaDbMetamodel.Attribute_.AllowDuplicates_Property, EaDbMetamodel.Attribute_.DefaultFlag, null));
            // The classifier lookup is handed cdata.OutReferences together with the original
            // object, an empty string and true.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Classifier_Property, GetClassifier(cdata.Original.Object, cdata.OutReferences, "", true));
            // The default value is read without a fallback, then normalized by ToEaDefault.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Default_Property, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.DefaultValue_Property, null, null).ToEaDefault());
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Const_Property, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.IsReadOnly_Property, EaDbMetamodel.Attribute_.DefaultFlag, null).ToEaValue());
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Derived_Property, cdata.Original.GetTag(MyUmlMetamodel.Attribute_.IsDerived_Tag, EaDbMetamodel.Attribute_.DefaultFlag, null).ToEaValue());
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Length_Property, cdata.Original.GetTag(MyUmlMetamodel.Attribute_.Length_Tag, "", null));
            // StyleEx is assembled by BuildAttributeStyleEx from the existing tag plus the literal
            // and volatile flags.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.StyleEx_Property, BuildAttributeStyleEx(cdata));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Style_Property, cdata.Original.GetTag(EaDbMetamodel.Attribute_.Style_Property, EaDbMetamodel.Attribute_.DefaultFlag, null));
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.IsCollection_Property, cdata.Original.GetProperty(EaDbMetamodel.Attribute_.IsCollection_Property, EaDbMetamodel.Attribute_.DefaultFlag, null).ToEaValue());
            // Position is mapped twice: first to an EA value, then to an EA position, with
            // DefaultPosition passed as the second argument.
            cdata.New.SetProperty(EaDbMetamodel.Attribute_.Pos_Property, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.Position_Property, EaDbMetamodel.Attribute_.DefaultPosition, null).ToEaValue().ToEaPosition());

            return true;
        }
        #endregion

        #region 第 Helper Methods 第

        /// <summary>
        /// Starts from the attribute's StyleEx tag and sets the literal flag, then the volatile
        /// flag; if neither key is present and both flags are false, the tag text comes back
        /// unchanged.
        /// </summary>
        string BuildAttributeStyleEx(ToEaDBConversionData cdata)
        {
            string styleEx = cdata.Original.GetTag(MyUmlMetamodel.Attribute_.StyleEx_Tag, string.Empty, null);
            // The literal flag is true only when the UML type is EnumerationLiteral.
            styleEx = SetStyleFlag(styleEx, EaDbMetamodel.Attribute_.IsLiteral_StyleKey, cdata.UmlType == AllUmlTypes.EnumerationLiteral);
            // Volatile is true only when the normalized Volatile property equals VolatileValue; a
            // missing property yields false.
            styleEx = SetStyleFlag(styleEx, EaDbMetamodel.Attribute_.Volatile_StyleKey, cdata.Original.GetProperty(MyUmlMetamodel.Attribute_.Volatile_Property, null, null).ToNormalizedValue() == EaDbMetamodel.Attribute_.VolatileValue);
            return styleEx;
        }

        /// <summary>
        /// Sets one flag in a separator-delimited StyleEx string. If the key already occurs, the
        /// single character that follows its first occurrence is replaced. If it does not occur,
        /// the key is appended with the value and a separator, but only for a true flag.
        /// </summary>
        string SetStyleFlag(string styleEx, string key, bool flag)
        {
            string flagValue = flag ? EaDbMetamodel.StyleEx_TrueValue : EaDbMetamodel.StyleEx_FalseValue;
            // IndexOf gives -1 for a missing key, which makes valueIndex key.Length - 1; for
            // "A=1;K=0;" and key "K=" it gives 4, so valueIndex is 6.
            int valueIndex = styleEx.IndexOf(key) + key.Length;
            // This holds exactly when the key was found, since only an index of 0 or more lifts
            // valueIndex to key.Length or beyond.
            if (valueIndex >= key.Length)
            {
                // Exactly one character after the key is replaced, so the existing value is taken
                // to be a single character, such as the "0" at index 6 in the example.
                return styleEx.Remove(valueIndex, 1).Insert(valueIndex, flagValue);
            }
            // A missing key with a false flag is left out, so absent keys stand for false.
            if (!flag)
            {
                return styleEx;
            }
            // The separator is placed after the new entry, so a string that already ends with a
            // separator stays well formed.
            return styleEx + key + flagValue + EaDbMetamodel.StyleEx_Separator;
        }
        #endregion
    }
}
