using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass Action
   /// </summary>
   [Class(isAbstract:true)]
   public interface IMyAction : IMyExecutableNode
   {
      /// <summary>
      /// The pins on the action that take input values for the action. Any input value required for the action may make additional input pins available, in a subclass.
      /// </summary>
      [Implementation(ImplementationType.Derive)]
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsReadOnly=true,IsDerived=true)]
      IEnumerable<IMyInputPin> Inputs{get; }
      /// <summary>
      /// The pins on the action that hold output values resulting from action execution. Any output value produced by the action may make additional output pins available, in a subclass.
      /// </summary>
      [Implementation(ImplementationType.Derive)]
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsReadOnly=true,IsDerived=true)]
      IEnumerable<IMyOutputPin> Outputs{get; }
      /// <summary>
      /// The classifier that owns the behavior of which this action is a part.
      /// </summary>
      [Constraint(LowerBound=0,UpperBound=1,IsDerived=true,IsReadOnly=true)]
      IMyClassifier Context{get; }
      /// <summary>
      /// If an action is reentrant, then any number of invocations of the action may be concurrently executed. Execution instances of a reentrant action do not compete for tokens on edges, resulting in a maximal consumption of tokens, which then offer tokens to the outgoing edges.
      /// </summary>
      [DefaultValue(false)]
      [Constraint(LowerBound=1,UpperBound=1)]
      Boolean IsLocallyReentrant{get; set;}
   }
}
