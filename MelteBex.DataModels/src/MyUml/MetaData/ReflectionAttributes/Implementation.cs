/*
 * Attribute that states how a property is implemented as an ImplementationType plus optional data,
 * which ImplementationDefinition later copies.
 */
using System;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false)]
    public class Implementation : Attribute
    {
        public Implementation(ImplementationType type, object data)
        {
            Type = type;
            Data = data;
        }

        public Implementation(ImplementationType type)
        {
            Type = type;
            Data = null;
        }

        /// <summary>
        /// With this overload Data holds the whole argument array rather than a single element.
        /// </summary>
        public Implementation(ImplementationType type, params object[] data)
        {
            Type = type;
            Data = data;
        }

        /// <summary>
        /// The getter and setter names are stored under CustomGetSet as a two-element string array,
        /// getter first.
        /// </summary>
        public Implementation(string getter, string setter)
        {
            Type = ImplementationType.CustomGetSet;
            Data = new [] {getter, setter};
        }

        public object Data { get; private set; }
        public ImplementationType Type { get; private set; }
    }
}
