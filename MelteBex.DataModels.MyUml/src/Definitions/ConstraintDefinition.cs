/*
 * Builds multiplicity and other constraint data for a property from reflection. Defaults come from
 * whether the property is writable and whether it is a collection. A Constraint attribute on the
 * property, when present, replaces all of those defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Definitions
{
   public class ConstraintDefinition
   {
      public const uint INFINITE = uint.MaxValue;

      public uint LowerBound { get; }
      public uint UpperBound { get; } = INFINITE;
      public IEnumerable<string> SubSetOf { get; } = Enumerable.Empty<string>();
      public string Redefines { get; }
      public bool IsDerived { get; }
      public bool IsReadOnly { get; }
      public bool IsFromUml { get; }

      internal ConstraintDefinition(PropertyInfo property)
      {
         // With a null property every value keeps its initializer: bounds 0..INFINITE, no subsets,
         // no redefinition, and not derived, read-only or from UML.
         if (property is null)
         {
            return;
         }
         
         // Initialize the constraint side effect data
         IsReadOnly = !property.CanWrite;
         IsDerived = true;
         // A collection property defaults to 0..INFINITE and a single value to 0..1.
         if (property.IsEnumerable()) 
         {
            UpperBound = uint.MaxValue; // Special value to declare an unbounded-multiplicity
         }
         else
         {
            // Implicitly, uml attributes have a 0..1 multiplicity
            LowerBound = 0;
            UpperBound = 1;
         }
         // Get the constraint values
         var umlConstraint = property.GetTypeInfo<Constraint>();
         // The attribute overrides every default, including the read-only flag taken from
         // CanWrite, and IsFromUml records that it did.
         if (umlConstraint is not null)
         {
            LowerBound = umlConstraint.LowerBound;
            UpperBound = umlConstraint.UpperBound;
            SubSetOf = umlConstraint.SubSetOf;
            IsDerived = umlConstraint.IsDerived;
            Redefines = umlConstraint.Redefines;
            IsReadOnly = umlConstraint.IsReadOnly;
            
            IsFromUml = true;
         }
      }
   }
}
