/*
 * Converts UML model elements (ports, primitive types, properties, pseudostates, regions,
 * receptions, realizations and several action kinds) into EA database records. Each Convert_
 * method fills the shared ToEaDBConversionData: it picks the target EaTable, the EA type and the
 * object or connector type, copies selected properties and tags from Original into New, and edits
 * ConvertedReferences. Some references are removed from ConvertedReferences once their target id
 * has been written into a property, and new references are added for ids found in tags. Most
 * action converters delegate to Convert_Action or to repeated Convert_ActionPinHolder calls, one
 * per object type and stereotype pair. A method either returns true or returns the result of
 * data.WithYieldBreak().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using NLog;
using MelteBex.WeltaTro.Adapter.ReadEaDB;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;


[SourceScheme("MYUML")]
[TargetScheme("EaDb")]
public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
{
	/// <summary>
	/// Maps a UML port to a t_object row, copies its name, notes, default value and flag
	/// properties, resolves the owning part, classifier and port type, then appends the port's
	/// interface links and navigable owned attributes to the result.
	/// </summary>
	protected override bool Convert_Port(ToEaDBConversionData data)
	{
		IntermediateReference? reference;

		data.Table = EaTable.t_object;
		data.Type = AllEaTypes.PORT;
		data.ObjectType = Resources.ObjectType_Port;

		data.cld(Resources.Object_ObjectName, data.Original.GetProperty(Resources.Object_ObjectName));
		// The port's empty placeholder value is stripped from the notes before they are passed to
		// cld.
		data.cld(Resources.Property_Notes, data.Original.GetProperty(Resources.Property_Notes).WithoutValues(new[] { Resources.PortEmptyValue }));
		data.cld(Resources.Property_Default, data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.exported_element));
		data.cld(Resources.Property_QualifierName, data.Original.GetProperty(Resources.Property_QualifierName, Resources.PortEmptyValue).TrimStuffing());
		data.cld(Resources.Property_NotesFlags, data.Original.GetProperty(Resources.Property_NotesFlags, Resources.PortEmptyValue).TrimStuffing());
		data.cld(Resources.Property_Style, data.Original.GetProperty(Resources.Property_Style, Resources.PortEmptyValue).TrimStuffing());
		data.cld(Resources.Property_Keys, data.Original.GetProperty(Resources.Property_Keys).TrimStuffing().WithoutValues(new[] { Resources.PortIgnoredKeysValue }));
		data.New.SetProperty(Resources.Object_Aggregation, xte(data.Original.Object));

		// The PartWithPort reference is consumed here: its target id becomes IsAggregate and it is
		// removed from ConvertedReferences. Without such a reference, IsAggregate is set to an
		// empty string.
		reference = data.ConvertedReferences.FirstOrDefault(r => r.Source == data.Identifier && r.Property == Resources.Reference_PartWithPort);
		if (reference == null)
		{
			data.New.SetProperty(Resources.Object_IsAggregate, string.Empty);
		}
		else
		{
			data.ConvertedReferences.Remove(reference);
			data.New.SetProperty(Resources.Object_IsAggregate, reference.Target.Id);
		}

		// The classifier tag holds an identifier; it becomes a PortClassifier reference only when
		// SourceRepository can resolve it to an object, so a missing or unknown id adds nothing.
		var classifierId = data.Original.GetTag(Resources.Tag_PortClassifier, string.Empty);
		if (!string.IsNullOrEmpty(classifierId))
		{
			if (SourceRepository.GetObject((Identifier)classifierId) != null)
			{
				data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)classifierId, Resources.Reference_PortClassifier));
			}
		}

		// Only the first outgoing PortType reference is used; with none, PortType is set to an
		// empty string.
		var typeTarget = data.OutReferences.Where(r => r.Property == Resources.Reference_PortType).Select(r => r.Target).FirstOrDefault();
		if (typeTarget != null)
		{
			data.New.SetProperty(Resources.Object_PortType, typeTarget.Id);
		}
		else
		{
			data.New.SetProperty(Resources.Object_PortType, string.Empty);
		}

		// Both link sets are built from data.New, so they see the properties set above.
		data.AddToReturn(CreatePortInterfaceLinks(data.New, EaTable.t_object));

		data.AddToReturn(CreateNavigableOwnedAttributes(data.New, EaTable.t_object));

		return true;
	}

    /// <summary>
    /// Primitive types go to t_object. They return true unless the original's meta info is flagged
    /// as virtual, in which case WithYieldBreak is returned instead.
    /// </summary>
    protected override bool Convert_PrimitiveType(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_object;
        data.ObjectType = Resources.ObjectType_PrimitiveType;
        data.Type = AllEaTypes.PRIMITIVETYPE;

		if (!VirtualObjects.IsFlagged(data.Original.Object.MetaInfo))
			return true;

        return data.WithYieldBreak();
    }

	/// <summary>
	/// Chooses between an object row (part, provided or required interface) and an attribute row
	/// from the aggregation value read from the original, then copies the properties that fit the
	/// chosen type.
	/// </summary>
	protected override bool Convert_Property(ToEaDBConversionData data)
	{
        var aggregation = data.Original.GetProperty(Resources.Property_AggregationRead, string.Empty, Resources.Resources_Property_UmlKind);

        // The fully qualified stereotype name is the profile, the separator and the stereotype
        // name joined together. Elements carrying it are not converted further.
        var hasExchangeItem = data.Original.Object.HasStereotypeByFqn(SourceRepository, Resources.ExchangeItemProfile + Resources.FqnSeparator + Resources.ExchangeItemStereotypeName);
        if (hasExchangeItem)
        {
            return data.WithYieldBreak();
        }

		PropertyKinds kind = uox(aggregation);
		switch (kind)
		{
			case PropertyKinds.None:
				// A property that has no known kind but is itself a port returns true without
				// setting a table or type here.
				if (data.Original.Object.GetUmlType() == AllUmlTypes.Port)
				{
					return true;
				}

				// The doubled braces in the interpolated string leave a literal {0} placeholder,
				// which the logger fills with aggregation. For kind 0 and identifier X the
				// template reads "Convert_Property:0 is unknown for Property X: {0}".
				uoz.Error($"{nameof(Convert_Property)}:{((int)kind)} is unknown for Property {data.Identifier}: {{0}}", aggregation);
				return data.WithYieldBreak();
			case PropertyKinds.ProvidedInterface:
				data.Type = AllEaTypes.PROVIDEDINTERFACE;
				data.Table = EaTable.t_object;
				data.ObjectType = Resources.ObjectType_ProvidedInterface;
				break;
			case PropertyKinds.RequiredInterface:
				data.Type = AllEaTypes.REQUIREDINTERFACE;
				data.Table = EaTable.t_object;
				data.ObjectType = Resources.ObjectType_RequiredInterface;
				data.New.SetMetaInfo(Resources.ObjectTypeMetaKey, Resources.ObjectTypeMetaValueRequiredInterface);
				break;
			case PropertyKinds.Part:
				data.Type = AllEaTypes.PART;
				data.Table = EaTable.t_object;
				data.ObjectType = Resources.ObjectType_Part;
				// The part's EA type is taken from the type tag, or an empty string if that tag is
				// absent.
				data.New.SetProperty(Resources.Property_EAType, data.Original.GetTag(Resources.Property_TypeTag, string.Empty));
				var nativeType = data.Original.GetTag(Resources.Property_NativeType);
				// A null native type means the tag is missing; an empty string still runs this
				// block, which clears the type reference but adds no new one.
				if (nativeType != null)
				{
					// SingleOrDefault throws if the part has more than one outgoing Type
					// reference.
					IntermediateReference? typeReference = data.OutReferences.Where(reference => reference.Property == Resources.Reference_Type).SingleOrDefault();
					var typeReferenceValue = string.Empty;
					if (typeReference != null)
					{
						typeReferenceValue = typeReference.Target.Id;
						if (data.ConvertedReferences.Contains(typeReference))
						{
							// The old Type reference is dropped from ConvertedReferences once its
							// target id has been written into EATypeObjectReference. It is then
							// replaced by a reference to the native type.
							data.ConvertedReferences.Remove(typeReference);
						}
					}

					data.New.SetProperty(Resources.Property_EATypeObjectReference, typeReferenceValue);

					if (!string.IsNullOrEmpty(nativeType))
					{
						data.ConvertedReferences.Add(new IntermediateReference(data.Identifier.Id, nativeType, Resources.Reference_Type));
					}
				}

				var propertyKind = data.Original.GetProperty(Resources.Property_Kind);
				if (propertyKind != null)
				{
					// The kind value is lowercased before it is passed to ieq.
					data.muk.ieq(Resources.Property_LowerAndUpperBound, propertyKind.ToLower(), Resources.Property_Kind, "");
				}

				data.AddToReturn(CreatePortInterfaceLinks(data.New, EaTable.t_object));
				break;
			default:
				data.Type = AllEaTypes.ATTRIBUTE;
				data.Table = EaTable.t_attribute;
				data.ObjectType = Resources.ObjectType_Attribute;
				break;
        }

        // Name and notes are copied for every kind that reaches this point, with the property
        // empty placeholder removed.
        data.cld(Resources.Property_Name, data.Original.GetProperty(Resources.Property_Name).WithoutValues(new[] { Resources.PropertyEmptyValue }));
		data.cld(Resources.Property_Notes, data.Original.GetProperty(Resources.Property_Notes).WithoutValues(new[] { Resources.PropertyEmptyValue }));

		switch (data.Type)
		{
			case AllEaTypes.PART:
			case AllEaTypes.PROVIDEDINTERFACE:
			case AllEaTypes.REQUIREDINTERFACE:
				data.cld(Resources.Property_Style, data.Original.GetTag(Resources.Property_Style, Resources.PropertyEmptyValue).TrimStuffing());
				// Default uses the InitialValue property when present and otherwise the value of
				// the referenced value specification.
				data.cld(Resources.Property_Default, data.Original.GetProperty(Resources.Property_InitialValue, data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.exported_element)));
				data.cld(Resources.Property_QualifierName, data.Original.GetProperty(Resources.Property_QualifierName, Resources.PropertyEmptyValue).TrimStuffing());
				data.cld(Resources.Property_NotesFlags, data.Original.GetProperty(Resources.Property_NotesFlags, Resources.PropertyEmptyValue).TrimStuffing());
				data.New.SetProperty(Resources.Property_Aggregation, xte(data.Original.Object));
				break;
			case AllEaTypes.ATTRIBUTE:
				// Attributes build their links against t_attribute instead of t_object.
				data.AddToReturn(CreatePortInterfaceLinks(data.New, EaTable.t_attribute));
				data.AddToReturn(CreateNavigableOwnedAttributes(data.New, EaTable.t_attribute));
				break;
		}

		return true;
	}

    /// <summary>
    /// Only the EA type is set here; table and object type stay as they are.
    /// </summary>
    protected override bool Convert_ProtocolStateMachine(ToEaDBConversionData data)
    {
        data.Type = AllEaTypes.PROTOCOLSTATEMACHINE;
        return true;
    }

	/// <summary>
	/// Maps a pseudostate to a t_object row whose EA type and meta data type follow its kind.
	/// ObjectNode remains the object type for every kind except Join and Fork.
	/// </summary>
	protected override bool Convert_Pseudostate(ToEaDBConversionData data)
	{
		data.Table = EaTable.t_object;
		data.ObjectType = Resources.ObjectType_ObjectNode; // default behavior, if there is no specific conversion config defined in one of the following switch ifs

		var kind = data.Original.GetProperty(Resources.Property_Kind, string.Empty);
		// An unrecognised kind string maps to None, which is logged and returns WithYieldBreak
		// before any type is set.
		PseudoStateKinds pseudoStateKinds = uow(kind);
		if (pseudoStateKinds == PseudoStateKinds.None)
		{
            uoz.Error("Kind is unknown for Pseudostate {Identifier}: {Kind}", data.Identifier, kind);
            return data.WithYieldBreak();
		}

		switch (pseudoStateKinds)
		{
			case PseudoStateKinds.Choice:
				data.Type = AllEaTypes.CHOICE;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueChoice);
				break;

			case PseudoStateKinds.DeepHistory:
				data.Type = AllEaTypes.DEEPHISTORY;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueDeepHistory);
				break;

			case PseudoStateKinds.EntryPoint:
				data.Type = AllEaTypes.ENTRYPOINT;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueEntryPoint);
				break;

			case PseudoStateKinds.ExitPoint:
				data.Type = AllEaTypes.EXITPOINT;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueExitPoint);
				break;

			case PseudoStateKinds.Initial:
				data.Type = AllEaTypes.INITIAL;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueInitial);
				break;

			case PseudoStateKinds.Junction:
				data.Type = AllEaTypes.JUNCTION;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueJunction);
				// A junction with a non-empty junction tag is turned into a synchronization,
				// overwriting the type and meta data set just above.
				if (!string.IsNullOrEmpty(data.Original.GetTag(Resources.JunctionTaggedValueKey, string.Empty)))
				{
					data.Type = AllEaTypes.SYNCHRONIZATION;
					data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueSynchronization);
				}

				break;

			case PseudoStateKinds.ShallowHistory:
				data.Type = AllEaTypes.SHALLOWHISTORY;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueShallowHistory);
				break;

			case PseudoStateKinds.Join:
			case PseudoStateKinds.Fork:
				// Join and Fork share one synchronization mapping, with their own object type and
				// a pseudo default value.
				data.ObjectType = Resources.ObjectType_Pseudostate_PseudoObjectType;
				data.cld(Resources.Property_Pseudostate_PseudoDefaultValue, Resources.UMLProvider_Base);
				data.Type = AllEaTypes.SYNCHRONIZATION;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueJoinFork);
				return true;

			case PseudoStateKinds.Terminate:
				data.Type = AllEaTypes.TERMINATE;
				data.New.SetMetaInfo(Resources.MetaDataType, Resources.MetaDataValueTerminate);
				return true;

			// Kinds not listed above get the generic PSEUDOSTATE type and keep ObjectNode.
			default:
				data.Type = AllEaTypes.PSEUDOSTATE;
				break;
		}

		return true;
	}

    protected override bool Convert_RaiseExceptionAction(ToEaDBConversionData data)
    {
        Convert_Action(data);
        return true;
    }

    protected override bool Convert_ReadExtentAction(ToEaDBConversionData data)
    {
        Convert_ActionPinHolder(data, Resources.ObjectType_ReadExtentAction, Resources.UmlReadExtentActionStereotype);
        return true;
    }

    protected override bool Convert_ReadIsClassifiedObjectAction(ToEaDBConversionData data)
    {
        // Two Convert_ActionPinHolder calls are made: one with the action's own object type and
        // stereotype, one with the object pin's.
        Convert_ActionPinHolder(data, Resources.ObjectType_ReadIsClassifiedObjectAction, Resources.Resources_ReadIsClassifiedObject_Stereotype);
        Convert_ActionPinHolder(data, Resources.ObjectType_ReadIsClassifiedObjectActionObject, Resources.Resources_ReadIsClassifiedObject_ObjectStereotype);

        // The IsDirect value passed to cld has its ignored value removed first.
        data.cld(Resources.Property_IsDirect, data.Original.GetProperty(Resources.Property_IsDirect).WithoutValues(new[] { Resources.IsDirect_IgnoredValue }));

        return true;
    }

    protected override bool Convert_ReadLinkAction(ToEaDBConversionData data)
    {
        Convert_Action(data);
        return true;
    }

    protected override bool Convert_ReadLinkObjectEndAction(ToEaDBConversionData data)
    {
        Convert_Action(data);
        return true;
    }

    protected override bool Convert_ReadLinkObjectEndQualifierAction(ToEaDBConversionData data)
    {
        Convert_Action(data);
        return true;
    }

    protected override bool Convert_ReadSelfAction(ToEaDBConversionData data)
    {
        Convert_ActionPinHolder(data, Resources.ObjectType_Action, Resources.UmlActionStereotype);
        return true;
    }

    protected override bool Convert_ReadStructuralFeatureAction(ToEaDBConversionData data)
    {
        // Three Convert_ActionPinHolder calls, one each for the action, its object and its result,
        // each with its own object type and stereotype.
        Convert_ActionPinHolder(data, Resources.ObjectType_ReadStructuralFeatureAction, Resources.UmlReadStructuralFeatureActionStereotype);
        Convert_ActionPinHolder(data, Resources.ObjectType_ReadStructuralFeatureActionObject, Resources.UmlReadStructuralFeatureActionObjectStereotype);
        Convert_ActionPinHolder(data, Resources.ObjectType_ReadStructuralFeatureActionResult, Resources.UmlReadStructuralFeatureActionResultStereotype);

		return true;
    }

    protected override bool Convert_ReadVariableAction(ToEaDBConversionData data)
    {
        Convert_ActionPinHolder(data, Resources.ObjectType_ReadVariableAction, Resources.UmlReadVariableActionStereotype);
        return true;
    }

    protected override bool Convert_Realization(ToEaDBConversionData data)
    {
        // Realizations become t_connector rows and set a connector type, not an object type.
        data.Table = EaTable.t_connector;
        data.Type = AllEaTypes.REALISATION;
        data.ConnectorType = Resources.ObjectType_Realization;
        return true;
    }

    /// <summary>
    /// Receptions are stored as operations. The classifier falls back to a default when the
    /// property is absent and is trimmed before it is set.
    /// </summary>
    protected override bool Convert_Reception(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_operation;
        data.Type = AllEaTypes.OPERATION;
        data.New.SetProperty(Resources.Property_Classifier, data.Original.GetProperty(Resources.Property_Classifier, Resources.Reception_DefaultClassifier).TrimStuffing());
        // SingleOrDefault throws if there is more than one Signal reference.
        var reference = SourceRepository.GetOutReferences(data.Identifier, Resources.Reference_Signal).SingleOrDefault();
        if (reference != null)
        {
            // The target is the signal reference's Target formatted with the object id format.
            data.New.SetProperty(Resources.Property_Target, String.Format(Resources.ObjectIdMetaDataFormat, reference.Target));
        }
        else
        {
            // Without a signal reference, the target comes from the Target tag (null if the tag is
            // missing) and an error is still logged.
            data.New.SetProperty(Resources.Property_Target, data.Original.GetTag(Resources.Property_Target, null));
            uoz.Error(Resources.MissingReference_Error + data.Identifier.Id + Resources.Source);
        }

        return true;
    }

	protected override bool Convert_ReclassifyObjectAction(ToEaDBConversionData data)
	{
		Convert_Action(data);
		// Convert_Action runs first; the object pin is then handled by a separate
		// Convert_ActionPinHolder call.
		Convert_ActionPinHolder(data, Resources.ObjectType_ReclassifyObjectActionObject, Resources.UmlReclassifyObjectActionObjectStereotype);

		return true;
	}

	protected override bool Convert_ReduceAction(ToEaDBConversionData data)
	{
		Convert_Action(data);
		return true;
	}

    protected override bool Convert_Region(ToEaDBConversionData data)
    {
        data.Table = EaTable.t_object;
        // Regions are stored as t_object rows with the state machine region object type.
        data.ObjectType = Resources.ObjectType_StateMachineRegion;
        data.Type = AllEaTypes.REGION;
        return true;
    }
    
    protected override bool Convert_RemoveStructuralFeatureValueAction(ToEaDBConversionData data)
    {
        // Five Convert_ActionPinHolder calls, one for the action and one each for its object,
        // value, removeAt and result pins, each with its own object type and stereotype.
        Convert_ActionPinHolder(data, Resources.ObjectType_RemoveStructuralFeatureValueAction, Resources.UmlRemoveStructuralFeatureValueActionStereotype);
        Convert_ActionPinHolder(data, Resources.ObjectType_RemoveStructuralFeatureValueActionObject, Resources.UmlRemoveStructuralFeatureValueActionObjectStereotype);
        Convert_ActionPinHolder(data, Resources.ObjectType_RemoveStructuralFeatureValueActionValue, Resources.UmlRemoveStructuralFeatureValueActionValueStereotype);
        Convert_ActionPinHolder(data, Resources.ObjectType_RemoveStructuralFeatureValueActionRemoveAt, Resources.UmlRemoveStructuralFeatureValueActionRemoveAtStereotype);
        Convert_ActionPinHolder(data, Resources.ObjectType_RemoveStructuralFeatureValueActionResult, Resources.UmlRemoveStructuralFeatureValueActionResultStereotype);
        // IsRemoveDuplicates has its ignored value removed before it is passed to cld.
        data.cld(Resources.Property_IsRemoveDuplicates, data.Original.GetProperty(Resources.Property_IsRemoveDuplicates).WithoutValues(new[] { Resources.IsRemoveDuplicates_IgnoredValue }));
        return true;
    }
}
