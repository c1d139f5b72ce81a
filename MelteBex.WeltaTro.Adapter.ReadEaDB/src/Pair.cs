/*
 * Holds an immutable pair of values with value equality, so two pairs with equal members compare
 * and hash alike and can serve as one dictionary key.
 */
#pragma warning disable 1591
#nullable enable
#pragma warning disable IDE0005
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using global::MelteBex.WeltaTro.Adapter.ReadEaDB;
internal sealed class Pair<TFirst, TSecond> {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    readonly TFirst _first;
    public TFirst First { get => _first; }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    readonly TSecond _second;
    public TSecond Second { get => _second; }
    [System.Diagnostics.DebuggerHidden]
    public Pair(TFirst first, TSecond second) {
        this._first = first;
        this._second = second;
    }
    /// <summary>
    /// True when obj is the same instance, or a Pair of the same type arguments whose members match
    /// under the default comparers. Null or any other type gives false.
    /// </summary>
    [System.Diagnostics.DebuggerHidden]
    public override bool Equals(object? obj) {
        if (this == obj) {
            return true;
        }
        if (obj as Pair<TFirst, TSecond> is not Pair<TFirst, TSecond> other
        || !EqualityComparer<TFirst>.Default.Equals(this._first, other._first) || !EqualityComparer<TSecond>.Default.Equals(this._second, other._second)) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Starts from a constant seed, then multiplies and adds each member's default-comparer hash in
    /// turn, so swapping First and Second generally changes the result.
    /// </summary>
    [System.Diagnostics.DebuggerHidden]
    public override int GetHashCode() {
        return (unchecked(-1352176700 * -1521134295) + EqualityComparer<TFirst>.Default.GetHashCode(this._first!)) * -1521134295 + EqualityComparer<TSecond>.Default.GetHashCode(this._second!);
    }
    /// <summary>
    /// Formats both members through a resource format string, and a null member is passed as null.
    /// </summary>
    [System.Diagnostics.DebuggerHidden]
    public override string? ToString() {
        return string.Format(null, ResourceStrings.GetString(34078), (this._first as object)?.ToString(), (this._second as object)?.ToString());
    }
}
