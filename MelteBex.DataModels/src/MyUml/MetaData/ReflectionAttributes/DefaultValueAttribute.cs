/*
 * Stores a property's default value as text, whichever constructor is used, so readers see a
 * single type.
 */
using System;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false)]
    public class DefaultValueAttribute : Attribute
    {
        public string DefaultValue { get; private set; }

        public DefaultValueAttribute(string defaultValue)
        {
            DefaultValue = defaultValue.ToString();
        }

        public DefaultValueAttribute(bool defaultValue)
        {
            // bool.ToString gives "True" or "False", so lowering it yields "true" or "false".
            DefaultValue = defaultValue.ToString().ToLower();
        }

        public DefaultValueAttribute(int defaultValue)
        {
            DefaultValue = defaultValue.ToString();
        }
    }
}
