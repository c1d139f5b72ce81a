/*
 * Maps Branch keys to values in a small array searched linearly. A slot whose key is 0 counts as
 * free. Setting a key replaces an existing entry, fills a free slot, or grows the array by one
 * slot. Enumeration and Values walk every slot, including free ones, which appear as default
 * pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.DiffAndMerge.DataContracts.Model;
/// <summary>
/// Very small list for key/value pairs. You should use a Dictionary once you need more than ten items
/// </summary>
public class TinyKeyValueList<TValue> : IEnumerable<KeyValuePair<Branch, TValue>>
{
    /// <summary>
    /// Unused slots hold default pairs, whose key is 0; the setter relies on this to find free
    /// space.
    /// </summary>
    KeyValuePair<Branch, TValue>[] items;

    public TinyKeyValueList(int size)
    {
        items = new KeyValuePair<Branch,TValue>[size];
    }

    public TValue this[Branch key]
    {
        get
        {
            // A missing key returns default(TValue); looking up key 0 hits a free slot and also
            // returns the default.
            for (int i = 0; i < items.Length; i++)
            {
                KeyValuePair<Branch, TValue> item = this.items[i];
                if (item.Key == key) return item.Value;
            }
            return default;
        }
        set
        {
            // Keeps the last free slot seen. Example: in a new list of size 4, the first key set
            // goes to slot 3 and the next distinct key goes to slot 2.
            int noneIndex = -1;
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                if (item.Key == key)
                {
                    items[i] = new KeyValuePair<Branch, TValue>(key, value);
                    return;
                }

                if (item.Key == 0)
                {
                    noneIndex = i;
                }
            }
            var newItem = new KeyValuePair<Branch, TValue>(key, value);

            if (noneIndex >= 0)
            {
                items[noneIndex]  = newItem;
            }
            else
            {
                // When no slot is free, the array grows by one, the new pair goes to index 0, and
                // the old pairs shift up by one.
                KeyValuePair<Branch, TValue>[] newItems = new KeyValuePair<Branch, TValue>[items.Length + 1];
                newItems[0] = newItem;
                this.items.CopyTo(newItems, 1);
                this.items = newItems;
            }
        }
    }

    /// <summary>
    /// Includes default values from free slots, so the count always equals the array length.
    /// </summary>
    public IEnumerable<TValue> Values => this.items.Select(i => i.Value);

    public IEnumerator<KeyValuePair<Branch, TValue>> GetEnumerator()
    {
        return new Enumerator(this);
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
        return new Enumerator(this);
    }

    class Enumerator : IEnumerator<KeyValuePair<Branch, TValue>>
    {
        private TinyKeyValueList<TValue> holder;
        private int index;
        private KeyValuePair<Branch, TValue> current;
        public Enumerator(TinyKeyValueList<TValue> tinyKeyValueList)
        {
            this.holder = tinyKeyValueList;
            index = 0;
            current = default;
        }

        public void Dispose()
        {
            index = 0;
            holder = null;
            current = default;
        }

        public bool MoveNext()
        {
            // With 4 slots, four calls return true and leave index at 4. The fifth call returns
            // false and moves index to 5, so Current then throws.
            if (index < holder.items.Length)
            {
                current = holder.items[index];
                index++;
                return true;
            }
            index++;
            return false;
        }

        public void Reset()
        {
            index = 0;
            current = default;
        }

        public KeyValuePair<Branch, TValue> Current
        {
            get
            {
                // Index 0 means MoveNext has not been called yet; Length + 1 means enumeration has
                // just ended.
                if (index == 0 ||index == holder.items.Length + 1) throw new InvalidOperationException();
                return current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }
    }
}
