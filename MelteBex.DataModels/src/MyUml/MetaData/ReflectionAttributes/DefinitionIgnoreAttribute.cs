/*
 * Marker attribute for properties that carries no data and is not inherited.
 */
using System;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false)]
    public class DefinitionIgnoreAttribute : Attribute
    {
        
    }
}
