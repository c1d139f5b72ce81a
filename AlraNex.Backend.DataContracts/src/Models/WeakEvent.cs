using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace AlraNex.Backend.DataContracts.Models
{
    /// <summary>
    /// Event that holds its handlers by weak references.
    /// </summary>
    /// <typeparam name="TEventArgs">Type of event argument</typeparam>
    public sealed class WeakEvent<TEventArgs>
    {
        private ImmutableList<WeakReference<EventHandler<TEventArgs>>> _handlersList = ImmutableList<WeakReference<EventHandler<TEventArgs>>>.Empty;
        private readonly ConditionalWeakTable<object, List<object>> _table = new ConditionalWeakTable<object, List<object>>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public WeakEvent() { }

        public void AddListener(EventHandler<TEventArgs> handler)
        {
            if (handler == null)
                return;

            // The list holds delegates only weakly. The table below keeps each delegate alive
            // exactly as long as its target object lives, or as long as this event for a static method.
            var weakHandler = new WeakReference<EventHandler<TEventArgs>>(handler);
            _handlersList = _handlersList.Add(weakHandler);

            var list = _table.GetOrCreateValue(handler.Target ?? this);
            list.Add(handler);
        }

        public void RemoveListener(EventHandler<TEventArgs> handler)
        {
            if (handler == null)
                return;

            // Removes every entry equal to the handler, and also entries whose delegate was
            // already collected.
            _handlersList = _handlersList.RemoveAll(wr => wr.TryGetTarget(out var h) ? h.Equals(handler) : true);

            if (_table.TryGetValue(handler.Target ?? this, out var list))
                list.Remove(handler);
        }

        public void Raise(object sender, TEventArgs args)
        {
            // Enumerates the immutable list captured at loop start, so reassigning _handlersList
            // inside the loop does not disturb it. Handlers added during Raise run from the next
            // call.
            foreach (var weak in _handlersList)
            {
                if (weak.TryGetTarget(out var handler))
                    handler(sender, args);
                else
                    _handlersList = _handlersList.Remove(weak);
            }
        }
    }
}
