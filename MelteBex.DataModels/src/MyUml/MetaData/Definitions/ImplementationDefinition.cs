/*
 * Copies the Type and Data of a property's Implementation attribute into a mutable definition;
 * with no property or no attribute, Data stays null and Type keeps the enum's zero value.
 */
using System.Reflection;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public class ImplementationDefinition : IImplementationDefinition
    {
        public ImplementationDefinition(PropertyInfo property)
        {
            if (property != null)
            {
                var impl = property.GetTypeInfo<Implementation>();
                if (impl != null)
                {
                    Type = impl.Type;
                    Data = impl.Data;
                }
            }
        }

        public object Data { get; set; }
        public ImplementationType Type { get; set; }
    }
}
