using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;
using MelteBex.DataModels.MyUml.Uml2.Activity;
namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
   /// <summary>
   /// Represents metaclass DestroyObjectAction
   /// </summary>
   public interface IMyDestroyObjectAction : IMyAction
   {
      /// <summary>
      /// If true, indicates that all links of the association classifiers of the destroyed object are also destroyed (this is sometimes referred to as "cascading delete"). If false, execution of the action is constrained so that the action fails maintaining referential integrity if the object has any current links.
      /// </summary>
      [DefaultValue(false)]
      [Constraint(LowerBound=1,UpperBound=1)]
      Boolean IsDestroyLinks{get; set;}
      /// <summary>
      /// If true, the compositeowned owned objects are recursively destroyed as capable (once again depending on their isDestroyLinks setting). If false, execution of the action is constrained so that the action fails maintaining referential integrity if the object owns other composite objects via composite relationships.
      /// </summary>
      [DefaultValue(false)]
      [Constraint(LowerBound=1,UpperBound=1)]
      Boolean IsDestroyOwnedObjects{get; set;}
      /// <summary>
      /// The object to be destroyed.
      /// </summary>
      [Implementation(ImplementationType.Automatic,"ActionTarget")]
      [Constraint(LowerBound=1,UpperBound=1)]
      IMyInputPin Target{get; set;}
   }
}
