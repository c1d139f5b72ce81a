using System;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// </summary>
    [Flags]
    public enum Branch
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Base
        /// </summary>
        Base = 1 << 0,

        /// <summary>
        /// A
        /// </summary>
        A = 1 << 1,

        /// <summary>
        /// B
        /// </summary>
        B = 1 << 2,

        /// <summary>
        /// A and B
        /// </summary>
        Both = A | B,
        
        /// <summary>
        /// Merged
        /// </summary>
        Merged = 1 << 3
    }
}
