/*
 * Attaches a list of mapping keys to an interface.
 */
using System;
using System.Linq;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    [AttributeUsage(AttributeTargets.Interface, Inherited = false)]
    public class MappingAttribute : Attribute
    {
        public MappingAttribute(params string[] keys)
        {
            // Null and empty keys are dropped, so ("a", "", null) stores only ["a"].
            MappingKeys = keys.Where(item => !string.IsNullOrEmpty(item)).ToArray();
        }

        public string[] MappingKeys { get; private set; }
    }
}
