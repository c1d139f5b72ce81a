using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass AddStructuralFeatureValueAction
   /// </summary>
   public interface IMyAddStructuralFeatureValueAction : IMyWriteStructuralFeatureAction
   {
      /// <summary>
      /// Specifies whether existing values of the structural feature are to be removed before adding the new value.
      /// </summary>
      [DefaultValue(false)]
      [Constraint(LowerBound=1,UpperBound=1)]
      Boolean IsReplaceAll{get; set;}
      /// <summary>
      /// If present, the input value of this pin indicates the position in an ordered structural feature where new values are to be inserted. The position is indicated by an Integer greater than 0 and less than the upper bound of the multivalued target. If absent (empty), the values is added at the end.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"ActionInsertAt")]
      [Constraint(LowerBound=0,UpperBound=1)]
      IMyInputPin InsertAt{get; set;}
   }
}
