/*
 * Presents an array as a read-only list through both the non-generic and the generic collection
 * interfaces. Every member is implemented explicitly, so callers reach it only through one of
 * those interfaces. Reads forward to the wrapped array, and every member that would change
 * contents or size throws NotSupportedException. The array is kept rather than copied, so whoever
 * still holds it can change items and the change shows through here.
 */
#pragma warning disable 1591
#nullable enable
#pragma warning disable IDE0005
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using global::MelteBex.WeltaTro.Adapter.ReadEaDB;
internal sealed class ReadOnlyArray<T> : IEnumerable, ICollection, IList, global::System.Collections.Generic.IEnumerable<T>, global::System.Collections.Generic.IReadOnlyCollection<T>, global::System.Collections.Generic.IReadOnlyList<T>, global::System.Collections.Generic.ICollection<T>, global::System.Collections.Generic.IList<T> {
    /// <summary>
    /// Shared with the caller that passed it in, and its length stays fixed for the life of the
    /// wrapper.
    /// </summary>
    readonly T[] _items;
    public ReadOnlyArray(T[] items) {
        this._items = items;
    }
    IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return this._items.GetEnumerator();
    }
    int ICollection.Count { get => this._items.Length; }
    bool ICollection.IsSynchronized { get => false; }
    /// <summary>
    /// Returns the wrapper itself as the lock object while IsSynchronized reports false, so callers
    /// that need thread safety must lock on it themselves.
    /// </summary>
    object ICollection.SyncRoot { get => this; }
    /// <summary>
    /// Delegates to the array's own copy, which does the bounds and type checks on the target.
    /// </summary>
    void ICollection.CopyTo(Array array, int index) {
        ICollection collection = this._items;
        collection.CopyTo(array, index);
    }
    /// <summary>
    /// Reads index the array directly, so an out-of-range index throws IndexOutOfRangeException
    /// from the array. The setter always throws.
    /// </summary>
    object? IList.this[int index] {
        get => this._items[index];
        set => throw new NotSupportedException();
    }
    bool IList.IsFixedSize { get => true; }
    bool IList.IsReadOnly { get => true; }
    int IList.Add(object? value) {
        throw new NotSupportedException();
    }
    void IList.Clear() {
        throw new NotSupportedException();
    }
    /// <summary>
    /// Goes through the array's IList view, which compares with object equality and returns false
    /// or -1 when nothing matches.
    /// </summary>
    bool IList.Contains(object? value) {
        IList list = this._items;
        return list.Contains(value);
    }
    int IList.IndexOf(object? value) {
        IList list = this._items;
        return list.IndexOf(value);
    }
    void IList.Insert(int index, object? value) {
        throw new NotSupportedException();
    }
    void IList.Remove(object? value) {
        throw new NotSupportedException();
    }
    void IList.RemoveAt(int index) {
        throw new NotSupportedException();
    }
    /// <summary>
    /// Uses the array's generic enumerator, which walks the items in index order.
    /// </summary>
    global::System.Collections.Generic.IEnumerator<T> global::System.Collections.Generic.IEnumerable<T>.GetEnumerator() {
        return ((global::System.Collections.Generic.IEnumerable<T>)this._items).GetEnumerator();
    }
    int global::System.Collections.Generic.IReadOnlyCollection<T>.Count { get => this._items.Length; }
    T global::System.Collections.Generic.IReadOnlyList<T>.this[int index] { get => this._items[index]; }
    int global::System.Collections.Generic.ICollection<T>.Count { get => this._items.Length; }
    bool global::System.Collections.Generic.ICollection<T>.IsReadOnly { get => true; }
    void global::System.Collections.Generic.ICollection<T>.Add(T item) {
#pragma warning disable IDE0079
#pragma warning restore IDE0079
        throw new NotSupportedException();
    }
    void global::System.Collections.Generic.ICollection<T>.Clear() {
#pragma warning disable IDE0079
#pragma warning restore IDE0079
        throw new NotSupportedException();
    }
    /// <summary>
    /// Generic lookups also forward to the array, so equality follows the array's generic
    /// implementation for T.
    /// </summary>
    bool global::System.Collections.Generic.ICollection<T>.Contains(T item) {
        global::System.Collections.Generic.ICollection<T> collection = this._items;
        return collection.Contains(item);
    }
    void global::System.Collections.Generic.ICollection<T>.CopyTo(T[] array, int index) {
        global::System.Collections.Generic.ICollection<T> collection = this._items;
        collection.CopyTo(array, index);
    }
    bool global::System.Collections.Generic.ICollection<T>.Remove(T item) {
#pragma warning disable IDE0079
#pragma warning restore IDE0079
        throw new NotSupportedException();
    }
    /// <summary>
    /// Behaves like the non-generic indexer: reads forward to the array and writes always throw.
    /// </summary>
    T global::System.Collections.Generic.IList<T>.this[int index] {
        get => this._items[index];
        set => throw new NotSupportedException();
    }
    int global::System.Collections.Generic.IList<T>.IndexOf(T item) {
        global::System.Collections.Generic.IList<T> list = this._items;
        return list.IndexOf(item);
    }
    void global::System.Collections.Generic.IList<T>.Insert(int index, T item) {
#pragma warning disable IDE0079
#pragma warning restore IDE0079
        throw new NotSupportedException();
    }
    void global::System.Collections.Generic.IList<T>.RemoveAt(int index) {
#pragma warning disable IDE0079
#pragma warning restore IDE0079
        throw new NotSupportedException();
    }
}
