/*
 * Holds everything the property viewer shows for one element: per-branch details, sections,
 * property groups, change flags, and impacted elements and diagrams. It also keeps per-group
 * expansion state keyed by each group's ExpansionStateKey. Reset clears the element data so the
 * instance can be reused, while IsExpanded reads the stored expansion state.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Blazor.Models.Impacted;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Models.PropertyViewer
{
   public class PropertyViewerElement
   {
      public string Guid { get; set; }
      public TinyKeyValueList<ElementDetail> ElementDetails { get; set; }
      public ConcurrentDictionary<string, Section> Sections { get; set; }
      public ConcurrentDictionary<string, bool> IsGroupExpanded { get; set; }
      public List<PropertyGroup> PropertyGroups { get; set; }
      public IChangeVm ElementInfo { get; set; }
      public bool HasChangedProperties { get; internal set; }
      public bool HasSetProperties { get; internal set; }
      public bool HasProperties { get; internal set; }
      public bool IsElementMoved { get; internal set; }
      public bool IsLoading { get; internal set; }
      public ImpactedVm ImpactedElements { get; set; }
      public ImpactedVm ImpactedDiagrams { get; set; }
      public bool IsUnmodifiedElementSelected { get; set; }

      public PropertyViewerElement()
      {
         ElementDetails = new TinyKeyValueList<ElementDetail>(2);
         Sections = new ConcurrentDictionary<string, Section>();
         IsGroupExpanded = new ConcurrentDictionary<string, bool>();
         PropertyGroups = new List<PropertyGroup>();
      }

      /// <summary>
      /// Reset keeps IsGroupExpanded, so group expansion survives switching elements; it does not
      /// touch IsElementMoved, IsLoading or the impacted lists.
      /// </summary>
      public void Reset()
      {
         Guid = "";
         Sections.Clear();
         PropertyGroups.Clear();
         ElementInfo = null;
         HasChangedProperties = false;
         HasSetProperties = false;
         HasProperties = false;
         ElementDetails[Branch.Base] = null;
         ElementDetails[Branch.Mine] = null;
         ElementDetails[Branch.Theirs] = null;
      }

      /// <summary>
      /// A group with no stored state counts as expanded: no entry gives true, and a stored false
      /// gives false. A null ExpansionStateKey makes the dictionary throw.
      /// </summary>
      public bool IsExpanded(PropertyGroup propertyGroup)
      {
         return !IsGroupExpanded.ContainsKey(propertyGroup.ExpansionStateKey) || IsGroupExpanded[propertyGroup.ExpansionStateKey];
      }
   }
}
