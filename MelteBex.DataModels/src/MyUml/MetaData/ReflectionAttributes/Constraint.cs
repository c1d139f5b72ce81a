/*
 * Attribute holding a property's multiplicity, subset and redefinition data, which
 * ConstraintDefinition reads; bounds left unset mean 0..INFINITE.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false)]
    public class Constraint : Attribute
    {
        /// <summary>
        /// Equals uint.MaxValue and serves as the upper bound when none is given.
        /// </summary>
        public const uint INFINITE = 4294967295;
        public uint LowerBound { get; set; } = 0;
        public uint UpperBound { get; set; } = INFINITE;
        public IEnumerable<string> SubSetOf { get; set; } = Enumerable.Empty<string>();
        public string Redefines { get; set; }
        public bool IsDerived { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
