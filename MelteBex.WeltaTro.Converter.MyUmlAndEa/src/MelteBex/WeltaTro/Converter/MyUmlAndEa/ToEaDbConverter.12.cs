/*
 * Maps UML element kinds onto EA database targets within ToEaDbConverter. Each Convert_ override
 * takes the shared ToEaDBConversionData and fills in the target table, EA type, object or
 * connector type, properties and specification entries from data.Original. Most overrides set
 * these values and return true. Convert_NamedElement instead runs the element through an ordered
 * series of CheckForStereotype calls, and the first one that matches returns false after choosing
 * a table. Convert_Parameter ends through data.WithYieldBreak() for operation parameters.
 * Convert_Pin also edits data.ConvertedReferences in place.
 */
using System.Linq;

using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Converters.Parameters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
{
    /// <summary>
    /// Uses the UMLCLASS table and object type Object on both paths. Only the EA type and the extra
    /// metadata depend on what the lifeline represents.
    /// </summary>
    protected override bool Convert_Lifeline(ToEaDBConversionData data)
    {
        data.Table = EaTable.UMLCLASS;
        data.ObjectType = EaObjectType.Object;
        // GetRepresentedEaType returns the EA type name of the represented element and gives that
        // element's id through the out parameter.
        var representedEaType = GetRepresentedEaType(data.Original.Object, out var representElementOfLifelineId);
        // Both conditions must hold. A lifeline that represents an Actor but has no id falls
        // through and becomes a CombinedFragment.
        if (representedEaType == AllEaTypes.Actor.ToInvariantString() && representElementOfLifelineId != null)
        {
            data.Type = AllEaTypes.Actor;
            // The represented element's id, not the lifeline's own, is stored as the XMI id
            // reference, so the lifeline is tied to that actor.
            data.New.SetMetaInfo(EaXmiIdRef, representElementOfLifelineId);
            data.AddToReturn(CreateTaggedValuesFromAppliedStereotypeInstances(data.Original.Object));
            return true;
        }

        data.Type = AllEaTypes.CombinedFragment;
        return true;
    }

    protected override bool Convert_LoopNode(ToEaDBConversionData data)
    {
        data.Table = EaTable.UMLCLASS;
        data.Type = AllEaTypes.LoopNode;
        // The object type is CombinedFragment while the EA type is LoopNode, so the two values are
        // set on purpose and do not match.
        data.ObjectType = EaObjectType.CombinedFragment;
        data.New.SetMetaInfo(MetainfoKeyLoopNodeKind, LoopNodeKindValue);
        // When the source has no value for LoopNodeProperty, LoopNodePropertyDefault is written
        // instead.
        data.Specification(LoopNodeProperty, data.Original.GetProperty(LoopNodeProperty, LoopNodePropertyDefault));
        // Each MapValue call passes the target key first and the source key second, and the eight
        // pairs are numbered in step.
        MapValue(data, LoopNodeTargetKey1, LoopNodeSourceKey1);
        MapValue(data, LoopNodeTargetKey2, LoopNodeSourceKey2);
        MapValue(data, LoopNodeTargetKey3, LoopNodeSourceKey3);
        MapValue(data, LoopNodeTargetKey4, LoopNodeSourceKey4);
        MapValue(data, LoopNodeTargetKey5, LoopNodeSourceKey5);
        MapValue(data, LoopNodeTargetKey6, LoopNodeSourceKey6);
        MapValue(data, LoopNodeTargetKey7, LoopNodeSourceKey7);
        MapValue(data, LoopNodeTargetKey8, LoopNodeSourceKey8);

        return true;
    }

    protected override bool Convert_Manifestation(ToEaDBConversionData data)
    {
        // Manifestation is stored as a connector, so ConnectorType is set rather than ObjectType.
        data.Table = EaTable.UML_ITEM_REALIZES;
        data.Type = AllEaTypes.Manifestation;
        data.ConnectorType = EaConnectorType.Manifestation;

        return true;
    }

    protected override bool Convert_MergeNode(ToEaDBConversionData data)
    {
        data.Table = EaTable.UMLCLASS;
        data.Type = AllEaTypes.MergeNode;
        data.ObjectType = EaObjectType.MergeNode;

        return true;
    }

    protected override bool Convert_Model(ToEaDBConversionData data)
    {
        data.Type = AllEaTypes.Model;
        data.Table = EaTable.T_OBJECT;
        return true;
    }

    /// <summary>
    /// Returns true when the element does not belong to the given table, so the caller can move on
    /// to the next check. It counts as belonging when it carries the stereotype named by
    /// stereotypeFqn or when its extended-table meta info equals the table's invariant string.
    /// </summary>
    private bool CheckForStereotype(ToEaDBConversionData data, EaTable table, string? stereotypeFqn = null, bool yieldBreakWhenFound = false)
    {
        var tableAsString = table.ToInvariantString();
        if (stereotypeFqn == null)
        {
            // For a table whose invariant string is T, the default name is built as
            // "assembly,namespace,TStereotype.T".
            stereotypeFqn = $"{UmlAndEaAssemblyName},{UmlAndEaPluginNamespace},{tableAsString}Stereotype.{tableAsString}";
        }
        var currentElementType = data.Original.GetMetaInfo(MetainfoKeyExtendedTable);
        var hasStereotypeByFqn = data.Original.Object.HasStereotypeByFqn(SourceRepository, stereotypeFqn);
        // Either signal is enough to match. Only when both are absent does the check pass on.
        if (!hasStereotypeByFqn && currentElementType != tableAsString)
        {
            return true;
        }

        if (yieldBreakWhenFound)
        {
            // With this flag set, a match returns the yield-break result and leaves Type and Table
            // unchanged.
            return data.WithYieldBreak();
        }
        // On a match, the EA type is cleared to None and the row is sent to the matched table. The
        // false result tells Convert_NamedElement to stop.
        data.Type = AllEaTypes.None;
        data.Table = table;
        return false;
    }

    protected override bool Convert_NamedElement(ToEaDBConversionData data)
    {
        // A Comment goes straight to T_NOTE without any stereotype lookup.
        if (data.Original.Object.GetUmlType() == AllUmlTypes.Comment)
        {
            data.Type = AllEaTypes.None;
            data.Table = EaTable.T_NOTE;
            return false;
        }

        // The checks run in a fixed order and stop at the first match. An element that carries two
        // of these stereotypes therefore ends up in the table checked earlier.
        if (!CheckForStereotype(data, EaTable.T_NOTE))
        {
            return false;
        }

        if (!CheckForStereotype(data, EaTable.Task))
        {
            return false;
        }

        if (!CheckForStereotype(data, EaTable.UML_ELEMENT_RECIVE))
        {
            return false;
        }

        if (!CheckForStereotype(data, EaTable.T_SFETAILS))
        {
            return false;
        }

        if (!CheckForStereotype(data, EaTable.T_DIAGRAM))
        {
            return false;
        }

        if (!CheckForStereotype(data, EaTable.T_CONNECTORTYPE))
        {
            return false;
        }

        if (!CheckForStereotype(data, EaTable.UMLPACKAGE))
        {
            return false;
        }

        // The stereotype name is given explicitly here, so it does not follow the table name. The
        // extended-table meta info is still compared with UMLINSERTFRAGMENTPARAMETER's own string.
        if (!CheckForStereotype(data, EaTable.UMLINSERTFRAGMENTPARAMETER,
                $"{UmlAndEaAssemblyName},{UmlAndEaPluginNamespace},UMLParameterStereotype.UMLParameters"))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.UMLDIAGRAM))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.UMLROWSPECS))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.T_XREF))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.UMLSTEREOTYPE))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.UMLMODEL))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.UMLSIGNAL))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.UMLINSTANCE))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.UMLOCLSTSATETRANSITIONS))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.ProjectionElement))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.PropertyElement))
        {
            return false;
        }
        if (!CheckForStereotype(data, EaTable.ProjectionArea))
        {
            return false;
        }
        // The last check's result is returned as it is. It is true only when none of the tables
        // matched.
        return CheckForStereotype(data, EaTable.InstanceOfSpecification);
    }

    protected override bool Convert_Node(ToEaDBConversionData data)
    {
        data.Table = EaTable.UMLCLASS;
        data.Type = AllEaTypes.Node;
        data.ObjectType = EaObjectType.Node;

        return true;
    }

    protected override bool Convert_ObjectFlow(ToEaDBConversionData data)
    {
        data.Table = EaTable.UML_ITEM_REALIZES;
        data.Type = AllEaTypes.ObjectFlow;
        data.ConnectorType = EaConnectorType.ObjectFlow;
        // GuardString takes the value of the value specification that this element's Guard
        // reference points to in SourceRepository.
        data.New.SetProperty("GuardString", data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.Guard));
        data.Specification(ObjectFlowPropertyKey1, data.Original.GetProperty(ObjectFlowPropertyKey1).CombineWith(ObjectFlowPropertySuffix));
        // As in the line above, the suffix is combined into the looked-up value, not into the
        // lookup key.
        data.Specification(ObjectFlowPropertyKey2, data.Original.GetProperty(ObjectFlowPropertyKey2).CombineWith(ObjectFlowPropertySuffix));
        return true;
    }

    protected override bool Convert_ObjectNode(ToEaDBConversionData data)
    {
        data.Table = EaTable.UMLCLASS;
        data.Type = AllEaTypes.ObjectNode;
        // Only the first key gets ObjectNodePropertySuffix. The second value is passed through
        // unchanged. No object type is set for object nodes.
        data.Specification(ObjectNodePropertyKey1, data.Original.GetProperty(ObjectNodePropertyKey1).CombineWith(ObjectNodePropertySuffix));
        data.Specification(ObjectNodePropertyKey2, data.Original.GetProperty(ObjectNodePropertyKey2));

        return true;
    }

    protected override bool Convert_OpaqueAction(ToEaDBConversionData data)
    {
        // The key is built from AllEaTypes.Gate twice, joined with a dot. The value is the
        // source's OpaqueActionType property. No table or EA type is set here.
        data.Specification($"{AllEaTypes.Gate}.{AllEaTypes.Gate}",
            data.Original.GetProperty(MyUmlReference.OpaqueActionType));
        // nameof yields the literal text "Gate", so the tag must hold exactly that string for the
        // ActionType meta info to be set from a null specification value.
        if (data.Original.GetTag(MyUmlTag.OpaqueActionKeepEaValue) == nameof(AllEaTypes.Gate))
        {
            data.MetaInfoConverter.SetFromSpecification(MetainfoKey.ActionType, null);
        }
        return true;
    }

    protected override bool Convert_Operation(ToEaDBConversionData data)
    {
        data.Table = EaTable.OPERATIONS;
        data.Type = AllEaTypes.Method;
        data.ObjectType = EaObjectType.Operation;
        // Each of the five values is read with EaTypeParser.EaTypeReferenceDelimiter as the second
        // argument and then passed through StripEaType. STUB and STYLE come from tags, and the
        // other three come from properties.
        data.New.SetProperty(EaProperty.SCOPE, data.Original.GetProperty(EaProperty.SCOPE, EaTypeParser.EaTypeReferenceDelimiter).StripEaType());
        data.New.SetProperty(EaProperty.ALLOW_DUPLICATES, data.Original.GetProperty(EaProperty.ALLOW_DUPLICATES, EaTypeParser.EaTypeReferenceDelimiter).StripEaType());
        data.New.SetProperty(EaProperty.STUB, data.Original.GetTag(MyUmlTag.IsStubOperation, EaTypeParser.EaTypeReferenceDelimiter).StripEaType());
        data.New.SetProperty(EaProperty.CLASSIFIER, data.Original.GetProperty(MyUmlReference.ClassifierOperation, EaTypeParser.EaTypeReferenceDelimiter).StripEaType());
        data.New.SetProperty(EaProperty.STYLE, data.Original.GetTag(MyUmlTag.OperationStyle, EaTypeParser.EaTypeReferenceDelimiter).StripEaType());

        return true;
    }

    protected override bool Convert_OutputPin(ToEaDBConversionData data)
    {
        // nameof stores the literal text "OutputPin" as the specification value. No table or type
        // is set.
        data.Specification(MetainfoKeyOutputPin, nameof(AllEaTypes.OutputPin));
        return true;
    }

    protected override bool Convert_Pin(ToEaDBConversionData data)
    {
        data.Table = EaTable.UMLCLASS;
        data.Type = AllEaTypes.ActionPin;
        data.ObjectType = EaObjectType.ActionPin;
        // The pin value comes from GetPinValue on the original object.
        data.New.SetProperty(EaProperty.PinValue, GetPinValue(data.Original.Object));
        data.Specification(PinSpecificationKey1, data.Original.GetProperty(PinSpecificationKey1).CombineWith(PinSpecificationSuffix));
        data.Specification(PinSpecificationKey2, data.Original.GetProperty(PinPropertyKey2).CombineWith(string.Empty));
        data.Specification(PinSpecificationKey3, data.Original.GetTag(PinTagKey3).CombineWith(string.Empty));
        // The Argument tag is a fallback target, used only when there is no value reference.
        var argumentString = data.Original.GetTag(MyUmlReference.Argument);

        // Only the first matching out reference of each kind counts. A missing reference or target
        // leaves the id null.
        var argumentTargetId = data.OutReferences.WhereReferenceKind(MyUmlReference.Argument.GetMyReferenceValue()).FirstOrDefault()?.Target?.Id;
        var valueTargetId = data.OutReferences.WhereReferenceKind(PinValueReferenceKind).FirstOrDefault()?.Target?.Id;

        IntermediateReference? valueSpecArgumentReference = null;
        string? previousArgumentId = null;
        if (!string.IsNullOrEmpty(argumentTargetId))
        {
            // The starting choice is to point the Argument reference at the existing argument
            // target.
            valueSpecArgumentReference = new IntermediateReference(
                data.Identifier,
                (Identifier)argumentTargetId,
                MyUmlReference.Argument.GetMyReferenceValue());
        }

        // Every Argument reference already converted for this pin is removed. Together with the
        // single Add below, this leaves at most one.
        data.ConvertedReferences.RemoveAll(r => r.Source == data.Identifier && r.ReferenceKind == MyUmlReference.Argument.GetMyReferenceValue());

        // Worked cases: with argument target A1 and value target V1, the reference points to V1
        // and A1 is kept as the previous id. If both are A1, the reference stays on A1 and the
        // previous id is null. With no value target but a tag T, the reference points to T and the
        // previous id is A1, or null if there is no argument reference.
        if (string.IsNullOrEmpty(valueTargetId))
        {
            if (!string.IsNullOrEmpty(argumentString))
            {
                valueSpecArgumentReference = new IntermediateReference(
                    data.Identifier,
                    (Identifier)argumentString,
                    MyUmlReference.Argument.GetMyReferenceValue());
                previousArgumentId = argumentTargetId;
            }
        }
        else if (valueTargetId != argumentTargetId)
        {
            valueSpecArgumentReference = new IntermediateReference(
                data.Identifier,
                (Identifier)valueTargetId,
                MyUmlReference.Argument.GetMyReferenceValue());
            previousArgumentId = argumentTargetId;
        }

        // This stores the argument target that was replaced, or null when the reference was not
        // redirected.
        data.New.SetProperty($"{MyUmlReference.MessageSort}{MyMetainfoKeyResolveParameterNameAsAttributeName}", previousArgumentId);

        if (valueSpecArgumentReference != null)
        {
            data.ConvertedReferences.Add(valueSpecArgumentReference);
        }

        return true;
    }

    protected override bool Convert_Package(ToEaDBConversionData data)
    {
        data.Type = AllEaTypes.Package;
        data.Table = EaTable.T_OBJECT;
        data.ObjectType = EaObjectType.Package;
        // The default is false.ToString(), which is "False" with a capital letter, and it is
        // passed through StripEaType like a found value.
        data.New.SetProperty(EaProperty.IS_ROOT, data.Original.GetProperty(MyUmlReference.Root, false.ToString()).StripEaType());
        // The third argument, MyMetainfoKeyCombineMultipleValuesWithString, goes with an
        // empty-string default.
        data.New.SetProperty(EaProperty.NOTES, data.Original.GetProperty(MyUmlReference.PackagedElement, string.Empty, MyMetainfoKeyCombineMultipleValuesWithString));
        // A package with no Named value gets DefaultPackageName.
        data.New.SetProperty(EaProperty.Name, data.Original.GetProperty(MyUmlReference.Named, DefaultPackageName));
        data.Specification(PackageSpecificationKey, data.Original.GetProperty(PackageSpecificationKey).CombineWith(string.Empty));

        return true;
    }

    protected override bool Convert_PackageImport(ToEaDBConversionData data)
    {
        data.Table = EaTable.UML_ITEM_REALIZES;
        data.Type = AllEaTypes.PackageImport;
        return true;
    }

    protected override bool Convert_PackageMerge(ToEaDBConversionData data)
    {
        data.Table = EaTable.UML_ITEM_REALIZES;
        data.Type = AllEaTypes.PackageMerge;
        return true;
    }

    protected override bool Convert_Parameter(ToEaDBConversionData data)
    {
        data.Table = EaTable.UMLPARAMETERS;
        data.Type = AllEaTypes.Parameter;
        data.ObjectType = EaObjectType.Parameter;

        var owningElement = GetOwningElement(data.Original.Object);
        // A parameter owned by an operation is not converted as a parameter row. Its stereotype
        // tagged values and a UMLTAGGEDVALUE reference on the owner are returned, and the method
        // yields break. The type, default and direction lines below are then skipped.
        if (owningElement.GetUmlType() == AllUmlTypes.Operation)
        {
            data.AddToReturn(CreateTaggedValuesFromAppliedStereotypeInstances(data.Original.Object, owningElement, data.OutReferences));
            data.AddToReturn(CreateTableReference(owningElement, EaTable.UMLTAGGEDVALUE, data.Identifier.Id));
            return data.WithYieldBreak();
        }

        data.Specification(MetainfoKeyParameterType, GetParameterType(data.Original.Object));
        data.Specification(MetainfoKeyParameterDefault, GetParameterDefault(data.Original.Object));
        data.Specification(ParameterPropertyKey1, data.Original.GetProperty(ParameterPropertyKey1).CombineWith(ParameterPropertySuffix1));
        data.Specification(ParameterPropertyKey2, data.Original.GetProperty(ParameterPropertyKey2).CombineWith(ParameterPropertySuffix2));
        // The default comes from the value specification referenced through DefaultValue, the same
        // way the guard is read for object flows.
        data.New.SetProperty(EaProperty.Default, data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.DefaultValue));
        // The direction defaults to "in" in lower case when the source has no direction kind.
        var directionKind = data.Original.GetProperty(MyUmlReference.DirectionKindOfParameter,
            ParameterDirectionKinds.@in.ToInvariantString()!.ToLower());
        data.New.SetProperty(EaProperty.Direction,
                directionKind);

        return true;
    }
}
