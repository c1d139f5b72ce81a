using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass CreateObjectAction
   /// </summary>
   public interface IMyCreateObjectAction : IMyAction
   {
      /// <summary>
      /// The Classifier to be instantiated.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"Type")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMyClassifier Classifier{get; set;}
      /// <summary>
      /// OutputPin that results in the newly created object.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"Result")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMyOutputPin Result{get; set;}
   }
}
