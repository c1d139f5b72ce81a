using System;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// </summary>
    [Flags]
    public enum Branch
    {
        // Role names used by callers: Left/Theirs = A, Right/Mine = B, Common = A and B (the A-B
        // diff), Target/Output/Wd = the merged model.
        // Declared first so that ToString keeps giving the names below.
        Left = A,
        Right = B,
        Common = Both,
        Theirs = A,
        Mine = B,
        Target = Merged,
        Output = Merged,
        Wd = Merged,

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
