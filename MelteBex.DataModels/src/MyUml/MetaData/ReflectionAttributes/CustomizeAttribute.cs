/*
 * Gives a property an alternative name and namespace; both constructor arguments are optional and
 * default to null, and only Namespace can be changed afterwards.
 */
using System;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false)]
    public class CustomizeAttribute : Attribute
    {
        public string Namespace { get; set; }
        public string CustomName { get; private set; }

        public CustomizeAttribute(string customName = null, string customNameSpace = null)
        {
            CustomName = customName;
            Namespace = customNameSpace;
        }
    }
}
