/*
 * Presents a List<T> through the non-generic and generic list and collection interfaces. Reads are
 * forwarded to the list, and every mutating member throws NotSupportedException. All members are
 * explicit interface implementations, so they can be reached only through one of those interfaces.
 * The list is held by reference, not copied.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Wraps a list without write access.
/// </summary>
internal sealed class ReadOnlyListView<T> : IEnumerable, ICollection, IList, IEnumerable<T>, IReadOnlyCollection<T>, IReadOnlyList<T>, ICollection<T>, IList<T>
{
    /// <summary>
    /// This is the caller's list itself, so later changes made through the original reference show
    /// through the view.
    /// </summary>
    private readonly List<T> _list;

    public ReadOnlyListView(List<T> list)
    {
        _list = list;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable)_list).GetEnumerator();
    }

    int ICollection.Count => _list.Count;
    bool ICollection.IsSynchronized => false;
    /// <summary>
    /// Returns the view rather than the wrapped list's SyncRoot. Locking on it therefore does not
    /// coordinate with code that locks the list's own root.
    /// </summary>
    object ICollection.SyncRoot => this;

    void ICollection.CopyTo(Array array, int index)
    {
        ((ICollection)_list).CopyTo(array, index);
    }

    object? IList.this[int index]
    {
        // An out-of-range index throws from the List<T> indexer.
        get => _list[index];
        set => throw new NotSupportedException();
    }

    /// <summary>
    /// This is reported as true because Add, Insert, Remove, RemoveAt and Clear all throw.
    /// </summary>
    bool IList.IsFixedSize => true;
    bool IList.IsReadOnly => true;

    int IList.Add(object? value)
    {
        throw new NotSupportedException();
    }

    void IList.Clear()
    {
        throw new NotSupportedException();
    }

    bool IList.Contains(object? value)
    {
        return ((IList)_list).Contains(value);
    }

    int IList.IndexOf(object? value)
    {
        return ((IList)_list).IndexOf(value);
    }

    void IList.Insert(int index, object? value)
    {
        throw new NotSupportedException();
    }

    void IList.Remove(object? value)
    {
        throw new NotSupportedException();
    }

    void IList.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }

    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        return ((IEnumerable<T>)_list).GetEnumerator();
    }

    int IReadOnlyCollection<T>.Count => _list.Count;

    T IReadOnlyList<T>.this[int index] => _list[index];

    int ICollection<T>.Count => _list.Count;
    bool ICollection<T>.IsReadOnly => true;

    void ICollection<T>.Add(T item)
    {
        throw new NotSupportedException();
    }

    void ICollection<T>.Clear()
    {
        throw new NotSupportedException();
    }

    bool ICollection<T>.Contains(T item)
    {
        return _list.Contains(item);
    }

    void ICollection<T>.CopyTo(T[] array, int arrayIndex)
    {
        // Bounds and size checks, and the exceptions they raise, come from List<T>.CopyTo.
        _list.CopyTo(array, arrayIndex);
    }

    bool ICollection<T>.Remove(T item)
    {
        throw new NotSupportedException();
    }

    T IList<T>.this[int index]
    {
        get => _list[index];
        set => throw new NotSupportedException();
    }

    int IList<T>.IndexOf(T item)
    {
        return _list.IndexOf(item);
    }

    void IList<T>.Insert(int index, T item)
    {
        throw new NotSupportedException();
    }

    void IList<T>.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }
}
