using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.Linq.Utilities
{
    /// <summary>
    /// A struct which can act as very simple queue-line buffer.
    /// </summary>
    /// <remarks>
    /// The buffer is optimized so lists and arrays of 0 and 1 items
    /// are allocated as little as possible.
    /// </remarks>
    [StructLayout(LayoutKind.Auto)]
    internal struct Queue<T>
    {
        /// <summary>
        /// 0 and 1 mean items are held inline in _item; 2 means every item lives in _queue,
        /// whatever its real count.
        /// </summary>
        private byte _count;
        private T _item;
        private System.Collections.Generic.Queue<T> _queue;

        /// <summary>
        /// Returns the count of the items in the buffer.
        /// </summary>
        public int Count
        {
            // Once _count is 2 it no longer tracks size, so the real count comes from _queue.
            get => _count >= 2 ? _queue.Count : _count;
        }

        /// <summary>
        /// Enqueues the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Enqueue(T value)
        {
            switch (_count)
            {
                case 0:
                    _item = value;
                    _count = 1;
                    return;
                case 1:
                    // An existing _queue is reused rather than allocated again.
                    if (_queue == null)
                    {
                        _queue = new System.Collections.Generic.Queue<T>();
                    }
                    // The inline item is moved first so it still leaves before the new value,
                    // keeping first-in first-out order.
                    _queue.Enqueue(_item);
                    // Clearing the slot stops it holding a second reference to the moved item.
                    _item = default;
                    _count = 2;
                    break;
            }
            _queue.Enqueue(value);
        }

        /// <summary>
        /// Returns the requested item from the buffer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if an item was removed, <c>false</c> otherwise.</returns>
        public bool Dequeue(out T value)
        {
            switch (_count)
            {
                case 0:
                    value = default(T);
                    return false;
                case 1:
                    value = _item;
                    _item = default;
                    _count = 0;
                    return true;
            }
            return _queue.TryDequeue(out value);
        }
    }
}
