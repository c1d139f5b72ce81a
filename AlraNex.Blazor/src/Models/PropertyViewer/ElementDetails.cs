/*
 * Collects diagrams and changed items for an element in concurrent bags, so several threads can
 * add without locking; items come back in no particular order.
 */
using System.Collections.Concurrent;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Blazor.Models.PropertyViewer
{
   public class ElementDetails
   {
      public ConcurrentBag<IChangeVm> Diagrams { get; set; } = new ConcurrentBag<IChangeVm>();
      public ConcurrentBag<IChangeVm> Changed { get; set; } = new ConcurrentBag<IChangeVm>();
   }
}
