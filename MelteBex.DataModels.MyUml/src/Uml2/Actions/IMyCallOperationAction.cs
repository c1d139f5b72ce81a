using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass CallOperationAction
   /// </summary>
   public interface IMyCallOperationAction : IMyCallAction
   {
      /// <summary>
      /// Operation to be performed as a result of the invocation.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"Operation")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMyOperation Operation{get; set;}
      /// <summary>
      /// The target object on which the Operation is invoked.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"ActionTarget")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMyInputPin Target{get; set;}
   }
}
