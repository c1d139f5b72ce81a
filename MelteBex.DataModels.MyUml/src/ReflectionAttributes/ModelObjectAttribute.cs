using System;

namespace MelteBex.DataModels.MyUml.ReflectionAttributes
{
   /// <summary>
   /// Marks a model object interface; not inherited, so each interface states its own abstractness.
   /// </summary>
   [AttributeUsage(AttributeTargets.Interface, Inherited = false)]
   public class ModelObjectAttribute : Attribute
   {
      public bool IsAbstract { get; private set; }

      public ModelObjectAttribute(bool isAbstract)
      {
         IsAbstract = isAbstract;
      }
   }
}
