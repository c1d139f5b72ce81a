using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Models.Database;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.DataContracts.Models.Impacted;
#endif
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Models.PropertyViewer
{
   /// <summary>
   /// A named group of property rows within a section.
   /// </summary>
   public class PropertyGroup
   {
      public string Guid { get; internal set; }
      public string Name { get; internal set; }
      public IEnumerable<PropertyViewerRow> Properties { get; internal set; }
      public string ExpansionStateKey { get; internal set; }
      /// <summary>
      /// Throws when Properties is null, as do the other Has members.
      /// </summary>
      public bool HasProperties => Properties.Any();
      public bool IsExpanded { get; set; } = true;
      public bool IsFirstInSection { get; internal set; }
      public string SectionId { get; internal set; }

      public bool HasSetProperties => Properties.Where(p => p.IsSet).Any();

      public bool HasChangedProperties => Properties.Where(p => p.IsChanged).Any();

      public bool HasConflictedProperties => Properties.Where(p => p.IsConflicted).Any();
   }
}
