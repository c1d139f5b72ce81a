/*
 * Turns a property's Constraint attribute into read-only multiplicity and relationship data, and
 * uses defaults worked out from the property itself when the attribute is absent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public class ConstraintDefinition : IConstraintDefinition
    {
        public ConstraintDefinition(PropertyInfo property)
        {
            if (property != null)
            {
                IsReadOnly = !property.CanWrite;
                IsDerived = true;

                // Without the attribute, a non-generic property gets upper bound 1, so a string
                // property yields 0..1 while a List<string> keeps 0..INFINITE.
                if (!property.IsEnumerable())
                    UpperBound = 1;

                var constraint = property.GetTypeInfo<Constraint>();
                // A present attribute overrides every reflected guess, including read-only, and
                // marks the data as coming from the model.
                if (constraint != null)
                {
                    IsFromModel = true;
                    LowerBound = constraint.LowerBound;
                    UpperBound = constraint.UpperBound;

                    IsDerived = constraint.IsDerived;
                    Redefines = constraint.Redefines;
                    SubSetOf = constraint.SubSetOf;
                    IsReadOnly = constraint.IsReadOnly;
                }
            }
        }

        public uint LowerBound { get; }
        public uint UpperBound { get; } = Constraint.INFINITE;
        public IEnumerable<string> SubSetOf { get; } = Enumerable.Empty<string>();
        public string Redefines { get; }
        public bool IsDerived { get; }
        public bool IsReadOnly { get; }

        public bool IsFromModel { get; }
    }
}
