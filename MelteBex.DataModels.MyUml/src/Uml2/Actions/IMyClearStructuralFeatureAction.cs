using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass ClearStructuralFeatureAction
   /// </summary>
   public interface IMyClearStructuralFeatureAction : IMyStructuralFeatureAction
   {
      /// <summary>
      /// Returns the object as modified by the execution of this action.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"Result")]
      [Constraint(LowerBound=0,UpperBound=1)]
      IMyOutputPin Result{get; set;}
   }
}
