/*
 * Builds a view model for one merge entry in a merge graph. It finds the entries reachable from
 * that entry, then works out conflict flags, property strings for each element, the diagrams that
 * show its elements, and whether its changes are only graphical. All of this runs once in the
 * constructor, and the steps depend on each other in a fixed order: IsDiagram and
 * RepresentedElement must be set before the property strings are built, ConflictedElements must
 * exist before ModifiedOwnedElements, and Elements must be filled before diagrams are looked up.
 * Every later step shares the reachable set that GetConnectedGraph returns.
 */
using AlraNex.Base;
using AlraNex.Backend.DataContracts.Model;
using AlraNex.Backend.DataContracts.Model.ImpactedElements;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Model.Nodes;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Facade.MyUml;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
   public class ChangedElementsVm : ChangeVmBase, IChangedElementsVm
   {
      /// <summary>
      /// With an empty lookup dictionary, DiagramsWithElement always ends up as an empty list.
      /// </summary>
      public ChangedElementsVm ( MergeEntry mergeEntry, MergeGraph mergeGraph ) : this ( mergeEntry, mergeGraph, new Dictionary<string, List<Identifier>> ( ) ) { }
      public ChangedElementsVm ( MergeEntry mergeEntry, MergeGraph mergeGraph, Dictionary<string, List<Identifier>> diagramsWithElement ) : base ( mergeEntry )
      {
         Reviewed = false;
         ElementNames = MergeEntryElementNameService.GetElementNames ( MergeEntry.Elements );
         IconPath = ElementNames.IconPath;
         Guid = ElementNames.Guid;
         InitializeDiagramObject ( );
         RepresentedElement = GetRepresentedElementId ( mergeEntry );
         // The set is computed once here and passed to each of the following steps, so they all
         // work on the same group of entries.
         HashSet<MergeEntry> impactedElements = GetConnectedGraph ( MergeEntry, mergeGraph );

         // This must run before SetPropertyStrings, because ModifiedOwnedElements removes the
         // ConflictedElements that are set here.
         SetConflict ( impactedElements );
         SetPropertyStrings ( impactedElements, mergeGraph );
         // This must run after SetPropertyStrings, because it reads the Elements list that
         // SetPropertyStrings fills.
         SetDiagramsWithElement ( diagramsWithElement );
         OnlyGraphicalChanges = SetOnlyGraphicalFlag ( impactedElements, mergeGraph.VertexDictionary );
      }

      private bool SetOnlyGraphicalFlag ( HashSet<MergeEntry> impactedElements, IDictionary<string, MergeEntry> vertexDictionary )
      {
         if ( IsDiagramObject )
            return true;
         // For a diagram, the flag holds only if every reachable entry passes; an empty set would
         // also give true.
         if ( IsDiagram )
            return impactedElements.All ( e => IsVisiblyAffected( vertexDictionary, e ) );
         return IsVisiblyAffected ( vertexDictionary, MergeEntry );
      }

      private static bool IsVisiblyAffected ( IDictionary<string, MergeEntry> vertexDictionary, MergeEntry entry )
      {
         string? represented = GetRepresentedElementId ( entry );
         // A node or edge counts as visibly affected unless the element it shows is in the graph
         // and is itself unaffected; a represented id that is missing from the dictionary still
         // gives true.
         if ( represented != null )
         {
            if( vertexDictionary.TryGetValue ( represented, out MergeEntry? representedEntry ) && !IsAffected( representedEntry ) )
            {
               return false;
            }
            return true;
         }
         return IsAffected( entry );
      }

      private static bool IsAffected ( MergeEntry entry )
      {
         // The mask test passes a value only when no bit above the lowest three is set, so 5
         // passes and 8 fails. All() also gives true when DiffState has no values.
         return entry.Elements.Values.Any ( m => (m is IMyDiagram) || (m is IMyGraphNode) || (m is IMyGraphEdge) ) || entry.DiffState.Values.All ( diffState => ( (int)diffState & ~( 1 | 2 | 4 ) ) == 0 );
      }

      private void SetDiagramsWithElement ( Dictionary<string, List<Identifier>> diagramsWithElement )
      {
         HashSet<Identifier> diagrams = new ();
         // The Guid of this entry is looked up as well as every key of PropertyStrings; the
         // HashSet merges diagrams found through several keys, so the list has no duplicates and
         // no guaranteed order.
         foreach ( string ele in Elements.Concat ( [Guid] ) )
         {
            if ( diagramsWithElement.ContainsKey ( ele ) )
            {
               diagrams.UnionWith ( diagramsWithElement[ele] );
            }
         }
         DiagramsWithElement = diagrams.ToList ();
      }

      internal static string? GetRepresentedElementId ( MergeEntry mergeEntry )
      {
         // Edges are checked before nodes, and the first non-null represented Element wins. The
         // result is null when the entry holds neither kind or none of them points to an element.
         return mergeEntry.Elements.Values.OfType<IMyGraphEdge> ( ).Select ( e => e.Element ).Concat ( mergeEntry.Elements.Values.OfType<IMyGraphNode> ( ).Select ( n => n.Element ) ).FirstOrDefault ( me => me is not null )?.Identifier.Id;
      }

      private static bool IsConflict ( HashSet<MergeEntry> mergeGraphItems )
      {
         // Conflicts at level NoConflictButDependency are ignored; any other level counts.
         return mergeGraphItems.Any ( me => me.Conflicts.Any ( c => c.Level != ConflictLevel.NoConflictButDependency ) );
      }

      private void SetPropertyStrings ( HashSet<MergeEntry> impactedElements, MergeGraph mergeGraph )
      {
         // Only entries whose merged A2 and B2 states pass IsOneOf against the deleted/modified
         // flag set are kept, plus this entry itself whatever its state.
         IEnumerable<MergeEntry> mergeGraphItems = impactedElements.Where( e => DiffAndMerge.DataContracts.Utils.IsOneOf(e.DiffState[Branch.B2] | e.DiffState[Branch.A2], DiffState.BaseAIsDeleted | DiffState.BaseBIsDeleted | DiffState.BaseAIsModified | DiffState.BaseBIsModified | DiffState.BothModified) || e == MergeEntry);
         // ToDictionary throws if two kept entries share a Guid. Each value gets the conflict flag
         // of the whole reachable set, not of its own entry.
         PropertyStrings = mergeGraphItems.ToDictionary ( me => me.Guid, me => ImpactedElementsQueryHelper.GetElementPropertyValues( me, IsConflict ( impactedElements ) ) );
         bool isConflicting;
         if ( IsDiagram )
         {
            foreach ( MergeEntry? elem in impactedElements )
            {
               string? represented = GetRepresentedElementId ( elem );
               if ( represented is null || !mergeGraph.VertexDictionary.TryGetValue ( represented, out MergeEntry? entry ) )
               {
                  continue;
               }
               // OR-ing all branch states together gives Equal only when every branch is Equal, so
               // the pair is skipped only when both the node or edge and its element are
               // unchanged.
               DiffState diffState = entry.DiffState.Values.Aggregate ( ( ds, ds2 ) => ds | ds2 );
               DiffState diffStateOfEntry = elem.DiffState.Values.Aggregate ( ( ds, ds2 ) => ds | ds2 );
               if ( diffState == DiffState.Equal && diffStateOfEntry == DiffState.Equal )
               {
                  continue;
               }
               // An entry already added by the filter above keeps its string, and its conflict
               // flag comes from its own connected graph instead of the diagram's.
               if ( !PropertyStrings.ContainsKey( elem.Guid ) )
               {
                  isConflicting = IsConflict ( GetConnectedGraph ( elem, mergeGraph ) );
                  PropertyStrings[elem.Guid] = ImpactedElementsQueryHelper.GetElementPropertyValues ( elem, isConflicting );
               }
               isConflicting = IsConflict ( GetConnectedGraph ( entry, mergeGraph ) );
               // The represented element's string is always overwritten, keyed by the represented
               // id.
               PropertyStrings[represented] = ImpactedElementsQueryHelper.GetElementPropertyValues ( entry, isConflicting );
            }
         }
         // When this entry itself is a node or edge whose element is in the graph, that element's
         // property string is added or replaced too.
         if (mergeGraph.VertexDictionary.TryGetValue(RepresentedElement ?? "", out MergeEntry? representedEntry))
         {
            isConflicting = IsConflict ( GetConnectedGraph ( representedEntry, mergeGraph ) );
            PropertyStrings[representedEntry.Guid] = ImpactedElementsQueryHelper.GetElementPropertyValues ( representedEntry, isConflicting );
         }
         // Do not use keys here. Keys is a live view. As long as we do not assign it to a new field it will always be changing
         Elements = PropertyStrings.Keys.ToList ();
         // Entries listed as conflicted are removed, so one Guid never appears both here and in
         // ConflictedElements.
         ModifiedOwnedElements = impactedElements.Where ( me => DiffAndMerge.DataContracts.Utils.IsOneOf ( me.DiffState[Branch.B2] | me.DiffState[Branch.A2], DiffState.BaseAIsModified | DiffState.BaseBIsModified ) ).Select ( me => me.Guid ).Except ( ConflictedElements ).ToList();
      }


      private void SetConflict ( HashSet<MergeEntry> impactedElements )
      {
         List<MergeEntry> conflicted = impactedElements.Where ( me => me.Conflicts.Any ( c => c.Level != ConflictLevel.NoConflictButDependency ) ).ToList ();
         // Every entry kept in the list has such a conflict, so this is true exactly when the list
         // is not empty.
         Conflicted = conflicted.SelectMany ( me => me.Conflicts ).Any ( c => c.Level != ConflictLevel.NoConflictButDependency );
         ElementConflicted = MergeEntry.Conflicts.Any ( c => c.Level != ConflictLevel.NoConflictButDependency );
         // This counts only conflicts of reachable entries that are not in this entry's own
         // Conflicts list, so a conflict shared with the root entry is not counted here.
         SubElementsConflicted = conflicted.SelectMany ( me => me.Conflicts ).Where ( c => !MergeEntry.Conflicts.Contains ( c ) ).Any ( c => c.Level != ConflictLevel.NoConflictButDependency );
         ConflictedElements = conflicted.Select ( me => me.Guid ).ToList ();
      }

      /// <summary>
      /// Follows outgoing edges breadth-first. Targets made only of connector ends or nulls, and
      /// targets holding any group, are dropped and never expanded. The start entry is always
      /// included, even if it would fail these filters.
      /// </summary>
      internal static HashSet<MergeEntry> GetConnectedGraph ( MergeEntry mergeEntry, MergeGraph mergeGraph )
      {
         HashSet<MergeEntry> mergeGraphItems = new ();
         HashSet<MergeEntry> visited = new ();
         mergeGraphItems.Add ( mergeEntry );
         int oldVisitedCount;
         do
         {
            oldVisitedCount = mergeGraphItems.Count;
            // New targets are gathered in a separate set because adding to mergeGraphItems while
            // enumerating it would throw.
            HashSet<MergeEntry> newElements = new ();
            foreach ( MergeEntry currentVisit in mergeGraphItems )
            {
               // Each entry's out-edges are expanded only once, which keeps cycles from looping
               // forever.
               if ( visited.Contains ( currentVisit ) )
               {
                  continue;
               }
               ILookup<bool, MergeEntry> result = mergeGraph.OutEdges ( currentVisit ).Select ( e => e.Target ).Where ( me => !me.Elements.Values.All ( m => m is IMyConnectorEnd || m is null ) ).ToLookup ( me => !me.Elements.Values.Any ( m => MelteBex.WeltaTro.Facade.MyUml.Grouping.IsGroup ( m ) ), me => me );
               newElements.UnionWith ( result[true] );
            }
            visited.UnionWith ( mergeGraphItems );
            mergeGraphItems.UnionWith ( newElements );
         } while ( mergeGraphItems.Count != oldVisitedCount );
         return mergeGraphItems;
      }

      /// <summary>
      /// A new set is built on every access, from the child objects of the non-null elements that
      /// are connector ends.
      /// </summary>
      public HashSet<string> ConnectorEnds => new ( MergeEntry.Elements.Values.Where ( e => e is not null ).SelectMany ( e => e.ChildObjects ).Where ( ce => ce is IMyConnectorEnd ).Select ( ce => ce.Identifier.Id ) );
      private void InitializeDiagramObject ()
      {
         // Reset first, then set to true if any element of the entry is a diagram.
         IsDiagram = false;
         foreach ( var modelObject in MergeEntry.Elements.Values )
         {
            switch ( modelObject )
            {
               case IMyDiagram:
                  IsDiagram = true;
                  break;
            }
         }
      }
   }
}
