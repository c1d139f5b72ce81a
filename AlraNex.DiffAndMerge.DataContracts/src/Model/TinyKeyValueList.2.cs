/*
 * A small map from Branch to a value, kept in a plain array and searched linearly, sized for the
 * few branches a diff entry carries. Slots whose key is Branch.None count as free. The indexer
 * fills a free slot before it grows the array, and it grows the array one slot at a time.
 * Enumeration and Values walk every slot, free ones included, through a nested enumerator that
 * reads the list's current array on each step.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Holds Branch to value mapping for a diff entry
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public class TinyKeyValueList<TValue> : IEnumerable<KeyValuePair<Branch, TValue>>, IEnumerable
    {
        #region Fields
        /// <summary>
        /// Holds entries and free slots side by side. Each key appears at most once, because the
        /// setter replaces a matching entry instead of adding a second one.
        /// </summary>
        private KeyValuePair<Branch, TValue>[] items;
        #endregion

        #region Constructors
        public TinyKeyValueList(int size)
        {
            items = new KeyValuePair<Branch, TValue>[size];
        }
        #endregion

        #region Properties
        public TValue this[Branch key]
        {
            // Returns the value of the first slot whose key matches, or default(TValue) when no
            // slot has the key, so a missing branch and a stored default value look the same to
            // callers.
            get
            {
                for(int i = 0; i < this.items.Length; i++)
                {
                    KeyValuePair<Branch, TValue> item = this.items[i];
                    if(item.Key == key)
                    {
                        return item.Value;
                    }
                }

                return default;
            }
            set
            {
                int firstEmptySlot = -1;
                KeyValuePair<Branch, TValue> newItem;

                for (int i = 0; i < this.items.Length; i++)
                {
                    KeyValuePair<Branch, TValue> item = this.items[i];
                    if (item.Key == key)
                    {
                        this.items[i] = new KeyValuePair<Branch, TValue>(key, value);
                        return;
                    }

                    // This index is overwritten at every free slot seen, so a new entry lands in
                    // the last free slot. The scan still runs to the end, so an existing key later
                    // in the array is updated instead of being duplicated.
                    if(item.Key == Branch.None)
                    {
                        firstEmptySlot = i;
                    }
                }

                newItem = new KeyValuePair<Branch, TValue>(key, value);

                if(firstEmptySlot >= 0)
                {
                    this.items[firstEmptySlot] = newItem;
                    return;
                }

                // With no matching key and no free slot, the array grows by one and the new entry
                // goes to index 0, shifting the rest up. Example: [A, B] set with Base becomes
                // [Base, A, B].
                KeyValuePair<Branch, TValue>[] newItems = new KeyValuePair<Branch, TValue>[this.items.Length + 1];
                newItems[0] = newItem;
                this.items.CopyTo(newItems, 1);
                this.items = newItems;
            }
        }

        /// <summary>
        /// Yields one value per slot, so free slots contribute default(TValue).
        /// </summary>
        public IEnumerable<TValue> Values => this.items.Select(a => a.Value);
        #endregion

        #region Public Methods
        public IEnumerator<KeyValuePair<Branch, TValue>> GetEnumerator()
        {
            return new TinyKeyValueEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TinyKeyValueEnumerator(this);
        }
        #endregion

        #region Internal classes
        private class TinyKeyValueEnumerator : IEnumerator<KeyValuePair<Branch, TValue>>
        {
            #region Fields
            private TinyKeyValueList<TValue> list;
            private int position;
            private KeyValuePair<Branch, TValue> current;
            #endregion

            #region Constructors
            public TinyKeyValueEnumerator(TinyKeyValueList<TValue> list)
            {
                this.list = list;
                this.position = 0;
                this.current = default;
            }
            #endregion

            #region Public Methods
            public void Dispose()
            {
                this.position = 0;
                this.list = null;
                this.current = default;
            }

            public bool MoveNext()
            {
                if (this.position < this.list.items.Length)
                {
                    this.current = this.list.items[this.position];
                    this.position++;
                    return true;
                }

                this.position++;

                return false;
            }

            public void Reset()
            {
                this.position = 0;
                this.current = default;
            }
            #endregion

            #region Properties
            public KeyValuePair<Branch, TValue> Current
            {
                get
                {
                    // Position 0 means MoveNext has not run yet, and Length + 1 means it has just
                    // returned false; Current is invalid in both states.
                    if(this.position == 0 || this.position == this.list.items.Length + 1)
                    {
                        throw new System.InvalidOperationException();
                    }

                    return this.current;
                }
            }

            object IEnumerator.Current => this.Current;
            #endregion
        }
        #endregion
    }
}
