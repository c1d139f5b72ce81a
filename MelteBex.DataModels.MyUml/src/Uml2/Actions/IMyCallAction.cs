using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass CallAction
   /// </summary>
   [Class(isAbstract:true)]
   public interface IMyCallAction : IMyInvocationAction
   {
      /// <summary>
      /// True indicates that the execution waits until the called behavior completes. False indicates that the execution proceeds immediately.
      /// </summary>
      [DefaultValue(false)]
      [Constraint(LowerBound=1,UpperBound=1)]
      Boolean IsSynchronous{get; set;}
      /// <summary>
      /// Pins corresponding to return parameters.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"ResultMulti")]
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsReadOnly=true)]
      IEnumerable<IMyOutputPin> Results{get; }
   }
}
