using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass CallBehaviorAction
   /// </summary>
   public interface IMyCallBehaviorAction : IMyCallAction
   {
      /// <summary>
      /// The Behavior to call.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"Behavior")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMyBehavior Behavior{get; set;}
   }
}
