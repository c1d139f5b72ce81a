/*
 * Marks an interface as a model class and records whether that class is abstract; subtypes do not
 * inherit it.
 */
using System;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    [AttributeUsage(AttributeTargets.Interface, Inherited = false)]
    public class ClassAttribute : Attribute
    {
        public bool IsAbstract { get; private set; }

        public ClassAttribute(bool isAbstract)
        {
            IsAbstract = isAbstract;
        }
    }
}
