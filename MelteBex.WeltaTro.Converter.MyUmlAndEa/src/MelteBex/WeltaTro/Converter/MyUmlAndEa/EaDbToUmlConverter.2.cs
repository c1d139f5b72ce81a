/*
 * Turns one EA link record into UML reference data for the element being converted. The link type,
 * stereotype and links text are read from the link object, and a switch on the link type picks
 * what to do with the links text. Some branches read it as one identifier and others expand it
 * into several. Each target is recorded in conversionData.ConvertedReferences, passed to
 * ValidateReferenceExists and ValidatePinDirection, or both, depending on the branch.
 * Template-binding link types have no case of their own and fall to the default branch, which
 * fills three key/value lists on conversionData.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Handles a single link object for the element named by conversionData.Identifier; all
        /// results go into conversionData, and nothing is returned.
        /// </summary>
        private void ConvertReferenceProperties(ToUmlConversionData conversionData, IIntermediateObject linkObject)
        {
            // All three values are looked up by column name and by the reference-id tagged value,
            // with string.Empty as the third argument. The branches below test with
            // string.IsNullOrEmpty, so both null and empty mean "no value".
            string relationType = linkObject.GetPropertyValueEx(EaConstants.ColumnName.LinkT, EaConstants.TaggedValueName.ReferenceId, string.Empty);
            string subType = linkObject.GetPropertyValueEx(EaConstants.ColumnName.Stereotype, EaConstants.TaggedValueName.ReferenceId, string.Empty);
            string links = linkObject.GetPropertyValueEx(EaConstants.ColumnName.links, EaConstants.TaggedValueName.ReferenceId, string.Empty);
            // Cases compare against nameof(LinkType.X), which is the member's name text, so
            // relationType must equal that text exactly, such as "Aggregation". An empty or
            // unknown value goes to default.
            switch (relationType)
            {
                case nameof(LinkType.Aggregation):
                    // Multi-target branch: XRefDescription2Guids expands the links text into
                    // identifiers, and those with an empty EaId are dropped. If it yields three
                    // identifiers and one has an empty EaId, ValidateReferenceExists runs twice.
                    foreach (var pClient in XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty()))
                    {
                        ValidateReferenceExists(conversionData, pClient, EaConstants.LinkConnectorName.AggregationEnds);
                    }

                    break;
                case nameof(LinkType.GeneralizationSet):
                    // Same expand-and-filter pattern as Aggregation, but each identifier is
                    // checked under the CheckingSet connector name.
                    var guids = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str in guids)
                    {
                        ValidateReferenceExists(conversionData, str, EaConstants.LinkConnectorName.CheckingSet);
                    }

                    break;
                case nameof(LinkType.Anchor):
                    // Single-target branches treat an empty links value as "no target" and do
                    // nothing, so no Identifier is built from an empty string.
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    // The whole links text is cast to one Identifier here, with no expansion like
                    // the multi-target branches.
                    var client = (Identifier)links;
                    ValidateReferenceExists(conversionData, client, EaConstants.LinkConnectorName.AnchorConstrainedElements);
                    // Anchor only checks the target and does not add it to ConvertedReferences
                    // itself.
                    ValidatePinDirection(conversionData.Identifier, client, relationType, RefMetaTypes.PtrFrom);
                    break;
                case nameof(LinkType.Equivalence):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    var client1 = (Identifier)links;
                    // Equivalence records the reference before it checks that the reference
                    // exists.
                    conversionData.ConvertedReferences.AddReference(conversionData.Identifier, client1, EaConstants.LinkConnectorName.Subjects);
                    // Uses the same Subjects connector name as the reference added above.
                    ValidateReferenceExists(conversionData, client1, EaConstants.LinkConnectorName.Subjects);
                    ValidatePinDirection(conversionData.Identifier, client1, relationType, RefMetaTypes.PtrFrom);
                    break;
                case nameof(LinkType.Dependency):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    var client2 = (Identifier)links;
                    // Dependency, like Anchor, checks the target under RefersTo and adds no
                    // reference here.
                    ValidateReferenceExists(conversionData, client2, EaConstants.LinkConnectorName.RefersTo);
                    ValidatePinDirection(conversionData.Identifier, client2, relationType, RefMetaTypes.PtrFrom);
                    break;
                case nameof(LinkType.Assembly):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    var client3 = (Identifier)links;
                    // Assembly adds the reference but makes no ValidateReferenceExists call,
                    // unlike Equivalence.
                    conversionData.ConvertedReferences.AddReference(conversionData.Identifier, client3, EaConstants.LinkConnectorName.AssemblySource);
                    ValidatePinDirection(conversionData.Identifier, client3, relationType, RefMetaTypes.PtrFrom);
                    break;
                case nameof(LinkType.Generalization):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    var client4 = (Identifier)links;
                    ValidateReferenceExists(conversionData, client4, EaConstants.LinkConnectorName.ParentElements);
                    ValidatePinDirection(conversionData.Identifier, client4, relationType, RefMetaTypes.PtrFrom);
                    break;
                case nameof(LinkType.Topic):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    // Topic adds the reference and calls neither check.
                    conversionData.ConvertedReferences.AddReference(conversionData.Identifier, (Identifier)links, EaConstants.LinkConnectorName.SuppliedResources);
                    break;
                case nameof(LinkType.Binding):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    var client5 = (Identifier)links;
                    // Binding records the reference under BindingClients and then checks pin
                    // direction; it does not check that the reference exists.
                    conversionData.ConvertedReferences.AddReference(conversionData.Identifier, client5, EaConstants.LinkConnectorName.BindingClients);
                    ValidatePinDirection(conversionData.Identifier, client5, relationType, RefMetaTypes.PtrFrom);
                    break;
                case nameof(LinkType.ControlFlow):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    var client6 = (Identifier)links;
                    conversionData.ConvertedReferences.AddReference(conversionData.Identifier, client6, EaConstants.LinkConnectorName.BehaviouralFeatureTarget);
                    // ControlFlow is the only single-target branch that passes RefMetaTypes.PtrTo;
                    // every other ValidatePinDirection call in this method passes PtrFrom.
                    ValidatePinDirection(conversionData.Identifier, client6, relationType, RefMetaTypes.PtrTo);
                    break;
                case nameof(LinkType.Substitution):
                    if (string.IsNullOrEmpty(links))
                    {
                        break;
                    }

                    var client7 = (Identifier)links;
                    conversionData.ConvertedReferences.AddReference(conversionData.Identifier, client7, EaConstants.LinkConnectorName.ReplacingElementReference);
                    ValidatePinDirection(conversionData.Identifier, client7, relationType, RefMetaTypes.PtrFrom);
                    break;
                case nameof(LinkType.Use):
                    // Use links count only when the stereotype is exactly "PrimitiveType". Any
                    // other stereotype, or empty links, leaves the link unrecorded.
                    if (subType == "PrimitiveType" && !string.IsNullOrEmpty(links))
                    {
                        conversionData.ConvertedReferences.AddReference(conversionData.Identifier, (Identifier)links, EaConstants.LinkConnectorName.Assertion_UsingRelates);
                    }

                    break;
                case nameof(LinkType.InformationFlow):
                    // InformationFlow links with any stereotype other than "PrimitiveType" are
                    // skipped entirely, even when links is not empty.
                    if (subType != "PrimitiveType")
                    {
                        break;
                    }

                    var guids1 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str1 in guids1)
                    {
                        ValidateReferenceExists(conversionData, str1, EaConstants.LinkConnectorName.OriginatingTask);
                    }

                    break;
                case nameof(LinkType.Material):
                    // Material, Metaclass, Package, PrimitiveSet, Usage, UseCase, Uses and Tools
                    // all repeat the expand-filter-validate pattern and differ only in the
                    // connector name passed.
                    var guids2 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier input in guids2)
                    {
                        ValidateReferenceExists(conversionData, input, EaConstants.LinkConnectorName.OperationalPath);
                    }

                    break;
                case nameof(LinkType.Metaclass):
                    var guids3 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str2 in guids3)
                    {
                        ValidateReferenceExists(conversionData, str2, EaConstants.LinkConnectorName.ScopeNamespaces);
                    }

                    break;
                case nameof(LinkType.UseCaseInclude):
                    var guids4 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str3 in guids4)
                    {
                        // The branch depends on the EA type of the element being converted, read
                        // from its meta info and compared as invariant text against
                        // AllEaTypes.Note.
                        if (conversionData.Original.GetMetaInfo(EaConstants.EaMetaInfo.EAType) == AllEaTypes.Note.ToInvariantString())
                        {
                            // For a Note, the link's Target column gives the source side. It is
                            // read again on each loop pass and yields the same value each time.
                            var refEaIdValue = linkObject.GetPropertyValueEx(EaConstants.ColumnName.Target, EaConstants.TaggedValueName.ReferenceId, string.Empty);
                            if (!string.IsNullOrEmpty(refEaIdValue))
                            {
                                // This reference starts at the link's Target, not at
                                // conversionData.Identifier, and is added with
                                // ConvertedReferences.Add instead of AddReference. If the target
                                // value is empty, that identifier is skipped.
                                conversionData.ConvertedReferences.Add(new IntermediateReference((Identifier)refEaIdValue, str3, EaConstants.LinkConnectorName.Includer));
                            }
                        }
                        else
                        {
                            // For any other element type, each included identifier is only checked
                            // under AnnotatedElements.
                            ValidateReferenceExists(conversionData, str3, EaConstants.LinkConnectorName.AnnotatedElements);
                        }
                    }

                    break;
                case nameof(LinkType.Package):
                    var guids5 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str4 in guids5)
                    {
                        ValidateReferenceExists(conversionData, str4, EaConstants.LinkConnectorName.ImportingNamespaces);
                    }

                    break;
                case nameof(LinkType.PrimitiveSet):
                    var guids6 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier example in guids6)
                    {
                        ValidateReferenceExists(conversionData, example, EaConstants.LinkConnectorName.OperationalRequirements);
                    }

                    break;
                case nameof(LinkType.Usage):
                    var guids7 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str5 in guids7)
                    {
                        ValidateReferenceExists(conversionData, str5, EaConstants.LinkConnectorName.AcceptingComments);
                    }

                    break;
                case nameof(LinkType.UseCase):
                    var guids8 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str6 in guids8)
                    {
                        ValidateReferenceExists(conversionData, str6, EaConstants.LinkConnectorName.OwnedMemberDerived_NestedPackage);
                    }

                    break;
                case nameof(LinkType.Extension):
                    // Extension links count only with the stereotype "EasyExtension" and a
                    // non-empty links value. The whole text is treated as one identifier and only
                    // checked, never added.
                    if (subType == "EasyExtension" && !string.IsNullOrEmpty(links))
                    {
                        ValidateReferenceExists(conversionData, (Identifier)links, EaConstants.LinkConnectorName.ElementImports);
                    }

                    break;
                case nameof(LinkType.Uses):
                    var guids9 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str7 in guids9)
                    {
                        ValidateReferenceExists(conversionData, str7, EaConstants.LinkConnectorName.ElementOwnedUses);
                    }

                    break;
                case nameof(LinkType.Tools):
                    var guids10 = XrefHelper.XRefDescription2Guids(links).Where(i => !i.EaId.IsNullOrEmpty());
                    foreach (Identifier str8 in guids10)
                    {
                        ValidateReferenceExists(conversionData, str8, EaConstants.LinkConnectorName.ProducingActions);
                    }

                    break;
                default:
                    // The three template-binding checks are separate if statements, not else-if.
                    // Each one compares relationType with its own constant and needs non-empty
                    // links.
                    if (relationType == EaConstants.RelationType.TemplateDefaultBinding && !string.IsNullOrEmpty(links))
                    {
                        // The link's Target reference id becomes the key of the stored pair.
                        // Without it, the binding is dropped.
                        var propertyValueEx = linkObject.GetPropertyValueEx(EaConstants.ColumnName.Target, EaConstants.TaggedValueName.ReferenceId, string.Empty);
                        if (!string.IsNullOrEmpty(propertyValueEx))
                        {
                            // The value is the raw links text, kept as a string and not cast to
                            // Identifier, so the pair holds two plain strings.
                            conversionData.DefaultTemplateParameterGuid.Add(new KeyValuePair<string, string>(propertyValueEx, links));
                        }
                    }

                    if (relationType == EaConstants.RelationType.FormalTemplateBinding && !string.IsNullOrEmpty(links))
                    {
                        var propertyValueEx = linkObject.GetPropertyValueEx(EaConstants.ColumnName.Target, EaConstants.TaggedValueName.ReferenceId, string.Empty);
                        if (!string.IsNullOrEmpty(propertyValueEx))
                        {
                            // Same key/value layout as the default-binding list, stored in the
                            // formal parameter binding list.
                            conversionData.FormalTemplateParameterBindingGuid.Add(new KeyValuePair<string, string>(propertyValueEx, links));
                        }
                    }

                    if (relationType == EaConstants.RelationType.ActualTemplateBinding && !string.IsNullOrEmpty(links))
                    {
                        var propertyValueEx = linkObject.GetPropertyValueEx(EaConstants.ColumnName.Target, EaConstants.TaggedValueName.ReferenceId, string.Empty);
                        if (!string.IsNullOrEmpty(propertyValueEx))
                        {
                            // Same layout again, for actual parameter bindings. Any relationType
                            // that matches none of the three constants leaves the conversion data
                            // unchanged.
                            conversionData.ActualTemplateParameterBindingGuid.Add(new KeyValuePair<string, string>(propertyValueEx, links));
                        }
                    }

                    break;
            }
        }
    }
}
