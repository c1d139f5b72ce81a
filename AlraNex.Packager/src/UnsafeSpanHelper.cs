/*
 * Reinterprets memory without copying. The first method views a value as a read-only span of
 * another type, and the second retypes a reference and then offsets it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal sealed class UnsafeSpanHelper
{
    internal static ReadOnlySpan<TTo> ReinterpretSpan<TFrom, TTo>(in TFrom value, int length)
    {
        return MemoryMarshal.CreateReadOnlySpan(in Unsafe.As<TFrom, TTo>(ref Unsafe.AsRef(in value)), length);
    }

    internal static ref TTo OffsetRef<TFrom, TTo>(ref TFrom value, int offset)
    {
        return ref Unsafe.Add(ref Unsafe.As<TFrom, TTo>(ref value), offset);
    }
}
