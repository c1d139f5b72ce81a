/*
 * Marker attribute for properties that carries no data, only its presence.
 */
using System;

namespace MelteBex.DataModels.MyUml.ReflectionAttributes
{
   [AttributeUsage(AttributeTargets.Property, Inherited = false)]
   public class UmlDefinitionIgnoreAttribute : Attribute
   {
   }
}
