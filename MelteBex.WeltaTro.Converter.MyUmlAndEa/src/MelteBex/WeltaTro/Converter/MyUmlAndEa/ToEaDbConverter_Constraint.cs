/*
 * Converts a constraint along one of two paths. When the original's
 * "ConditionConstraintOrOpaqueExpression" meta info is "OpaqueExpression", the constraint becomes
 * a StateNodeGuard element carrying FormalBody and Body, with one reference per non-empty
 * NameOfValue tag. Otherwise the value-specification text goes into Description, and the owner's
 * table from xta selects the target table and type and which properties are copied. An unhandled
 * owner table is logged as an error, and the method still returns true.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_Constraint(Conversion.ToEaDBConversionData data)
      {
         bool hasProperty;
         // This owned value-specification text becomes FormalBody on the expression path or
         // Description on the other path.
         string ocDataType = data.Identifier.GetOwnedValueSpecificationValue(SourceRepository);
         string helper = data.Original.GetMetaInfo("ConditionConstraintOrOpaqueExpression");
         if (!string.IsNullOrEmpty(helper) && helper == "OpaqueExpression")
         {
            data.New.SetProperty("FormalBody", ocDataType);
            data.Type = AllEaTypes.StateNodeGuard;
            data.Table = EaTable.ProductionWeltaTroElement;
            string literal = data.Original.GetProperty(MyUmlTags.Literal, string.Empty, "Value");
            data.New.SetProperty("Body", literal);
            hasProperty = false;
            // Each non-empty tag value is cast to an Identifier and returned as a "StateNodeGuard"
            // reference from this constraint. Empty values are skipped.
            foreach (var tag in data.Original.Object.GetTags(nvx.xvt(MyUmlTags.NameOfValue, MyUmlProfile.Name, MyUmlProfile.GuidString)))
            {
               if (!string.IsNullOrEmpty(tag.Value))
               {
                  hasProperty = true;
                  data.AddToReturn(new IntermediateReference(data.Identifier, (Identifier)tag.Value, "StateNodeGuard"));
               }
            }
            // SkipPdata4 is set only when at least one reference was added.
            if (hasProperty)
            {
               data.SkipPdata4 = true;
            }
         }
         else
         {
            data.New.SetProperty("Description", ocDataType);
            EaTable ownerTable = xta(data.Identifier);
            // The owner's table decides the mapping. For example, a constraint owned by an
            // Association row becomes a ConnectorConstraint of type ConstraintObjFlow.
            switch (ownerTable)
            {
               case EaTable.State:
                  data.Type = AllEaTypes.ConstraintGlue;
                  data.Table = EaTable.DiagramObject;
                  data.New.SetProperty("Notes", data.Original.GetProperty(MyUmlTags.Literal, string.Empty, "Value"));
                  data.New.SetProperty("EA_ElementName", data.Original.GetProperty(MyUmlTags.EaElementName, string.Empty));
                  break;
               case EaTable.ProductionWeltaTroElement:
                  data.Table = EaTable.ObjectConstraint;
                  data.Type = AllEaTypes.StateNodeGuard;
                  data.New.SetProperty("EA_ElementName", data.Original.GetProperty(MyUmlTags.EaElementName, string.Empty));
                  data.New.SetProperty("ConstraintNotes", data.Original.GetProperty(MyUmlTags.Literal, string.Empty, "Value"));
                  // ConstraintType falls back to "Invariant" and Status to "" when the properties
                  // are absent.
                  data.New.SetProperty("ConstraintType", data.Original.GetProperty("constraintType", "Invariant", "Value"));
                  data.New.SetProperty("Status", data.Original.GetProperty("status", string.Empty, "Value"));
                  break;
               case EaTable.Association:
                  data.Type = AllEaTypes.ConstraintObjFlow;
                  data.Table = EaTable.ConnectorConstraint;
                  data.New.SetProperty("EA_ElementName", data.Original.GetProperty(MyUmlTags.EaElementName, string.Empty));
                  data.New.SetProperty("ConstraintNotes", data.Original.GetProperty(MyUmlTags.Literal, string.Empty, "Value"));
                  break;
               case EaTable.Parameter:
                  data.Type = AllEaTypes.ConstraintNote;
                  data.Table = EaTable.ParameterConstraint;
                  // Unlike the other branches, a missing element name defaults to null here.
                  data.New.SetProperty("Constraint", data.Original.GetProperty(MyUmlTags.EaElementName, null));
                  data.New.SetProperty("Notes", data.Original.GetProperty(MyUmlTags.Literal, string.Empty, "Value"));
                  break;
               // For other owners, Description is already set but Table and Type keep their
               // incoming values.
               default:
                  uoz.Error("Could not (yet) convert Constraint {id} to an EA class - owner table: {table}", data.Identifier, ownerTable);
                  break;
            }
         }

         return true;
      }
   }
}
