/*
 * Bit flags naming model versions, so values combine; Both equals A plus B.
 */
using System;

namespace AlraNex.DiffAndMerge.DataContracts.Model.Branches
{
    [Flags]
    public enum Branch
    {
        None = 0,
        Base = 1 << 0,
        A = 1 << 1,
        B = 1 << 2,
        Both = A | B,
        Merged = 1 << 3,
    }
}
