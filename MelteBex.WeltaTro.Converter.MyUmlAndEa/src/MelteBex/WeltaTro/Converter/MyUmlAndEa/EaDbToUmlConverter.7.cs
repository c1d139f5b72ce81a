/*
 * Converts EA database records into MyUml objects for four kinds: artifacts, behaviors,
 * associations and call actions. Each override receives a ToUmlConversionData, writes a UML type
 * onto data.New from a value taken from data.Context, adds extra work for some kinds, and returns
 * true. Artifacts branch on the EA type, and role objects also yield instance values parsed from a
 * cross-reference entry. Connector-table associations build one association-end object per
 * referenced part and link it to the association, the opposite end and the part's diagrams. Every
 * generated object or reference is handed back through data.AddToReturn.
 */
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

/// <summary>
/// Converts EA database elements to MyUml model objects.
/// </summary>
public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
{
    /// <summary>
    /// Sets the stereotype as the UML type, then picks an element kind from data.Type; an EA type
    /// with no case here gets only the UML type.
    /// </summary>
    protected override bool Convert_Artifact(ToUmlConversionData data)
    {
        // Runs before the switch, so every EA type gets this property, including types no case
        // handles.
        data.New.SetProperty(MyUmlType.UmlType, data.Context.TakeValue(P.stereotype));
        switch (data.Type)
        {
            case AllEaTypes.Note:
                AddConvertedElements(data, nameof(Uml2ObjectTypes.Comment), null);
                break;

            case AllEaTypes.Actor:
            case AllEaTypes.Class:
            case AllEaTypes.Component:
            case AllEaTypes.Enumeration:
            case AllEaTypes.Interaction:
            case AllEaTypes.Interface:
                // These six types share one path: the EA type's invariant string in lower case is
                // the element kind.
                AddConvertedElements(data, data.Type.ToInvariantString().ToLowerInvariant(), null);
                break;

            case AllEaTypes.Part:
                // Copies the EA object type onto the new object before it is converted as a port.
                data.New.SetTag(EaObject.Type, data.Original.GetMetaInfo(EaObject.Type));
                AddConvertedElements(data, Constants.UmlNames.Port, null);
                // Looks for the tag whose name is the classifier id with the property prefix and
                // delimiter, and rewrites its value as the mountpoint.
                foreach (var tag in data.New.Object.Tags)
                {
                    if (tag.Name == DelimitedStringExtensions.PrependWithDelimiter(EaObject.ClassifierID, EaObject.Property, EaObject.Delimiter))
                    {
                        string mountpointValue = string.Empty;
                        // SingleOrDefault gives null when there is no client out-reference, which
                        // leaves the mountpoint empty, and throws if there are several.
                        var intReference = MetaInfoExtensions.WhereGroupName(data.OutReferences, XRefProp.client).SingleOrDefault();
                        if (intReference != null)
                        {
                            mountpointValue = intReference.Target.Id;
                            // The client reference's target now lives in the tag, so the reference
                            // is removed from the converted references when it is there.
                            if (data.ConvertedReferences.Contains(intReference))
                            {
                                data.ConvertedReferences.Remove(intReference);
                            }
                        }
                        data.New.SetTagAsIs(tag.Name, mountpointValue);
                    }
                }
                break;

            // Object records branch on the EA object type: class becomes Artifact, action
            // Endpoint, constant Channel and role Property; each break leaves the whole switch,
            // and any other object type gets only the UML type.
            case AllEaTypes.Object:
                var meta = data.Original.GetMetaInfo(EaObject.Type);

                if (meta == EaObject.TypeClass)
                {
                    AddConvertedElements(data, nameof(Uml2ObjectTypes.Artifact), null);
                    break;
                }

                if (meta == EaObject.TypeAction)
                {
                    AddConvertedElements(data, nameof(Uml2ObjectTypes.Endpoint), null);
                    break;
                }

                if (meta == EaObject.TypeConstant)
                {
                    AddConvertedElements(data, nameof(Uml2ObjectTypes.Channel), null);
                    break;
                }

                if (meta == EaObject.TypeRole)
                {
                    // Carries the original object-type property across, defaulting to an empty
                    // string.
                    data.New.SetTag(EaObject.Property_ObjectType, data.Original.GetProperty(EaObject.Property_ObjectType, string.Empty));
                    AddConvertedElements(data, nameof(Uml2ObjectTypes.Property), null);

                    // Only the first cross-reference entry that passes the property-value check is
                    // used; its description is parsed, and each pattern match yields one instance
                    // value.
                    var propertyStereotype = data.XRefEntries.FirstOrDefault(DelegateCache.Instance.HasPropertyValueMatch);
                    if (propertyStereotype != null)
                    {
                        var match = PropertyStore.ParsePattern.Matches(((IReadOnlyIntermediateObject)propertyStereotype).GetPropertyValue(XRefProp.description, Writer.Map.xml_element, string.Empty));

                        foreach (Match stereotypeMatch in match)
                        {
                            // A new context per match, holding this match as Result, so the
                            // deferred reads passed to ConvertElements below see this match's
                            // groups and not an earlier one's.
                            var matchContext = new MatchContext();
                            matchContext.Result = stereotypeMatch;
                            var profileGuid = stereotypeMatch.Groups[P.profile].Value;
                            var guid = stereotypeMatch.Groups[XRefProp.client].Value;
                            var metaInfo = new MetaInfoBuilder();
                            metaInfo.SetUmlType(AllUmlTypes.InstanceValue);
                            MetaInfoExtensions.SetTableTypeTag(metaInfo, EaTable.t_objectproperties);
                            metaInfo.AddOrUpdateInfoTag(MetaInfoMap.EaID, AllEaTypes.TaggedValue.ToInvariantString());
                            // The id joins the client guid, the profile guid and the parent id
                            // with its leading brace removed, tying the instance value to this
                            // match and this parent.
                            var parentGuid = data.Identifier.Id.TrimStart('{');
                            var id = (Identifier)string.Format("{{{0}-{1}-{2}}}",
                                               guid, profileGuid, parentGuid);

                            ConversionObjectBuilder tempObject = new(id, metaInfo, Options);

                            tempObject.SetProperty(P.profile, profileGuid);
                            tempObject.SetProperty(P.value, string.Empty);
                            tempObject.SetProperty("reference_type", nameof(MyUmlReferenceTypes.Definition));
                            tempObject.SetProperty(P.default_value, string.Empty);
                            tempObject.SetProperty(MP.AsyLinkTypeId, Async);
                            tempObject.SetProperty(MyUmlType.UmlType, string.Empty);

                            // Links the new instance value to the parent object through a
                            // reference typed with the profile guid.
                            data.AddToReturn(new IntermediateReference(id: id,
                                                          sourceIntermediateObject: data.Identifier,
                                                          typeId: Constants.Guids.Profile));

                            // Name of type and reference name come from the first and second
                            // groups of the current match through the deferred specs, with an
                            // empty default.
                            data.AddToReturn(ConvertElements(tempObject,
                                                                guid,
                                                                new TagMapping(null, null, new[]
                                                                {
                                                                    new DeferredPropertySpec(P.nameOfType, matchContext.ReadFirstGroup, ""),
                                                                    new DeferredPropertySpec(P.refNameWrite, matchContext.ReadSecondGroup, "")
                                                                })));

                            // The builder's object is returned after its reference and converted
                            // elements.
                            data.AddToReturn(tempObject.Object);
                        }
                    }
                }
                break;
        }

        return true;
    }

    /// <summary>
    /// The UML type comes from the name or id value taken from the context, normalized as a link
    /// name.
    /// </summary>
    protected override bool Convert_Behavior(ToUmlConversionData data)
    {
        data.New.SetProperty(MyUmlType.UmlType, UmlTextMapper.NormalizeLinkName(data.Context.TakeValue(P.name, M.id)));
        return true;
    }

    protected override bool Convert_Association(ToUmlConversionData data)
    {
        // Bundles the conversion data and this converter so the cached delegates below can pick
        // the other end and look up objects.
        var associationContext = new AssociationContext();
        associationContext.ConversionData = data;
        associationContext.Converter = this;

        // The UML type comes from the source id and the target type reference from the target id,
        // both normalized as link names.
        data.New.SetProperty(MyUmlType.UmlType, UmlTextMapper.NormalizeLinkName(data.Context.TakeValue(MP.SourceId)));
        data.New.SetProperty(ME.TargetTypeRef, UmlTextMapper.NormalizeLinkName(data.Context.TakeValue(C.TargetID)));

        // Only connector rows build association ends; any other table goes to template parameter
        // conversion.
        if (data.Table == EaTable.t_connector)
        {
            Identifier associationId = data.Identifier;

            // Filters the original object's references to one of two groups, maps each to its
            // other end and looks that up in the source repository; ToList below runs the lookups
            // once and keeps only objects that are present.
            var referencedObjects = SourceRepository.GetReferences(data.Original.Object).Where(
                    DelegateCache.Instance.IsGroupOneOfTwo
                    ).Select(
                    associationContext.PickOtherEnd
                    ).Select(
                    associationContext.LookupSource
                    );

            var existingObjects = referencedObjects.Where(
                    DelegateCache.Instance.IsObjectPresentCheck
                    ).ToList();

            IEnumerable<IIntermediateObject> association_parts = existingObjects;

            // Walks the parts by hand with disposal in the finally block, the same as a foreach.
            var enumerator = association_parts.GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    var part = enumerator.Current;

                    // Takes the first target and the first source out-reference of the part;
                    // comparing the target with this association tells which end is being built.
                    var targetEnd = SourceRepository.GetOutReferences(part, Constants.MyUmlModel.target_property).FirstOrDefault();

                    var sourceEnd = SourceRepository.GetOutReferences(part, P.Connector_Source_Id).FirstOrDefault();

                    // to find out which ends are involved
                    var isTargetEnd = targetEnd == data.Identifier;

                    // The two prefixes are swapped: if the association is the part's target end,
                    // the end plays Source, properties are read with the source prefix, tags are
                    // copied with the target prefix, and the other end is the source.
                    var role = isTargetEnd ? AssociationRole.Source : AssociationRole.Target;

                    string prefixEA_Role_Name = isTargetEnd ? Constants.MyUmlModel.source_property : Constants.MyUmlModel.target_property;

                    string prefixEA_Meta = isTargetEnd ? Constants.MyUmlModel.target_property : Constants.MyUmlModel.source_property;

                    var otherEnd = isTargetEnd ? sourceEnd : targetEnd;

                    var metaInfo = new MetaInfoBuilder();

                    // The end id is derived from the part id and the other end's id.
                    string associationEndId = GuidGenerator.GetGuid("NAS", part.Identifier.Id, otherEnd.Id);

                    data.AddToReturn(BuildDependencyElements((Identifier)associationEndId, data.XRefEntries, role));

                    ConversionObjectBuilder associationEnd = new ConversionObjectBuilder((Identifier)associationEndId, metaInfo, Options);

                    MetaInfoExtensions.SetTableTypeTag(metaInfo, EaTable.t_attribute);

                    metaInfo.AddOrUpdateInfoTag(MetaInfoMap.EaSubType, part.GetPropertyValue(Tags.EaMetaInfo.EaSubType, Writer.Map.xml_element, string.Empty));

                    metaInfo.AddOrUpdateInfoTag(MetaInfoMap.IsAssociationEnd, Constants.MyUmlModel.ea_true_string);

                    // Keeps the part's attribute reference, or uses "association_role" when the
                    // part has none.
                    metaInfo.AddOrUpdateInfoTag(Constants.EaMetaData.AttributeRef, part.MetaInfo.GetInfoTag(Constants.EaMetaData.AttributeRef) ?? "association_role");

                    metaInfo.AddOrUpdateInfoTag(MetaInfoMap.ConnectorId, (string)part.Identifier);

                    associationEnd.SetTag(Constants.EaMetaData.isAssociationEnd, Constants.MyUmlModel.ea_true_string);

                    // Records the same target-end test as isTargetEnd, as a string.
                    associationEnd.SetTag(Constants.EaMetaData.setAssociation, (targetEnd == data.Identifier).ToInvariantString());

                    associationEnd.SetProperty(MP.AsyLinkTypeId, Aggregation, PropertyKinds.AssociationEnd.ToInvariantString(), (string)null);

                    string stereotype = part.GetPropertyValue(prefixEA_Role_Name + MetaInfoMap.EaSubType, Writer.Map.xml_element, (string)null);

                    SetPrimaryStereotype(data, stereotype, associationEnd);

                    // From here each value is read with the role-name prefix and set as a
                    // property, while SetPropertyTag copies the matching value under the meta
                    // prefix.
                    associationEnd.SetProperty(Constants.MyUmlModel.type_ref, data.GetPropertyFrom(part, prefixEA_Role_Name == Constants.MyUmlModel.target_property ? Constants.MyUmlModel.target_type : Constants.MyUmlModel.source_type, defaultValue: null));
                    SetPropertyTag(part, associationEnd, prefixEA_Meta == Constants.MyUmlModel.target_property ? Constants.MyUmlModel.target_type : Constants.MyUmlModel.source_type, Writer.Map.xml_element);

                    associationEnd.SetProperty(MP.navigable, data.GetPropertyFrom(part, prefixEA_Role_Name + "IsNavigable", defaultValue: null));
                    SetPropertyTag(part, associationEnd, prefixEA_Meta + "IsNavigable", Writer.Map.xml_element);

                    // Uniqueness goes through DefaultIfWhitespace, composite through
                    // NormalizeNullable into is_ownedEnd, and the type name through MapTypeName.
                    associationEnd.SetProperty(MP.is_unique, UmlTextMapper.DefaultIfWhitespace(data.GetPropertyFrom(part, prefixEA_Role_Name + "IsUnique", defaultValue: null)));
                    SetPropertyTag(part, associationEnd, prefixEA_Meta + "IsUnique", Writer.Map.xml_element);

                    // Constraint elements are built from the role-side constraint value and
                    // attached to this end.
                    data.AddToReturn(BuildRefElements(part, prefixEA_Role_Name + P.constraint, associationEnd.Identifier));
                    SetPropertyTag(part, associationEnd, prefixEA_Meta + P.constraint, Writer.Map.xml_element);

                    associationEnd.SetProperty(MP.is_ownedEnd, UmlTextMapper.NormalizeNullable(data.GetPropertyFrom(part, prefixEA_Role_Name + "IsComposite", defaultValue: null)));
                    SetPropertyTag(part, associationEnd, prefixEA_Meta + "IsComposite", Writer.Map.xml_element);

                    associationEnd.SetProperty(MP.type_name, UmlTextMapper.MapTypeName(data.GetPropertyFrom(part, prefixEA_Role_Name + P.type, defaultValue: null)));
                    SetPropertyTag(part, associationEnd, prefixEA_Meta + P.type, Writer.Map.xml_element);

                    var nameOfType = part.GetPropertyValue(XRefProp.nameOfType, Writer.Map.xml_element, string.Empty);
                    if (!string.IsNullOrEmpty(nameOfType))
                    {
                        associationEnd.SetTag(Tags.MyUmlModelConstants.NameOfType, nameOfType);
                    }

                    associationEnd.SetProperty(P.member_end, Constants.MyUmlModel.false_string);

                    // The end gets two references to the association (end type and type) and two
                    // to the opposite end (EA and type association).
                    data.ConvertedReferences.AddReference(associationEnd.Identifier, associationId, MReference.EndType);
                    data.ConvertedReferences.AddReference(associationEnd.Identifier, associationId, MReference.Type); // additional referenceto the association
                    data.ConvertedReferences.AddReference(associationEnd.Identifier, otherEnd, MReference.EA);

                    data.ConvertedReferences.AddReference(associationEnd.Identifier, otherEnd, Constants.MyUmlModel.TypeAssociation);

                    var nameProperty = part.GetPropertyValue(prefixEA_Role_Name + Uml2ObjectTypes.NamedElement, Writer.Map.xml_element, string.Empty);

                    string stereotypeValue = null;

                    // An empty role-name tag is set only when the name neither starts with the
                    // aggregation name nor contains a carriage return.
                    if (
                        !nameProperty.StartsWith(Constants.UmlNames.AggregationName, StringComparison.Ordinal) &&
                    !nameProperty.Contains("\r")
                        )
                    {
                        associationEnd.SetTag(prefixEA_Role_Name + P.name, "");
                    }

                    //take care of is_read_only
                    var isReadOnly = part.GetPropertyValue(prefixEA_Role_Name + P.is_readonly, Writer.Map.xml_element, Constants.MyUmlModel.false_string) == Constants.MyUmlModel.ea_true_string;

                    // Each key/value match in the name becomes a tag named role prefix,
                    // underscore, key; the stereotype key is kept apart, and if it appears more
                    // than once the last value wins.
                    foreach (Match keyValue in KeyValuePattern.Matches(nameProperty))
                    {
                        var key = keyValue.Groups[Constants.MyUmlModel.type_ref].Value;
                        var value = keyValue.Groups[P.value].Value;

                        if (key != Constants.MyUmlModel.stereotype)
                        {
                            associationEnd.SetTag(prefixEA_Role_Name + "_" + key, value);
                        }
                        else
                        {
                            stereotypeValue = value;
                        }
                    }

                    // Read-only is true only when the stored value equals the EA true string; a
                    // missing value defaults to false.
                    associationEnd.SetProperty(P.is_readonly, isReadOnly ? Constants.MyUmlModel.ea_true_string : Constants.MyUmlModel.false_string);

                    SetPropertyTag(part, associationEnd, prefixEA_Meta + Uml2ObjectTypes.NamedElement, Writer.Map.xml_element);

                    // Passes the stereotype taken from the name, or null when none was found.
                    associationEnd.SetProperty(MyUmlType.AsyLinkTypeId, Aggregation, stereotypeValue, (string)null);

                    // The EA type is computed only after all meta tags are set, then the UML type
                    // is built and defaults added before the object is returned.
                    MetaInfoExtension.CalculateEaType(metaInfo);

                    MyUmlTypeProvider.BuildUmlType(associationEnd.ObjectBuilder, SourceRepository, this);

                    associationEnd.ObjectBuilder.AddMyUmlDefaults();

                    data.AddToReturn(associationEnd.Object);

                    // Every diagram that references the part gets a diagram reference to the new
                    // end.
                    var diagramReferences = SourceRepository.GetInReferences(part, MReference.Diagram).ToList();

                    var diagrams = diagramReferences.Select(
                            associationContext.LookupTarget
                    );

                    var enumerator2 = diagrams.GetEnumerator();

                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            var diagram = enumerator2.Current;

                            data.ConvertedReferences.AddReference(diagram.Identifier, associationEnd.Identifier, MReference.Diagram);
                        }
                    }
                    finally
                    {
                        switch (enumerator2)
                        {
                            case not null:
                                enumerator2.Dispose();
                                break;
                        }
                    }
                }
            }
            finally
            {
                switch (enumerator)
                {
                    case not null:
                        enumerator.Dispose();
                        break;
                }
            }
        }
        else
        {
            // Association records that are not from the connector table only have their template
            // parameters converted.
            ConvertTemplateParameters(data);
        }

        return true;
    }

    protected override bool Convert_CallAction(ToUmlConversionData data)
    {
        // Uses the pdata2 value, or Operation when it is null or empty, as the UML type.
        var value = data.Context.TakeValue(P.pdata2);
        if (string.IsNullOrEmpty(value))
        {
            value = Uml2ObjectTypes.Operation;
        }
        data.New.SetProperty(MyUmlType.UmlType, UmlTextMapper.NormalizeLinkName(value));
        return true;
    }
}
