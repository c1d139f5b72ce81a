/*
 * Holds an element's display value, its moved information and its per-branch diff states for the
 * property viewer.
 */
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Models.Responses;

namespace AlraNex.Blazor.Models.PropertyViewer
{
   public class ElementDetail
   {
      public string DisplayValue { get; internal set; }
      public MovedInfo MovedInfo { get; internal set; }
      public IEnumerable<ElementBranchDetails> DiffStates { get; internal set; }
   }
}
