/*
 * Copies the kind and data of an Implementation attribute from a property; with a null property or
 * no attribute, Type keeps its default value and Data stays null.
 */
using System.Reflection;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Definitions
{
   public class ImplementationDefinition
   {
      public ImplementationDefinition(PropertyInfo property)
      {
         if (property is not null)
         {
            var implAttr = property.GetTypeInfo<Implementation>();
            if (implAttr is not null)
            {
               Type = implAttr.Type;
               Data = implAttr.Data;
            }
         }
      }

      public object Data { get; set; }
      public ImplementationType Type { get; set; }
   }
}
