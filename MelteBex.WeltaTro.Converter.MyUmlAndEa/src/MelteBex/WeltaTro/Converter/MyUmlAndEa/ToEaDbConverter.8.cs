/*
 * Maps individual MyUml element kinds onto Enterprise Architect database rows, with each Convert_
 * override filling the shared ToEaDBConversionData that the caller passes in. A handler sets the
 * target table (t_object or t_connector), the EA type and the object or connector type string,
 * then copies source properties and tags into metadata. Several handlers also rewrite
 * data.ConvertedReferences, replacing references of one type with a single reference built from a
 * tag, but only when SourceRepository resolves that tag. Some add extra rows through AddToReturn,
 * and Convert_AcceptCallAction reuses Convert_Action.
 */
using System;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using NLog;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
  public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
  {
    #region Convert Helpers

    /// <summary>Converts the abstraction.</summary>
    /// <param name="data">ToEaDBConversionParameters.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_Abstraction(ToEaDBConversionData data)
    {
      // Abstractions become connector rows, so they get a ConnectorType rather than an ObjectType.
      data.Table = EaTable.t_connector;
      data.Type = AllEaTypes.Connector;
      data.ConnectorType = @"Abstraction";

      return true;
    }

    /// <summary>Converts the accept call action.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_AcceptCallAction(ToEaDBConversionData data)
    {
      // The accept call action takes every setting made by Convert_Action; that call's return
      // value is ignored and true is returned regardless.
      Convert_Action(data);

      return true;
    }

    /// <summary>Converts the accept event action.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_AcceptEventAction(ToEaDBConversionData data)
    {
      // The triggers property is semicolon-separated, so a value such as "a;b" is stored as the
      // two meta values "a" and "b".
      data.AddMeta(@"triggers", data.Original.GetProperty(@"triggers", null, null).Split(@";"));

      return true;
    }

    /// <summary>Converts the action.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_Action(ToEaDBConversionData data)
    {
      data.Table = EaTable.t_object;
      data.Type = AllEaTypes.Action;
      data.ObjectType = @"Action";

      // Action is the default; when the source meta class is Partition, both values are overridden
      // and the obeysLocalConceptPreconditions and umlType meta are not added.
      if (data.Original.GetMetaInfo(@"umlMetaClass") == @"Partition")
      {
        data.Type = AllEaTypes.Partition;
        data.ObjectType = @"Partition";
      }
      else
      {
        // Unlike the other list properties in this file, this one is split on commas.
        data.AddMeta(@"obeysLocalConceptPreconditions", data.Original.GetProperty(@"obeysLocalConceptPreconditions", null, null).Split(@","));
        data.AddMeta(@"umlType", data.Original.Object.GetUmlType().ToString());
      }

      string mECcScript = data.Original.GetTag(@"MECcScript", null, null);
      // Existing AssociatedWith references stay untouched unless the MECcScript tag is non-empty
      // and names an object that exists in the source repository.
      if (!(string.IsNullOrEmpty(mECcScript)) && !(SourceRepository.GetObject((Identifier)mECcScript) is null))
      {
        // Removing first and then adding leaves exactly one AssociatedWith reference, pointing at
        // the script.
        data.ConvertedReferences.RemoveAll(reference => reference.Type == @"AssociatedWith");
        data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)mECcScript, @"AssociatedWith"));
      }

      return true;
    }

    /// <summary>Converts the action input pin.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_ActionInputPin(ToEaDBConversionData data)
    {
      // Only the meta class is overridden here; table and type are left to whatever else handles
      // the element.
      data.AddMeta(@"umlMetaClass", @"CentralBufferNode");
      return true;
    }

    /// <summary>Converts the activity.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_Activity(ToEaDBConversionData data)
    {
      data.Table = EaTable.t_object;
      data.Type = AllEaTypes.Activity;
      // This marker is written straight onto the new object rather than collected through AddMeta.
      data.New.SetMetaInfo(@"umlMetaClassNonImported", @"Activity");

      data.ObjectType = @"Activity";
      data.AddMeta(@"isSingleExecution", data.Original.GetTag(@"IsSingleExecution", null, null));
      data.AddMeta(@"isReadOnly", data.Original.GetTag(@"IsReadOnly", null, null));
      {
        string specificationId = data.Original.GetTag(@"SpecificationId", null, null);
        // Same replace-only-if-resolvable pattern as the MECcScript handling in Convert_Action,
        // here for the specification reference.
        if (!string.IsNullOrEmpty(specificationId) && !(SourceRepository.GetObject((Identifier)specificationId) is null))
        {
          data.ConvertedReferences.RemoveAll(reference => reference.Type == @"ResolvedProjectSpecIdentifier");
          data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)specificationId, @"ResolvedProjectSpecIdentifier"));
        }

        // Set resolved stereotype reference
        IntermediateReference stereotypeAppllication = SourceRepository.GetOutReferences(data.Identifier, "ActivityHasStereotypeApplication").SingleOrDefault();
        // The lookup above uses SingleOrDefault, so no stereotype application yields null and
        // skips the entry, while more than one would throw.
        if (stereotypeAppllication is not null)
        {
          // The stereotype application's target id is stored as a ResolvedStereotypeReference
          // object property of the new activity.
          data.AddToReturn(CreateObjectPropertyEntry(data.New.Object, EaTable.t_objectproperties, "ResolvedStereotypeReference", "ImportExternal", "0", stereotypeAppllication.Target.Id, "", null));
        }
      }

      // Both properties are semicolon-separated lists stored as multi-valued meta.
      data.AddMeta(@"xefTags", data.Original.GetProperty(@"xefTags", null, null).Split(@";"));
      data.AddMeta(@"plantUmlNotation", data.Original.GetProperty(@"plantUmlNotation", null, null).Split(@";"));
      return true;
    }

    /// <summary>Converts the activity final node.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_ActivityFinalNode(ToEaDBConversionData data)
    {
      data.Table = EaTable.t_object;
      data.ObjectType = @"FinalState";
      data.Type = AllEaTypes.ActivityFinal;
      // EA stores the node as a FinalState object, and the UML meta class is kept on the new
      // object so the node kind is not lost.
      data.New.SetMetaInfo(@"umlMetaClass", @"ActivityFinalNode");

      return true;
    }
    
    protected override bool Convert_ActivityParameterNode(ToEaDBConversionData data)
    {
      data.Type = AllEaTypes.ObjectNode;
      data.ObjectType = @"ActivityParameterNode";
      {
        // SingleOrDefault gives null when the node has no ValueSpecification out reference, and
        // the block is skipped; more than one such reference would throw.
        Identifier valueSpecificationId = data.OutReferences.Where(reference => reference.Type == @"ValueSpecification").Select(reference => reference.Target).SingleOrDefault();
        if (valueSpecificationId != null)
        {
          if (SourceRepository.GetObject(valueSpecificationId) is { } valueSpecification)
          {
            // The xref GUID is built from the node's own id and the ValueSpecification label, and
            // the cross-reference entry links it to the specification's external id.
            string xrefGuid = MelteBex.WeltaTro.Contracts.GuidGenerator.GetGuid(data.Identifier.Id, @"ValueSpecification");
            StoreExternalIdInXrefEntry(data, valueSpecification.Identifier.Id, xrefGuid, @"ValueSpecification");
            string valueSpecificationPlantUml = GetValueSpecificationPlantUml(valueSpecification);
            data.New.SetProperty(@"ValueSpecification", valueSpecificationPlantUml);
            string defaultValue = valueSpecification.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.DefaultValue, null);
            // Splitting on an empty separator does not divide the string; it wraps the whole
            // default value as a single-element array, e.g. "42" becomes ["42"].
            data.AddMeta(@"umlDefaultValue", defaultValue.Split(string.Empty));
            string defaultValueBody = valueSpecification.GetPropertyValue(@"body", @"OpaqueExpression", "");
            // The opaque-expression body is lowercased before being wrapped the same way; a null
            // body yields null meta.
            data.AddMeta(@"umlDefaultValuePlantUml", defaultValueBody != null ? defaultValueBody.ToLower().Split(string.Empty) : null);
          }

        }
      }

      return true;
    }

    /// <summary>Converts the activity partition.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_ActivityPartition(ToEaDBConversionData data)
    {
      data.Table = EaTable.t_object;
      data.ObjectType = @"Partition";
      // Both flags are read with ActivityPartition passed as the second GetProperty argument.
      data.AddMeta(@"isDimension", data.Original.GetProperty(@"isDimension", @"ActivityPartition", null));
      data.AddMeta(@"isExternal", data.Original.GetProperty(@"isExternal", @"ActivityPartition", null));
      data.Type = AllEaTypes.SwimLanePartition;

      return true;
    }

    /// <summary>Converts the actor.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_Actor(ToEaDBConversionData data)
    {
      data.Table = EaTable.t_object;
      data.ObjectType = @"Actor";
      data.Type = AllEaTypes.Actor;

      return true;
    }

    /// <summary>Converts the add structural feature value action.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_AddStructuralFeatureValueAction(ToEaDBConversionData data)
    {
      // Each call pairs a lower-case source reference name with its capitalised counterpart; this
      // action converts five references, including the optional insertAt.
      ConvertReference(data, @"structuralFeature", @"StructuralFeature");
      ConvertReference(data, @"object", @"Object");
      ConvertReference(data, @"value", @"Value");
      ConvertReference(data, @"result", @"Result");
      ConvertReference(data, @"insertAt", @"InsertAt");

      // The action id reference is a semicolon-separated list.
      data.AddMeta(@"actionIdref", data.Original.GetProperty(@"actionIdref", null, null).Split(@";"));

      return true;
    }

    /// <summary>Converts the variable value action.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_AddVariableValueAction(ToEaDBConversionData data)
    {
      ConvertReference(data, @"variable", @"Variable");
      ConvertReference(data, @"value", @"Value");

      // Only the variable and value references apply here; the variable id reference is split on
      // semicolons like the other list properties.
      data.AddMeta(@"variableIdref", data.Original.GetProperty(@"variableIdref", null, null).Split(@";"));

      return true;
    }

    /// <summary>Converts the argument.</summary>
    /// <param name="data">The data.</param>
    /// <returns>A bool.</returns>
    protected override bool Convert_Argument(ToEaDBConversionData data)
    {
      // Extra rows are produced only when the block found for the argument is a Property; other
      // block kinds add nothing.
      IIntermediateObject typedBlock = FindTypedBlock(data.Original.Object);
      if (typedBlock.GetUmlType() == AllUmlTypes.Property)
      {
        data.AddToReturn(CloneBlockConnector(data.Original.Object, typedBlock));
        // The object property row belongs to the typed block but is keyed by the argument's
        // identifier.
        data.AddToReturn(CreateEntry(typedBlock, EaTable.t_objectproperties, data.Identifier.Id, null, null));
      }

      // Unlike the other handlers, this one returns WithYieldBreak rather than plain true, so its
      // result depends on the conversion data.
      return data.WithYieldBreak();
    }
    #endregion
  }
}
