/*
 * Describes a property that refers to other model objects; the optional Implementation details are
 * not set by the constructor and are assigned later through the internal setter.
 */
using System;
using System.Diagnostics;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.DataModels.MyUml.Definitions
{
   // ReSharper disable once UnusedAutoPropertyAccessor.Global
   [DebuggerDisplay("{ObjectDisplay,nq}")]
   public class ReferencePropertyDefinition : BasePropertyDefinition
   {
      public ImplementationDefinition Implementation { get; internal set; }

      public ReferencePropertyDefinition(string bagName, string name, Type declaringType, Type type, ConstraintDefinition constraints, bool isEnumerable) 
         : base(bagName, name, declaringType, type, constraints, isEnumerable)
      {
      }

      /// <summary>
      /// Null parts print as empty, and a collection shows "[*]" instead of "[]", so owner Owner,
      /// bag Items and type Part as a collection with no Implementation gives
      /// "Owner.Items.Part[*]() ".
      /// </summary>
      string ObjectDisplay => $"{DeclaringType?.Name}.{BagName}.{Type?.Name}[{(IsEnumerable?"*":"")}]({Implementation?.Type}) {Implementation?.Data}";
      public override string ToString() => ObjectDisplay;

   }
}
