/*
 * Maps UML elements from the source repository onto EA database rows by filling in a shared
 * ToEaDBConversionData for each element. Each Convert_ override picks the target table, EA type
 * and object or connector type, copies properties into pdata entries, and may rewrite the
 * element's references or add extra rows such as xref entries, tagged elements or child elements
 * to the result. Helpers look up related objects in SourceRepository so that values from linked
 * parameters, value specifications and classifiers end up on the converted row. Some overrides set
 * only pdata and leave table and type as they were, and Convert_AcceptCallAction reuses
 * Convert_Action.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Extensions;

using Microsoft.Extensions.Logging;

using InfoTagConstants = MelteBex
    .DataModels
    .EaDb
    .Constants
    .EaDb_IntermediateInfoTag_Constants;
using MyUml_InfoTags = MelteBex
    .DataModels
    .MyUml
    .Constants
    .MyUml_IntermediateInfoTag_Constants;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
{
    /// <summary>
    /// Builds the reference row for a list of ids and also reports, through externalIds, the
    /// backed-up ids of the objects that exist. For example, ids A (found, backup "x1") and B (not
    /// in the repository) give externalIds "x1" but guids "A" and "B" joined by the separator.
    /// </summary>
    private IEnumerable<IIntermediateElement> ConvertReferencedObjects(IConversionObject source, List<Identifier> ids,
        EaTable parentTable, out string externalIds)
    {
        List<string> extIds = new();
        foreach (Identifier id in ids)
        {
            IIntermediateObject? io = SourceRepository.GetObject(id);
            if (io != null)
            {
                // Objects with no backup value get an empty string here and are skipped below.
                var extId = io.GetPropertyValue(MyUmlConstants.ExtendedPropertyKey_ID_Backup, ExtendedPropertyScheme, string.Empty);
                if (!string.IsNullOrEmpty(extId))
                {
                    extIds.Add(extId);
                }
            }
        }
        externalIds = string.Join(EaConstants.GuidSeparator, extIds);
        
        // Every id with a non-empty Id goes into the GUID list, whether or not it was found in
        // SourceRepository above.
        string guids = string.Join(EaConstants.GuidSeparator, ids.Select(id => id.Id).Where(guid => !string.IsNullOrEmpty(guid)));

        return CreateTaggedElements(source, parentTable,  EaConstants.InfoType_ClbOrRef, guids, EaConstants.ExtRefType_GUID);
    }

    /// <summary>
    /// Returns "" when no id is given but null when the owner has no ValueSpecification child, so
    /// callers can tell "no owner" from "no value".
    /// </summary>
    private string? GetOwnedValueSpecification(Identifier? id)
    {
        if (id == null)
        {
            return "";
        }
        IEnumerable<IIntermediateObject> result = SourceRepository.GetOwnedObjects(id);
        
        // Only the first owned ValueSpecification is used; any further ones are ignored.
        IIntermediateObject? intermediateObject = result.FirstOrDefault(io => io.GetUmlType() == AllUmlTypes.ValueSpecification);
        if (intermediateObject == null)
        {
            return null;
        }
        
        return intermediateObject.Identifier.GetOwnedValueSpecificationValue(SourceRepository, null);
    }
    
    /// <summary>
    /// Records a link between weltaTroId and externalId as a t_xref row plus two references back to
    /// the element being converted, all added to the data's result.
    /// </summary>
    public void StoreExternalIdInXrefEntry(ToEaDBConversionData data, string externalId, string weltaTroId, string type)
    {
        // Equal ids need no mapping, so nothing is written.
        if (externalId == weltaTroId)
        {
            return;
        }
        var metaInfo = new MetaInfoBuilder();

        metaInfo.AddOrUpdateInfoTag(MyUml_InfoTags.MasterLink, EaTable.t_xref.ToInvariantString());
        metaInfo.AddOrUpdateInfoTag(MyUml_InfoTags.MasterOrigin, EaConstants.MasterOrigin_Converter);

        // The xref GUID is built from the namespace, the conversion kind, the type and both ids,
        // so a different pair or type gives a different input to the generator.
        string guid = GuidGenerator.GetGuid(EaConstants.InfoType_Namespace, EaConstants.InfoType_Uml2Ea, type, weltaTroId, externalId);
        
        ConversionObjectBuilder conversionObject =
            new(guid, metaInfo, Options)
            {
                { InfoTagConstants.InfoType, EaConstants.InfoType_Uml2Ea },
                { InfoTagConstants.InfoClient, weltaTroId },
                { InfoTagConstants.InfoSupplier, externalId },
                { InfoTagConstants.InfoContract, "Converter - backup of xmi.id as Xref" },
                { InfoTagConstants.InfoType, type },
                { InfoTagConstants.InfoBehaavior, string.Empty },
                { InfoTagConstants.InstanceGuid, string.Empty },
                { InfoTagConstants.ClassifierGuid, string.Empty },
                { InfoTagConstants.FeatureGuid, string.Empty },
                { InfoTagConstants.Description, string.Empty },
                { MyUml_InfoTags.IdForXRef, data.Original.Identifier },
            };
        
        data.AddToReturn(conversionObject.Object);
        
        // Both references go from the new xref row to the original element and differ only in
        // their role: one marks the element as target, the other as the xref's source.
        data.AddToReturn(new IntermediateReference(guid, data.Original.Identifier.Id,
            MyUmlRefs.ReferenceTarget_UmlElement));
        data.AddToReturn(new IntermediateReference(guid, data.Original.Identifier.Id,
            MyUmlRefs.ReferenceSource_Xref));
    }

    /// <summary>
    /// Abstractions become connectors, not objects.
    /// </summary>
    protected override bool Convert_Abstraction(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_connector;
        data.Type = AllEaTypes.Abstraction;
        data.ConnectorType = EaConstants.ConnectorType_Abstraction;
        return true;
    }

    protected override bool Convert_AcceptCallAction(ToEaDBConversionData data)
    {
        // Sets table and type as for a plain action, including the event check and any classifier
        // reference.
        Convert_Action(data);
        return true;
    }

    /// <summary>
    /// Only the pdata entry is set, using the default value as the one exclusion; table and type
    /// stay as they were before this call.
    /// </summary>
    protected override bool Convert_AcceptEventAction(ToEaDBConversionData data)
    {
        data.SetPdataEntry(EaConstants.AcceptEventAction_PdataKey,
            StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaConstants.AcceptEventAction_PdataKey),
                new[] { EaConstants.AcceptEventAction_DefaultValue }));
        return true;
    }

    protected override bool Convert_Action(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_object;
        data.Type = AllEaTypes.Action;
        data.ObjectType = EaConstants.ObjectType_Action;

        // An action whose ActionKind meta info names an event is written as an Event, and the
        // action and UML type pdata entries are then not set.
        if (data.Original.GetMetaInfo(MyUml_InfoTags.ActionKind) == EaConstants.ObjectType_Event)
        {
            data.Type = AllEaTypes.Event;
            data.ObjectType = EaConstants.ObjectType_Event;
        }
        else
        {
            data.SetPdataEntry(EaConstants.Action_PdataKey,
                StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaConstants.Action_PdataKey),
                    new[] { EaConstants.Action_DefaultValue }));
            data.SetPdataEntry(EaConstants.UmlType_PdataKey, UmlTextMapper.GetUmlTypeName(data.Original.Object.GetUmlType()));
        }

        string? classifier = data.Original.GetTag(MyUml_InfoTags.ClassifierReference);
        // The classifier reference is kept only if the referenced object exists in
        // SourceRepository.
        if (!string.IsNullOrEmpty(classifier) && SourceRepository.GetObject(classifier) != null)
        {
            // Every reference that starts at this element is removed first, so the classifier
            // reference becomes the only outgoing one.
            data.ConvertedReferences.RemoveAll(reference => reference.Source == data.Identifier);
            data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, classifier, MyUmlRefs.ReferenceTarget_Classifier));
        }

        return true;
    }

    protected override bool Convert_ActionInputPin(ToEaDBConversionData data)
    {
        data.SetPdataEntry(EaConstants.ActionInputPin_PdataKey, EaConstants.ActionInputPin_PdataValue);
        return true;
    }

    /// <summary>
    /// Besides the object row, an activity may swap its references for a specification reference
    /// and may add child xref rows.
    /// </summary>
    protected override bool Convert_Activity(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_object;
        data.Type = AllEaTypes.Activity;
        data.ObjectType = EaConstants.ObjectType_Activity;
        data.SetPdataEntry(EaConstants.Activity_PdataKey1, data.Original.GetTag(MyUml_InfoTags.ActivityTag1));
        data.SetPdataEntry(EaConstants.Activity_PdataKey2, data.Original.GetTag(MyUml_InfoTags.ActivityTag2));
        data.New.SetMetaInfo(MyUml_InfoTags.Activity_MetaKey, EaConstants.Activity_MetaValue);

        string? specification = data.Original.GetTag(MyUml_InfoTags.SpecificationReference);
        // As with actions, an existing specification replaces all outgoing references of this
        // element.
        if (!string.IsNullOrEmpty(specification) && SourceRepository.GetObject(specification) != null)
        {
            data.ConvertedReferences.RemoveAll(reference => reference.Source == data.Identifier);
            data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, specification, MyUmlRefs.ReferenceTarget_Specification));
        }

        // SingleOrDefault throws if the activity has more than one child reference, and yields
        // null if it has none, in which case no child rows are added.
        IntermediateReference? childReference = SourceRepository.GetOutReferences(data.Identifier, MyUmlRefs.ActivityChildReference).SingleOrDefault();
        if (childReference != null)
        {
            data.AddToReturn(CreateChildElements(data.New.Object, EaTable.t_xref, EaConstants.Activity_ChildType,
                EaConstants.Activity_ChildName, EaConstants.Activity_ChildRole, childReference.Target.Id,
                EaConstants.Activity_ChildDescription, null));
        }

        data.SetPdataEntry(EaConstants.Activity_PdataKey3,
            StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaConstants.Activity_PdataKey3),
                new[] { EaConstants.Activity_DefaultValue }));
        data.SetPdataEntry(EaConstants.Activity_PdataKey4,
            StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaConstants.Activity_PdataKey4),
                new[] { EaConstants.Activity_DefaultValue }));
        return true;
    }

    protected override bool Convert_ActivityFinalNode(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_object;
        data.Type = AllEaTypes.ActivityFinal;
        data.ObjectType = EaConstants.ObjectType_ActivityFinal;
        // Adds a fixed meta info value on the new object for final nodes.
        data.New.SetMetaInfo(MyUml_InfoTags.ActivityFinal_MetaKey, EaConstants.ActivityFinal_MetaValue);
        return true;
    }

    /// <summary>
    /// The table is not set here, so the row keeps whatever table data already holds; the linked
    /// parameter supplies the multiplicity, default value and parameter pdata.
    /// </summary>
    protected override bool Convert_ActivityParameterNode(ToEaDBConversionData data)
    {
        data.Type = AllEaTypes.ActivityParameter;
        data.ObjectType = EaConstants.ObjectType_ActivityParameter;

        // A node linked to more than one parameter makes SingleOrDefault throw; a node with no
        // link skips the whole block.
        Identifier? parameterId = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, MyUmlRefs.ActivityParameterNodeToParameter).SingleOrDefault();
        if (parameterId != null)
        {
            IIntermediateObject? parameter = SourceRepository.GetObject(parameterId);
            if (parameter != null)
            {
                // The xref id is built from this node's id and the reference kind, so it ties this
                // node to the parameter's id in the entry stored next.
                string xrefId = GuidGenerator.GetGuid(data.Identifier.Id, MyUmlRefs.ActivityParameterNodeToParameter);
                StoreExternalIdInXrefEntry(data, parameter.Identifier.Id, xrefId, MyUmlRefs.ActivityParameterNodeToParameter);

                string? multiplicity = GetMultiplicityText(parameter);
                data.New.SetProperty(EaConstants.ActivityParameter_MultiplicityProperty, multiplicity);

                // The default value comes from the parameter's referenced value specification; an
                // empty string is passed as the one exclusion when storing it.
                string? defaultValue = parameter.Identifier.GetReferencedValueSpecificationValue(SourceRepository,
                    MyUmlReference.ParameterToDefaultValue, null);
                data.SetPdataEntry(EaConstants.ActivityParameter_DefaultPdataKey,
                    StringExtensions2.NullIfContainedIn(defaultValue, new[] { string.Empty }));

                // The property is read with "" as its fallback, lowered, and passed on with empty
                // as the one exclusion, so a missing value and "" are handled the same way.
                string? parameterValue = parameter.GetPropertyValue(MyUmlConstants.ActivityParameter_Property,
                    MyUmlConstants.ActivityParameter_PropertyScheme, "");
                data.SetPdataEntry(EaConstants.ActivityParameter_PdataKey,
                    parameterValue != null ? StringExtensions2.NullIfContainedIn(parameterValue.ToLower(), new[] { string.Empty }) : null);
            }
        }

        return true;
    }

    protected override bool Convert_ActivityPartition(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_object;
        data.Type = AllEaTypes.ActivityPartition;
        data.ObjectType = EaConstants.ObjectType_ActivityPartition;
        // Both partition pdata entries are read using the partition property scheme, not the
        // default one.
        data.SetPdataEntry(EaConstants.ActivityPartition_PdataKey1,
            data.Original.GetProperty(EaConstants.ActivityPartition_PdataKey1, MyUmlConstants.ActivityPartition_PropertyScheme));
        data.SetPdataEntry(EaConstants.ActivityPartition_PdataKey2,
            data.Original.GetProperty(EaConstants.ActivityPartition_PdataKey2, MyUmlConstants.ActivityPartition_PropertyScheme));
        return true;
    }

    protected override bool Convert_Actor(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_object;
        data.Type = AllEaTypes.Actor;
        data.ObjectType = EaConstants.ObjectType_Actor;
        return true;
    }

    /// <summary>
    /// Each call pairs one reference kind of the action with one pdata key.
    /// </summary>
    protected override bool Convert_AddStructuralFeatureValueAction(ToEaDBConversionData data)
    {
        AddSortedReferenceNames(data, MyUmlRefs.AddStructuralFeatureValueAction_Ref1, EaConstants.AddStructuralFeatureValueAction_Pdata1);
        AddSortedReferenceNames(data, MyUmlRefs.AddStructuralFeatureValueAction_Ref2, EaConstants.AddStructuralFeatureValueAction_Pdata2);
        AddSortedReferenceNames(data, MyUmlRefs.AddStructuralFeatureValueAction_Ref3, EaConstants.AddStructuralFeatureValueAction_Pdata3);
        AddSortedReferenceNames(data, MyUmlRefs.AddStructuralFeatureValueAction_Ref4, EaConstants.AddStructuralFeatureValueAction_Pdata4);
        AddSortedReferenceNames(data, MyUmlRefs.AddStructuralFeatureValueAction_Ref5, EaConstants.AddStructuralFeatureValueAction_Pdata5);
        // The action's own property is stored with its default value as the one exclusion.
        data.SetPdataEntry(EaConstants.AddStructuralFeatureValueAction_PdataKey,
            StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaConstants.AddStructuralFeatureValueAction_PdataKey),
                new[] { EaConstants.AddStructuralFeatureValueAction_DefaultValue }));
        return true;
    }

    protected override bool Convert_AddVariableValueAction(ToEaDBConversionData data)
    {
        AddSortedReferenceNames(data, MyUmlRefs.AddVariableValueAction_Ref1, EaConstants.AddVariableValueAction_Pdata1);
        AddSortedReferenceNames(data, MyUmlRefs.AddVariableValueAction_Ref2, EaConstants.AddVariableValueAction_Pdata2);
        data.SetPdataEntry(EaConstants.AddVariableValueAction_PdataKey,
            StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaConstants.AddVariableValueAction_PdataKey),
                new[] { EaConstants.AddVariableValueAction_DefaultValue }));
        return true;
    }

    protected override bool Convert_Argument(ToEaDBConversionData data)
    {
        // Only arguments owned by a CallBehaviorAction produce output; for other owners nothing is
        // added before the final return.
        IIntermediateObject owner = GetOwnerObject(data.Original.Object);
        if (owner.GetUmlType() == AllUmlTypes.CallBehaviorAction)
        {
            data.AddToReturn(CreateLinkElements(data.Original.Object, owner));
            // The owner is written again as a t_xref row keyed by this argument's id.
            data.AddToReturn(ConvertToEaTable(owner, EaTable.t_xref, data.Identifier.Id, null, null));
        }

        return data.WithYieldBreak();
    }
}
