using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass CreateLinkObjectAction
   /// </summary>
   public interface IMyCreateLinkObjectAction : IMyCreateLinkAction
   {
      /// <summary>
      /// The link object created by the execution of this action.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"Result")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMyOutputPin Result{get; set;}
   }
}
