/*
 * Describes a property that holds a plain value, adding its namespace and default text to the base
 * definition; both are set after construction through internal setters.
 */
using System;
using System.Diagnostics;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.DataModels.MyUml.Definitions
{
   // ReSharper disable once UnusedAutoPropertyAccessor.Global
   [DebuggerDisplay("{ObjectDisplay,nq}")]
   public class ValuePropertyDefinition : BasePropertyDefinition
   {
      public string Namespace { get; internal set; }
      public string Default { get; internal set; }

      public ValuePropertyDefinition(string bagName, string name, Type declaringType, Type type, ConstraintDefinition constraints, bool isEnumerable) 
         : base(bagName, name, declaringType, type, constraints, isEnumerable)
      {
      }
      string ObjectDisplay
      {
         get
         {
            // A collection gets the suffix "[True]" and a single value none, so Foo.Bag with
            // namespace N, name n, type String and default x prints "Foo.Bag v> N::n::String =
            // x[True]".
            var enumerableSuffix = IsEnumerable ? $"[{IsEnumerable}]" : "";
            return $"{DeclaringType?.Name}.{BagName} v> {Namespace}::{Name}::{Type?.Name} = {Default}{enumerableSuffix}";
         }
      }
      public override string ToString() => ObjectDisplay;
   }
}
