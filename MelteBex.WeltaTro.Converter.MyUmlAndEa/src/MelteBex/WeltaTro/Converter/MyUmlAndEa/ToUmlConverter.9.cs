/*
 * Converts EA-sourced elements into UML objects for four element kinds: artifacts and their
 * variants, behaviors, associations and call actions. Each method reads legacy properties and meta
 * info from the ToUmlConversionData it receives and writes UML properties and tags onto data.New.
 * Some methods also emit extra objects, tagged values and references through data.AddToReturn and
 * data.ConvertedReferences. Association conversion builds one generated member-end object per end
 * that resolves to a cross-reference entry. Every method shown returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.UseCases;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.Storage;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.InMemory;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Copies the root package path, then chooses the ArtifactDefaults name by EA type.
        /// Profiles also get a rewritten URI tag, and composite-activity subactivity states also
        /// yield generated tag properties parsed from documentation. EA types not listed in the
        /// switch get only the root path.
        /// </summary>
        protected override bool Convert_Artifact(ToUmlConversionData data)
        {
            // When the legacy root package path is missing, null is passed on as the value.
            data.New.SetProperty(Constants.xRootPackagePath, data.LegacyProperties.GetValue(Constants.xLegacyRootPackagePath, null));

            var type = data.Type;
            string name;
            switch (type)
            {
                case AllEaTypes.Node: // Node
                    // The default name is the type's invariant string in lower case, so Node gives
                    // "node".
                    name = type.ToInvariantString().ToLower();
                    ArtifactDefaults(data, name);
                    break;
                case AllEaTypes.Artifact: // Artifact
                case AllEaTypes.Device: // Device
                case AllEaTypes.ExecutionEnvironment: // ExecutionEnvironment
                    name = type.ToInvariantString().ToLower();
                    ArtifactDefaults(data, name);
                    break;

                // The package switch type comes from meta info and is stored as a tag before
                // defaults are applied; the profile default name is the literal "XMI".
                case AllEaTypes.UmlProfile: // ModelDefinintion
                    data.New.SetTag(Constants.tPackageSwitchType, data.Original.GetMetaInfo(Constants.tPackageSwitchType));
                    ArtifactDefaults(data, "XMI");
                    // Only the tag named tUri + tiExtension + tiSuffix is rewritten; all other
                    // tags are skipped.
                    foreach (var tag in data.New.Object.Tags)
                    {
                        if (tag.Name != Constants.tUri + Constants.tiExtension + Constants.tiSuffix)
                        {
                            continue;
                        }
                        var toUmlReference = string.Empty;
                        // SingleOrDefault yields null when there is no Profile out-reference and
                        // throws when there is more than one.
                        var outReference = data.OutReferences.WithRelation(Constants.Profile).SingleOrDefault();
                        if (outReference != null)
                        {
                            toUmlReference = outReference.Target.Id;
                            // The profile reference is carried by the tag value written below, so
                            // it is dropped from the converted references when present.
                            if (data.ConvertedReferences.Contains(outReference))
                            {
                                data.ConvertedReferences.Remove(outReference);
                            }
                        }
                        // The tag value is the profile target's id, or an empty string when no
                        // Profile reference exists.
                        data.New.SetTagAsIs(tag.Name, toUmlReference);
                    }

                    break;

                case AllEaTypes.Interface: // Interface
                case AllEaTypes.Package: // Package
                    name = type.ToInvariantString().ToLower();
                    ArtifactDefaults(data, name);
                    break;

                // An action state maps to the Action default rather than to its lower-cased type
                // name.
                case AllEaTypes.ActionStateKind: // ActionState
                    ArtifactDefaults(data, Constants.Action);
                    break;

                case AllEaTypes.SubActivityState: // Subactivity
                    // The diagram kind is read from the same package switch meta info as for
                    // profiles; values matching no case below leave the object without defaults.
                    var associatedDiagram = data.Original.GetMetaInfo(Constants.tPackageSwitchType);

                    switch (associatedDiagram)
                    {
                        case Constants.Activity:
                            ArtifactDefaults(data, Constants.Activity);
                            break;
                        case Constants.Interaction:
                            ArtifactDefaults(data, Constants.Interaction);
                            break;
                        case Constants.StateMachine:
                            // State machines use the StateMachineIntervall default name.
                            ArtifactDefaults(data, Constants.StateMachineIntervall);
                            break;
                        case Constants.CompositeActivity:
                            // add the saved association as TagDefinition
                            data.New.SetTag(Constants.xAssociatedDiagram, data.Original.GetProperty(Constants.xAssociatedDiagram, string.Empty));
                            ArtifactDefaults(data, Constants.TagDefinition);
                            // Picks the first cross-reference entry whose description property has
                            // a non-null value; its EA documentation text is parsed below.
                            var diagramDocElement = data.XRefEntries.FirstOrDefault(l => l.Properties.TryGetValue("description", out var value) && value.Value != null);
                            if (diagramDocElement != null)
                            {
                                // Each regex match becomes one generated attribute-like Property
                                // object with its own tagged value and owner reference; the groups
                                // named by xVisibility and Profile supply the classifier and the
                                // type.
                                foreach (Match m in TagValueRegex().Matches(diagramDocElement.GetPropertyValue("description", Constants.EA_DOCUMENTATION, string.Empty)))
                                {
                                    string eaType;
                                    string eaClassifier;
                                    eaClassifier = m.Groups[Constants.xVisibility].Value;
                                    eaType = m.Groups[Constants.Profile].Value;
                                    var metaInfoBuilder = new MetaInfoBuilder();
                                    metaInfoBuilder.SetUmlType(AllUmlTypes.Property);
                                    metaInfoBuilder.SetEaTable(EaTable.Object);
                                    metaInfoBuilder.AddOrUpdateInfoTag(Constants.xLegacyType, AllEaTypes.Attribute.ToInvariantString());
                                    // The id combines type, classifier and this element's id with
                                    // its leading '{' trimmed, inside a new leading '{', so the
                                    // same documentation yields the same ids on every run.
                                    var tagId = (Identifier)$"{{{eaType}-{eaClassifier}-{data.Identifier.Id.TrimStart('{')}}}";

                                    var tagObjBuilder = new ConversionObjectBuilder(tagId, metaInfoBuilder, Options);
                                    tagObjBuilder.SetProperty(Constants.xVisibility, eaClassifier);
                                    tagObjBuilder.SetProperty(Constants.xEaType, string.Empty);
                                    tagObjBuilder.SetProperty(Constants.Type, Constants.TypeTag);
                                    tagObjBuilder.SetProperty(Constants.GenOwner, string.Empty);
                                    tagObjBuilder.SetProperty(Constants.GenType, "Tag");
                                    tagObjBuilder.SetProperty(Constants.xRootPackagePath, string.Empty);
                                    // Links the generated tag object to the element being
                                    // converted through the TagOwner relation.
                                    data.AddToReturn(new IntermediateReference(tagId, data.Identifier, Constants.TagOwner));

                                    // The tagged value is named eaType + tiExtension + tiSuffix,
                                    // and its ValueType and TagName fields take the match's
                                    // ValueType and Name groups, falling back to empty strings.
                                    data.AddToReturn(CreateTaggedValue(tagObjBuilder, eaType + Constants.tiExtension + Constants.tiSuffix, new TaggedValueOptions(null, null, new[]
                                    {
                                        new TaggedValueField(Constants.ValueType, () => m.Groups["ValueType"].Value, ""),
                                        new TaggedValueField(Constants.TagName, () => m.Groups["Name"].Value, "")
                                    })));

                                    // The tag object itself is returned after its owner reference
                                    // and tagged value.
                                    data.AddToReturn(tagObjBuilder.Object);
                                }
                            }
                            break;
                    }

                    break;
            }

            return true;
        }

        protected override bool Convert_Behavior(ToUmlConversionData data)
        {
            // The body flag is parsed from the legacy BODY property, and BODY_DEFAULT is used when
            // that property is absent.
            data.New.SetProperty(Constants.hasBody, Parse.Boolean(data.LegacyProperties.GetValue(Constants.BODY, Constants.BODY_DEFAULT)));
            return true;
        }

        protected override bool Convert_Association(ToUmlConversionData data)
        {
            // Both flags are parsed from legacy properties, and an absent value is passed to
            // Parse.Boolean as null.
            data.New.SetProperty(Constants.member_end, Parse.Boolean(data.LegacyProperties.GetValue(Constants.ISROOT, null)));
            data.New.SetProperty(Constants.navigable, Parse.Boolean(data.LegacyProperties.GetValue(Constants.EndIsNavigable, null)));
            // Only connectors get generated member ends; association rows from any other table go
            // to ExAssociationEnd.
            if (data.Table == EaTable.Connector)
            {
                var thisEnd = data.Identifier;
                // Collects the ends linked to the connector by navigable-member-end or owned-end
                // references and resolves them to cross-reference entries, dropping ids with no
                // entry.
                var associationEnds = SourceRepository.GetReferences(data.Original.Object)
                    .Where(c => c.Relation == AssociationHasNavigableMemberEnd ||
                                c.Relation == OwnedEnd)
                    .Select(l => l.Target)
                    .Select(id => data.XRefEntries.FirstOrDefault(o => o.Identifier == id))
                    .Where(o => o != null).ToList();
                foreach (var associationEnd in associationEnds)
                {
                    var otherEnd = SourceRepository.GetOutReferences(associationEnd, Constants.SOURCE).FirstOrDefault();

                    var otherEnd2 = SourceRepository.GetOutReferences(associationEnd, Constants.Target).FirstOrDefault();
                    // If the end's SOURCE reference is this association, then side is Source,
                    // otherSide is TARGET, sideBProp is SOURCE and the opposite end is the end's
                    // Target reference; otherwise each of these swaps.
                    var isSource = otherEnd == data.Identifier;
                    var side = isSource ? AssociationSide.Source : AssociationSide.Target;
                    var otherSide = isSource ? Constants.TARGET : Constants.SOURCE;
                    var sideBProp = isSource ? Constants.SOURCE : Constants.TARGET;
                    var otherAssociationEnd = isSource ? otherEnd2 : otherEnd;

                    var metaInfoBuilder = new MetaInfoBuilder();
                    // The GUID is derived from "GENTO", the end's id and the opposite end's id, so
                    // repeated conversions produce the same member-end id.
                    var endId = (Identifier)GuidGenerator.GetGuid(new[] { "GENTO", associationEnd.Identifier.Id, otherAssociationEnd.Id });
                    data.AddToReturn(CreateMemberEnd(endId, data.XRefEntries, side));
                    var objBuilder = new ConversionObjectBuilder(endId, metaInfoBuilder, Options);
                    metaInfoBuilder.SetEaTable(EaTable.Attribute);
                    metaInfoBuilder.AddOrUpdateInfoTag(Constants.itType, associationEnd.GetPropertyValue(Constants.ConnectorType, Constants.EA_QUERRY, string.Empty));
                    metaInfoBuilder.AddOrUpdateInfoTag(Constants.xIsAssociationEnd, Constants.TRUE);
                    // Falls back to xDefaultLegacyProperty when the end has no legacy property
                    // info tag.
                    metaInfoBuilder.AddOrUpdateInfoTag(Constants.xLegacyProperty, associationEnd.MetaInfo.GetInfoTag(Constants.xLegacyProperty) ?? Constants.xDefaultLegacyProperty);
                    metaInfoBuilder.AddOrUpdateInfoTag(Constants.xOriginalGuid, associationEnd.Identifier.Id);

                    objBuilder.SetTag(Constants.tMemberEnd, Constants.TRUE);
                    objBuilder.SetTag(Constants.tIsSource, isSource.ToInvariantString());
                    objBuilder.SetProperty(Constants.propertyKind, Constants.UmlQuery, PropertyKinds.AssociationEnd.ToInvariantString());

                    // End data is read with the otherSide prefix, while each
                    // ConvertPropertyForSourceOrTarget call passes the matching key built with the
                    // sideBProp prefix.
                    var endType = associationEnd.GetPropertyValue(otherSide + Constants.itType, Constants.EA_QUERRY, (string)null);
                    ApplyEndType(data, endType, objBuilder);

                    // The name comes from LowerValue when otherSide is SOURCE and from
                    // legacy_lower otherwise; the following call receives the key picked by the
                    // same rule from sideBProp.
                    objBuilder.SetProperty(Constants.Name,
                        data.GetPropertyFrom(associationEnd, otherSide == Constants.SOURCE ? Constants.LowerValue : Constants.legacy_lower, null, null));
                    ConvertPropertyForSourceOrTarget(associationEnd, objBuilder, sideBProp == Constants.SOURCE ? Constants.LowerValue : Constants.legacy_lower, Constants.EA_QUERRY);

                    objBuilder.SetProperty(Constants.multiplicity, data.GetPropertyFrom(associationEnd, otherSide + Constants.itCardinality, null, null));
                    ConvertPropertyForSourceOrTarget(associationEnd, objBuilder, sideBProp + Constants.itCardinality, Constants.EA_QUERRY);
                    objBuilder.SetProperty(Constants.aggregation, Parse.Aggregation(data.GetPropertyFrom(associationEnd, otherSide + Constants.itAggregation, null, null)));
                    ConvertPropertyForSourceOrTarget(associationEnd, objBuilder, sideBProp + Constants.itAggregation, Constants.EA_QUERRY);
                    // Constraints of the end are converted and attached to the generated end's
                    // identifier.
                    data.AddToReturn(ConvertConstraints(associationEnd, otherSide + Constants.itConstraint, objBuilder.Identifier));
                    ConvertPropertyForSourceOrTarget(associationEnd, objBuilder, sideBProp + Constants.itConstraint, Constants.EA_QUERRY);
                    objBuilder.SetProperty(Constants.isOrdered, Parse.Ordering(data.GetPropertyFrom(associationEnd, otherSide + Constants.itOrdering, null, null)));
                    ConvertPropertyForSourceOrTarget(associationEnd, objBuilder, sideBProp + Constants.itOrdering, Constants.EA_QUERRY);
                    objBuilder.SetProperty(Constants.isComposite, Parse.Containment(data.GetPropertyFrom(associationEnd, otherSide + Constants.itContainment, null, null)));
                    ConvertPropertyForSourceOrTarget(associationEnd, objBuilder, sideBProp + Constants.itContainment, Constants.EA_QUERRY);

                    // A subsets tag is written only when the legacy subsets value is non-empty.
                    var legacy_subsets = associationEnd.GetPropertyValue(Constants.legacy_Subsets, Constants.EA_QUERRY, string.Empty);
                    if (!string.IsNullOrEmpty(legacy_subsets))
                    {
                        objBuilder.SetTag(Constants.tSubsets, legacy_subsets);
                    }

                    objBuilder.SetProperty(Constants.isDerived, Constants.FALSE);
                    // The generated end gets four references: constrainedElement and
                    // subsettedProperty pointing to the association, and type and
                    // redefinedProperty pointing to the opposite end.
                    data.ConvertedReferences.AddReference(objBuilder.Identifier, thisEnd, Constants.constrainedElement);
                    data.ConvertedReferences.AddReference(objBuilder.Identifier, thisEnd, Constants.subsettedProperty);
                    data.ConvertedReferences.AddReference(objBuilder.Identifier, otherAssociationEnd, Constants.type);
                    data.ConvertedReferences.AddReference(objBuilder.Identifier, otherAssociationEnd, Constants.redefinedProperty);

                    var style = associationEnd.GetPropertyValue(otherSide + Constants.itStyle, Constants.EA_QUERRY, string.Empty);
                    string navigability = null;
                    // A style that neither starts with StylePrefix nor contains StyleSeparator is
                    // recorded as an empty-style marker tag for that side.
                    if (!style.StartsWith(Constants.StylePrefix, StringComparison.Ordinal) && !style.Contains(Constants.StyleSeparator))
                    {
                        objBuilder.SetTag(otherSide + Constants.itEmptyStyle, "");
                    }

                    // Navigability is true only when the EA tag equals TRUE exactly; a missing tag
                    // counts as FALSE.
                    var isNavigable = associationEnd.GetPropertyValue(otherSide + Constants.isNavigable, Constants.EA_TAG, Constants.FALSE) == Constants.TRUE;
                    // Each name/value pair in the style becomes a tag prefixed with otherSide +
                    // tStyle, except the Navigable pair, whose value is kept apart; if that pair
                    // repeats, the last value wins.
                    foreach (Match m in fsp.Matches(style))
                    {
                        var styleName = m.Groups[Constants.Name].Value;
                        var styleValue = m.Groups[Constants.Value].Value;
                        if (styleName != Constants.Navigable)
                        {
                            objBuilder.SetTag(otherSide + Constants.tStyle + styleName, styleValue);
                        }
                        else
                        {
                            navigability = styleValue;
                        }
                    }

                    objBuilder.SetProperty(Constants.isNavigable, isNavigable ? Constants.TRUE : Constants.FALSE);
                    ConvertPropertyForSourceOrTarget(associationEnd, objBuilder, sideBProp + Constants.itStyle, Constants.EA_QUERRY);
                    // navigability stays null when the style has no Navigable pair; isNavigable
                    // above comes from the tag, not from the style.
                    objBuilder.SetProperty(Constants.navigability, Constants.UmlQuery, navigability);

                    // The EA type is calculated only after all info tags are set, and the UML type
                    // and defaults are applied before the object is returned.
                    MetaInfoExtension.CalculateEaType(metaInfoBuilder);
                    MyUmlTypeProvider.ApplyUmlType(objBuilder.ObjectBuilder, SourceRepository, this);
                    objBuilder.ObjectBuilder.AddMyUmlDefaults();

                    data.AddToReturn(objBuilder.Object);
                    // Every entry holding a Composite reference into the original end gets a
                    // Composite reference to the generated end instead.
                    var outReferences = SourceRepository.GetInReferences(associationEnd, Constants.Composite).ToList()
                        .Select(id => data.XRefEntries.FirstOrDefault(o => o.Identifier == id))
                        .Where(o => o != null);
                    foreach (var outReference in outReferences)
                    {
                        data.ConvertedReferences.AddReference(outReference.Identifier, objBuilder.Identifier, Constants.Composite);
                    }
                }
            }
            else
            {
                ExAssociationEnd(data);
            }

            return true;
        }

        protected override bool Convert_CallAction(ToUmlConversionData data)
        {
            // Reads the name of the object the call action's operation belongs to from the legacy
            // properties.
            var objectEaTypeName = data.LegacyProperties.GetValue(Constants.xLegacyOpeObjectName, null);
            // A null or empty operation object name falls back to the default operation name.
            var name = string.IsNullOrEmpty(objectEaTypeName) ? Constants.DefaultOperationName : objectEaTypeName;
            data.New.SetProperty(Constants.operation, name);
            return true;
        }
    }
}
