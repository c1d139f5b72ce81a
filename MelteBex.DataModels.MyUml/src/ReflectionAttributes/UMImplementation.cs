/*
 * Property attribute giving an implementation kind and optional data, which is null unless passed;
 * neither can change after construction.
 */
using System;

namespace MelteBex.DataModels.MyUml.ReflectionAttributes
{
   [AttributeUsage(AttributeTargets.Property, Inherited = false)]
   public class UMImplementation : Attribute
   {
      public object Data { get; private set; }
      public ImplementationType Type { get; private set; }

      public UMImplementation(ImplementationType type, object data = null)
      {
         Type = type;
         Data = data;
      }
   }
}
