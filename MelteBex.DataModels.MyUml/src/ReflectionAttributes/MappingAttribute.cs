/*
 * Marks an interface with mapping keys and drops null and empty entries, so ("a", "", null) stores
 * only "a", and no arguments give an empty array.
 */
using System;
using System.Linq;

namespace MelteBex.DataModels.MyUml.ReflectionAttributes
{
   [AttributeUsage(AttributeTargets.Interface, Inherited = false)]
   public class MappingAttribute : Attribute
   {
      public string[] MappingKeys { get; private set; }

      public MappingAttribute(params string[] keys)
      {
         MappingKeys = keys.Where(s=>!string.IsNullOrEmpty(s)).ToArray();
      }
   }
}
