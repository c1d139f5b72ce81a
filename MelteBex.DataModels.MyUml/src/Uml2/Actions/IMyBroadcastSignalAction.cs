using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass BroadcastSignalAction
   /// </summary>
   public interface IMyBroadcastSignalAction : IMyInvocationAction
   {
      /// <summary>
      /// The Signal that is to be sent to the targets.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"Type")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMySignal Signal{get; set;}
   }
}
