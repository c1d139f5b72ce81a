/*
 * Provides per-kind overrides for a UML-to-EA database converter. Each Convert_ method fills the
 * shared ToEaDBConversionData with a target type, table, and object or connector type, and may add
 * meta info or pdata entries. Comment and ConditionalNode also read tags or owned objects from the
 * source and queue extra references or child and tagged elements through AddToReturn. Every method
 * here returns true.
 */
using System;
using System.Linq;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
  public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
  {
    protected override bool Convert_ClearStructuralFeatureAction(ToEaDBConversionData data)
    {
      // The three calls run in a fixed order. Each pairs a StructuralFeature flag property name
      // with the matching EaActivityType name.
      AddSortedReferenceNames(data, nameof(StructuralFeature.IsDerived), nameof(EaActivityType.DERIVED));
      AddSortedReferenceNames(data, nameof(StructuralFeature.IsOrdered), nameof(EaActivityType.ORDERED));
      AddSortedReferenceNames(data, nameof(StructuralFeature.IsUnique), nameof(EaActivityType.UNIQUE));

      return true;
    }

    protected override bool Convert_Collaboration(ToEaDBConversionData data)
    {
      // Collaboration maps to STATE, while CollaborationUse below maps to STATUSNODE, though both
      // use the BEHAVIOR table.
      data.Type = AllEaTypes.STATE;
      data.Table = EaTable.BEHAVIOR;
      data.ObjectType = "Collaboration";

      return true;
    }

    protected override bool Convert_CollaborationUse(ToEaDBConversionData data)
    {
      data.Type = AllEaTypes.STATUSNODE;
      data.Table = EaTable.BEHAVIOR;
      data.ObjectType = "CollaborationUse";

      return true;
    }

    protected override bool Convert_CombinedFragment(ToEaDBConversionData data)
    {
      // No Table is set here, unlike most other element kinds in this file.
      data.Type = AllEaTypes.CONSTRAINT;
      // The InteractionOperator property is turned into an enum item value, with SEQ passed to
      // ToEnumItemValue, and stored in invariant form as FEATURETYPE meta info.
      data.New.SetMetaInfo("FEATURETYPE", data.Original.GetProperty(nameof(CombinedFragment.InteractionOperator)).ToEnumItemValue(InteractionOperatorKind.SEQ).ToInvariantString());
      data.ObjectType = "CombinedFragment";
      return true;
    }

    protected override bool Convert_Comment(ToEaDBConversionData data)
    {
      data.Table = EaTable.BEHAVIOR;
      data.Type = AllEaTypes.NOTE;
      data.ObjectType = "Comment";

      // Becomes true once any non-empty References tag produces a reference, so it records that at
      // least one reference was emitted.
      var hasMissing = false;
      // Each non-empty tag value is cast to an Identifier and returned as a References link from
      // this comment. Empty values are skipped.
      foreach (var refTag in data.Original.Object.GetTags(DelimitedStringExtensions.PrependWithDelimiter(nameof(IntermediateObject.References), "", "")))
      {
        if (!string.IsNullOrEmpty(refTag.Value))
        {
          hasMissing = true;
          data.AddToReturn(new IntermediateReference(data.Identifier, (Identifier)refTag.Value, nameof(IntermediateObject.References)));
        }
      }
      // Non-empty PropertyReferences tags only set SkipPdata2 and add links. They do not affect
      // the NOTEREDITOR flag below.
      foreach (var pdataRefTag in data.Original.Object.GetTags(DelimitedStringExtensions.PrependWithDelimiter(nameof(IntermediateObject.PropertyReferences), "", "")))
      {
        if (!string.IsNullOrEmpty(pdataRefTag.Value))
        {
          data.SkipPdata2 = true;
          data.AddToReturn(new IntermediateReference(data.Identifier, (Identifier)pdataRefTag.Value, nameof(IntermediateObject.PropertyReferences)));
        }
      }
      // Runs only when the References loop emitted at least one reference.
      if (hasMissing)
      {
        data.New.SetMetaInfo("NOTEREDITOR", "Active");
        data.SkipPdata4 = true;
      }
      return true;
    }

    protected override bool Convert_CommunicationPath(ToEaDBConversionData data)
    {
      data.Type = AllEaTypes.ASSOCIATION;
      data.ConnectorType = "CommunicationPath";
      return true;
    }

    protected override bool Convert_Component(ToEaDBConversionData data)
    {
      data.Table = EaTable.BEHAVIOR;
      data.Type = AllEaTypes.COMPONENT;
      data.ObjectType = "Component";
      // NullIfContainedIn with a single empty-string entry stores an empty source-code value as
      // null rather than "".
      data.SetPdataEntry(nameof(ProgrammingLanguageExecutionOrSimulationResultOrSpace.ProgrammingLanguageSourceCode), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(nameof(ProgrammingLanguageExecutionOrSimulationResultOrSpace.ProgrammingLanguageSourceCode)), new[] { string.Empty }));
      return true;
    }

    /// <summary>
    /// No type, table or metadata is set, so the incoming data passes through unchanged.
    /// </summary>
    protected override bool Convert_ComponentRealization(ToEaDBConversionData data)
    {
      return true;
    }

    protected override bool Convert_ConditionalNode(ToEaDBConversionData data)
    {
      data.Table = EaTable.BEHAVIOR;
      data.Type = AllEaTypes.DECISION;
      data.ObjectType = nameof(ConditionalNode);
      data.New.SetMetaInfo("FEATURETYPE", "Condition");
      // " AND " is given to GetProperty for both the decision inputs and the decision outputs.
      data.SetPdataEntry(nameof(ConditionalNode.DecisionInputs), data.Original.GetProperty(nameof(ConditionalNode.DecisionInputs), " AND "));
      data.SetPdataEntry(nameof(ConditionalNode.DecisionOutputs), data.Original.GetProperty(nameof(ConditionalNode.DecisionOutputs), " AND "));
      AddSortedReferenceNames(data, "", "");

      // Only owned objects of UML type CONTROLFLOW are processed, and all other owned objects are
      // skipped.
      foreach (var connectionIdentifier in SourceRepository.GetOwned(data.Identifier))
      {
        var connection = SourceRepository.GetObject(connectionIdentifier);
        if (connection.GetUmlType() != AllUmlTypes.CONTROLFLOW) continue;

        // Builds "id~guard". For example, connection id E1 with guard x>0 gives "E1~x>0".
        var outputInput = $"{connection.Identifier.Id}~{connection.GetPropertyValue(nameof(ActivityEdge.Guard), "Connection", "")}";
        data.AddToReturn(CreateChildElements(data.New.Object, EaTable.BEHAVIOR, nameof(ConditionalNode), connection.Identifier.Id, "INPUT_OUTPUT", outputInput, null, null));

        // Targets of each reference kind are joined with "|", so targets A and B give "A|B". An
        // empty join yields "", and no tagged element is created. Each tagged element is keyed by
        // the connection's id.
        var oppositeTo = string.Join("|", SourceRepository.GetOutReferences(connectionIdentifier, nameof(ConditionalNode.OppositeTo)).Select(identifier => identifier.IdentifierTarget));
        if (oppositeTo != "")
          data.AddToReturn(CreateTaggedElements(data.New, EaTable.OBJECT, "OppositeTo", oppositeTo, connectionIdentifier.Id));
        var outgoings = string.Join("|", SourceRepository.GetOutReferences(connectionIdentifier, nameof(ConditionalNode.Outgoings)).Select(identifier => identifier.IdentifierTarget));
        if (outgoings != "")
          data.AddToReturn(CreateTaggedElements(data.New, EaTable.OBJECT, "Outgoings", outgoings, connectionIdentifier.Id));
        var incomings = string.Join("|", SourceRepository.GetOutReferences(connectionIdentifier, nameof(ConditionalNode.Incomings)).Select(identifier => identifier.IdentifierTarget));
        if (incomings != "")
          data.AddToReturn(CreateTaggedElements(data.New, EaTable.OBJECT, "Incomings", incomings, connectionIdentifier.Id));
        var output = string.Join("|", SourceRepository.GetOutReferences(connectionIdentifier, nameof(ConditionalNode.Outputs)).Select(identifier => identifier.IdentifierTarget));
        if (output != "")
          data.AddToReturn(CreateTaggedElements(data.New, EaTable.OBJECT, "Output", output, connectionIdentifier.Id));
        var input = string.Join("|", SourceRepository.GetOutReferences(connectionIdentifier, nameof(ConditionalNode.Inputs)).Select(identifier => identifier.IdentifierTarget));
        if (input != "")
          data.AddToReturn(CreateTaggedElements(data.New, EaTable.OBJECT, "Input", input, connectionIdentifier.Id));
        // Only the first DefaultConnection target is used. FirstOrDefault yields null when there
        // is none, so no child element is added.
        var defaultConnector = SourceRepository.GetOutReferences(connectionIdentifier, nameof(ConditionalNode.DefaultConnection)).Select(identifier => identifier.IdentifierTarget).FirstOrDefault();
        if (defaultConnector != null)
          data.AddToReturn(CreateChildElements(data.New.Object, EaTable.OBJECT, nameof(ConditionalNode), "DefaultConnection", connectionIdentifier.Id, defaultConnector.Id, nameof(ConditionalNode.DefaultConnection), null));
      }

      return true;
    }
  }
}
