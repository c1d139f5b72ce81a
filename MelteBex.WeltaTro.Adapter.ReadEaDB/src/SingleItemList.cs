/*
 * Presents exactly one value as a read-only list through both the non-generic and the generic
 * collection interfaces, without allocating an array. Count is always 1, only index 0 is valid,
 * and every member that would add, remove or replace throws NotSupportedException. Membership
 * tests compare against the single value with the default equality comparer. A small nested
 * enumerator serves enumeration and yields the value once per fresh enumerator.
 */
#pragma warning disable 1591
#nullable enable
#pragma warning disable IDE0005
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using global::MelteBex.WeltaTro.Adapter.ReadEaDB;
internal sealed class SingleItemList<T> : IEnumerable, ICollection, IList, global::System.Collections.Generic.IEnumerable<T>, global::System.Collections.Generic.IReadOnlyCollection<T>, global::System.Collections.Generic.IReadOnlyList<T>, global::System.Collections.Generic.ICollection<T>, global::System.Collections.Generic.IList<T> {
    /// <summary>
    /// Fixed at construction, and a null or default value still counts as the one item.
    /// </summary>
    readonly T _item;
    public SingleItemList(T item) {
        this._item = item;
    }
    IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return new SingleItemEnumerator(this._item);
    }
    int ICollection.Count { get => 1; }
    bool ICollection.IsSynchronized { get => false; }
    object ICollection.SyncRoot { get => this; }
    /// <summary>
    /// Writes the item at index with no bounds check of its own, relying on SetValue to reject a
    /// bad index or an incompatible element type.
    /// </summary>
    void ICollection.CopyTo(Array array, int index) {
        array.SetValue(this._item, index);
    }
    object? IList.this[int index] {
        // Any index other than 0, including a negative one, throws IndexOutOfRangeException.
        get => index switch { 0 => _item, _ => throw new IndexOutOfRangeException() };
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
    /// The cast to T throws InvalidCastException when value is of another type, instead of
    /// returning false.
    /// </summary>
    bool IList.Contains(object? value) {
        return EqualityComparer<T>.Default.Equals(this._item, (T)value!);
    }
    /// <summary>
    /// Returns 0 on a match and -1 otherwise, as a one-element list would.
    /// </summary>
    int IList.IndexOf(object? value) {
        return EqualityComparer<T>.Default.Equals(this._item, (T)value!) ? 0 : -1;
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
    global::System.Collections.Generic.IEnumerator<T> global::System.Collections.Generic.IEnumerable<T>.GetEnumerator() {
        return new SingleItemEnumerator(this._item);
    }
    int global::System.Collections.Generic.IReadOnlyCollection<T>.Count { get => 1; }
    T global::System.Collections.Generic.IReadOnlyList<T>.this[int index] {
        get => index switch { 0 => _item, _ => throw new IndexOutOfRangeException() };
    }
    int global::System.Collections.Generic.ICollection<T>.Count { get => 1; }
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
    bool global::System.Collections.Generic.ICollection<T>.Contains(T item) {
        return EqualityComparer<T>.Default.Equals(this._item, item);
    }
    /// <summary>
    /// Writes one slot, and the array's own indexer rejects an index outside its bounds.
    /// </summary>
    void global::System.Collections.Generic.ICollection<T>.CopyTo(T[] array, int index) {
        array[index] = this._item;
    }
    bool global::System.Collections.Generic.ICollection<T>.Remove(T item) {
#pragma warning disable IDE0079
#pragma warning restore IDE0079
        throw new NotSupportedException();
    }
    T global::System.Collections.Generic.IList<T>.this[int index] {
        get => index switch { 0 => _item, _ => throw new IndexOutOfRangeException() };
        set => throw new NotSupportedException();
    }
    int global::System.Collections.Generic.IList<T>.IndexOf(T item) {
        return EqualityComparer<T>.Default.Equals(this._item, item) ? 0 : -1;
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
    /// <summary>
    /// Each GetEnumerator call creates a new instance, so separate loops over the same list do not
    /// share a position.
    /// </summary>
    private sealed class SingleItemEnumerator : IDisposable, IEnumerator, global::System.Collections.Generic.IEnumerator<T> {
        private readonly T _item;
        private bool _moved;
        public SingleItemEnumerator(T item) {
            this._item = item;
        }
        /// <summary>
        /// Current returns the item whatever the position, even before MoveNext or after the end.
        /// </summary>
        object IEnumerator.Current { get => this._item!; }
        T global::System.Collections.Generic.IEnumerator<T>.Current { get => this._item; }
        /// <summary>
        /// The first call sets _moved and reports true, and every later call reports false until
        /// Reset clears the flag. For example, a foreach sees the item once and then stops.
        /// </summary>
        bool IEnumerator.MoveNext() {
            if (!this._moved) {
                return this._moved = true;
            }
            return false;
        }
        void IEnumerator.Reset() {
            this._moved = false;
        }
        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        void IDisposable.Dispose() {
        }
    }
}
