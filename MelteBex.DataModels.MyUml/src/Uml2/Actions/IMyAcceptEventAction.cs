using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass AcceptEventAction
   /// </summary>
   public interface IMyAcceptEventAction : IMyAction
   {
      /// <summary>
      /// The triggers for the events that the AcceptEventAction listens for.
      /// </summary>
      [Implementation(ImplementationType.Derive)]
      [Constraint(LowerBound=1,UpperBound=UInt32.MaxValue,IsReadOnly=true,IsDerived=true)]
      IEnumerable<IMyTrigger> Triggers{get; }
      /// <summary>
      /// Pins that can be used to retrieve the data values that arrive with the event occurrences.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"ResultMulti")]
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsReadOnly=true,IsDerived=true)]
      IEnumerable<IMyOutputPin> Results{get; }
      /// <summary>
      /// If true, the AcceptEventAction allows the values of the arriving event structures to be retrieved. (Is, if you will, "unmarshalled".)
      /// </summary>
      [DefaultValue(false)]
      [Constraint(LowerBound=1,UpperBound=1)]
      Boolean IsUnmarshall{get; set;}
   }
}
