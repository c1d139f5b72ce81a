using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass AddVariableValueAction
   /// </summary>
   public interface IMyAddVariableValueAction : IMyWriteVariableAction
   {
      /// <summary>
      /// Indicates whether new values are inserted in the variable in existing positions, overwriting the old values at these positions, or inserted at specified or end positions in the variable.
      /// </summary>
      [DefaultValue(false)]
      [Constraint(LowerBound=1,UpperBound=1)]
      Boolean IsReplaceAll{get; set;}
      /// <summary>
      /// An optional input value pin used to determine the position in an ordered variable where new values are to be inserted. The position is indicated by an Integer greater than 0 and less than the upper bound of the multivalued target. If the addVariableValue action has isReplaceAll=true, then the old value at this position in the variable is replaced with the assigned value. If absent (indicated by an empty pin), then the values are added at the end. (Note that such a pin will be ignored if the variable is unordered).
      /// </summary>
      [Implementation(ImplementationType.Automatic,"ActionInsertAt")]
      [Constraint(LowerBound=0,UpperBound=1)]
      IMyInputPin InsertAt{get; set;}
   }
}
