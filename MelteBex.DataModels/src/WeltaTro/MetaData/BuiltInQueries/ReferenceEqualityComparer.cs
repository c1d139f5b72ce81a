using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries
{
    /// <summary>
    /// Custom equality comparer that considers objects the same only if they
    /// point to the same exact object in memory rather than using the default equality logic
    /// </summary>
    internal sealed class ReferenceEqualityComparer : IEqualityComparer, IEqualityComparer<object>
    {
        /// <summary>
        /// Single shared instance; the constructor is private.
        /// </summary>
        public static readonly ReferenceEqualityComparer Default = new ReferenceEqualityComparer();
        
        private ReferenceEqualityComparer() { }
        
        public bool Equals(object? x, object? y)
        {
            // Compiled against object, so == compares references and ignores overridden Equals.
            return x == y;
        }

        public int GetHashCode(object obj)
        {
            // Hash based on identity, consistent with reference equality even when GetHashCode is
            // overridden.
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
