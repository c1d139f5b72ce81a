/*
 * Property attribute whose settable members describe a UML constraint; left unset, it means bounds
 * 0..INFINITE, with uint.MaxValue as the unbounded marker, no subsets, no redefinition, and
 * neither derived nor read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MyUml.ReflectionAttributes
{
   [AttributeUsage(AttributeTargets.Property, Inherited = false)]
   public class UmlConstraint : Attribute
   {
      public const uint INFINITE = uint.MaxValue;

      public uint LowerBound { get; set; }
      public uint UpperBound { get; set; } = INFINITE;
      public IEnumerable<string> SubSetOf { get; set; } = Enumerable.Empty<string>();
      public string Redefines { get; set; }
      public bool IsDerived { get; set; }
      public bool IsReadOnly { get; set; }
   }
}
