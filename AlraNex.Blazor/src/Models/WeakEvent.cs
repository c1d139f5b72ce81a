/*
 * Implements an event whose listeners are held through weak references, so subscribing does not
 * keep a subscriber alive. A ConditionalWeakTable keyed by each handler's target holds the
 * delegate strongly for as long as that target lives. Raise drops entries whose delegate has been
 * collected.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace AlraNex.Blazor.Models
{
   internal sealed class WeakEvent<TEventArgs>
   {
      private ImmutableList<WeakReference<EventHandler<TEventArgs>>> _listeners = ImmutableList<WeakReference<EventHandler<TEventArgs>>>.Empty;
      
      private readonly ConditionalWeakTable<object, List<object>> _delegateKeepAlive = new ConditionalWeakTable<object, List<object>>();
      
      public void AddListener(EventHandler<TEventArgs> handler)
      {
         if (handler == null)
            return;
         
         // Without the keep-alive entry below, the only reference to the delegate would be weak,
         // and it could be collected at once.
         var weakRef = new WeakReference<EventHandler<TEventArgs>>(handler);
         // The immutable list is replaced rather than changed, so a Raise that is already
         // iterating keeps its snapshot.
         _listeners = _listeners.Add(weakRef);
         
         // A static handler has no target and is kept alive as long as this event.
         _delegateKeepAlive.GetOrCreateValue(handler.Target ?? this).Add(handler);
      }
      
      public void RemoveListener(EventHandler<TEventArgs> handler)
      {
         if (handler == null)
            return;
         
         // Delegate equality compares target and method, so every equal subscription is removed,
         // along with any dead entries.
         _listeners = _listeners.RemoveAll(wr => !wr.TryGetTarget(out var target) || handler.Equals(target));
         
         if (_delegateKeepAlive.TryGetValue(handler.Target ?? this, out var list))
            list.Remove(handler);
      }
      
      public void Raise(object sender, TEventArgs args)
      {
         foreach (var listener in _listeners)
         {
            if (listener.TryGetTarget(out var handler))
            {
               handler(sender, args);
            }
            else
            {
               _listeners = _listeners.Remove(listener);
            }
         }
      }
   }
}
