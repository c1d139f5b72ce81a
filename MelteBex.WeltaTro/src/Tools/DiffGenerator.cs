/*
 * Compares two versions of a model, each read through an IModelReader. Compare visits each given
 * id, looks the object and its owner up in both readers, and marks it New, Deleted or, when both
 * exist, diffs its tags and properties into PropDiffEntry lists. It then adds Moved when the owner
 * changed and keeps only entries whose state is not Unmodified, keyed by id in a Difference.
 * CompareReferences separately yields the references found in only one version. The nested
 * comparers decide which tags, properties and references count as the same, and DiffEntry and
 * PropDiffEntry carry and print the results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Tools
{
   public class DiffGenerator
   {
      /// <summary>
      /// Bit flags, so one entry can hold several states at once; for example Moved, PropsChanged
      /// and TagsChanged together give 4 | 8 | 16 = 28.
      /// </summary>
      [Flags]
      public enum DiffState
      {
         /// <summary>
         /// Zero, so HasDiffState(Unmodified) is true for every state because (x &amp; 0) == 0;
         /// Compare checks for "no change" with DiffState != Unmodified instead.
         /// </summary>
         Unmodified = 0,
         /// <summary>
         /// Compare assigns New and Deleted on their own, never ORed with other flags.
         /// </summary>
         New = 1 << 0,
         Deleted = 1 << 1,
         /// <summary>
         /// Added on top of any other state except an exact New or Deleted.
         /// </summary>
         Moved = 1 << 2,
         PropsChanged = 1 << 3,
         TagsChanged = 1 << 4
      }

      /// <summary>
      /// Returns the references kept by referenceFilter that exist in v1 but not in v2, and those
      /// in v2 but not in v1. A reference counts as present in the other version when source,
      /// target, group name and constraints all match.
      /// </summary>
      public static (IEnumerable<IntermediateReference> differences1, IEnumerable<IntermediateReference>
         differences2) CompareReferences(
            IModelReader v1, IModelReader v2,
            Func<IntermediateReference, bool> referenceFilter)
      {
         // Both queries are deferred, so the filter and the comparisons run only when the returned
         // sequences are enumerated, and again on each enumeration.
         var elementsV1 = v1.CachedElements().OfType<IntermediateReference>().Where(referenceFilter);
         var elementsV2 = v2.CachedElements().OfType<IntermediateReference>().Where(referenceFilter);
         // Except also drops repeats, so each matching reference appears at most once in a result.
         var differences1 = elementsV1.Except(elementsV2, new IntermediateReferenceGuidComparer());
         var differences2 = elementsV2.Except(elementsV1, new IntermediateReferenceGuidComparer());
         return (differences1, differences2);
      }

      [DebuggerDisplay(
         "Name={Name}, Value={Value}, OldValue={OldValue}")]
      public class PropDiffEntry : IEquatable<PropDiffEntry>
      {
         public PropDiffEntry(string name, string value, string oldValue)
         {
            Name = name;
            Value = value;
            OldValue = oldValue;
         }

         public string Name;
         public string Value;
         public string OldValue;

         public override string ToString()
         {
            // Prints the old value before the new one and writes "<null>" for a missing value.
            return string.Format("Name={0}, OldValue={1}, NewValue={2}", Name, OldValue ?? "<null>",
               Value ?? "<null>");
         }

         /// <summary>
         /// DiffEntry passes "_T", so a tag named Color prints as "Name=_TColor, ...".
         /// </summary>
         public string ToStringPrefixed(string namePrefix = "T-")
         {
            return string.Format(@"Name={0}{1}, OldValue={2}, NewValue={3}", namePrefix, Name, OldValue ?? "<null>",
               Value ?? "<null>");
         }

         public bool Equals(PropDiffEntry other)
         {
            if (ReferenceEquals(this, other))
            {
               return true;
            }

            if (other == null)
            {
               return false;
            }

            // All three fields must match by ordinal string equality.
            return (other.Name == Name) &&
                   other.Value == Value &&
                   other.OldValue == OldValue;
         }

         /// <summary>
         /// A null Value or OldValue adds nothing to the hash, so ("n", "a", null) and ("n", null,
         /// "a") hash the same while comparing unequal, which a hash code allows.
         /// </summary>
         public override int GetHashCode()
         {
            unchecked
            {
               int hash = 17;
               hash = (hash * 31) + Name.GetHashCode();
               if (Value != null)
               {
                  hash = (hash * 31) + Value.GetHashCode();
               }

               if (OldValue != null)
               {
                  hash = (hash * 31) + OldValue.GetHashCode();
               }

               return hash;
            }
         }

         public override bool Equals(object obj)
         {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is PropDiffEntry && Equals((PropDiffEntry)obj);
         }

         /// <summary>
         /// Calls the static object.Equals, which returns true for two nulls and false for one null
         /// before calling Equals(object), so the operator takes null operands.
         /// </summary>
         public static bool operator ==(PropDiffEntry left, PropDiffEntry right)
         {
            return Equals(left, right);
         }

         public static bool operator !=(PropDiffEntry left, PropDiffEntry right)
         {
            return !Equals(left, right);
         }
      }

      [DebuggerDisplay(
         "DiffState={DiffState}, PropertyDifferences={PropertyDifferences}, TagDifferences={TagDifferences}, Owner={Owner}, OldOwner={OldOwner}")]
      public class DiffEntry : IEquatable<DiffEntry>
      {
         /// <summary>
         /// Starts as Unmodified with both difference lists null; Compare sets a list only when it
         /// holds at least one change.
         /// </summary>
         public DiffEntry(Identifier guid, IIntermediateObject io, Identifier owner, Identifier oldOwner)
         {
            DiffState = DiffState.Unmodified;
            Guid = guid;
            Owner = owner;
            OldOwner = oldOwner;
            Object = io;
         }

         public Identifier Guid;
         public Identifier Owner;
         public Identifier OldOwner;
         public DiffState DiffState;
         public List<PropDiffEntry> PropertyDifferences;
         public List<PropDiffEntry> TagDifferences;
         public IIntermediateObject Object;

         /// <summary>
         /// ORs the flag in, so earlier states are kept.
         /// </summary>
         public void AddDiffState(DiffState flag)
         {
            DiffState |= flag;
         }

         /// <summary>
         /// True only when every bit of flag is set, so a combined flag needs all its parts.
         /// </summary>
         public bool HasDiffState(DiffState flag)
         {
            return (DiffState & flag) == flag;
         }

         public override string ToString()
         {
            return ToString(null);
         }

         /// <summary>
         /// Writes "guid (type) [state] ", then the property and tag changes each followed by " |
         /// ", then the old and new owner when they differ, ending with a line break.
         /// </summary>
         public string ToString(Func<IIntermediateObject, string> objectInfo)
         {
            if (objectInfo == null)
            {
               // Without a callback the object is described by its UML type name.
               objectInfo = intermediateObject => intermediateObject.GetUmlType().ToStringFast();
            }

            var s = new System.Text.StringBuilder();
            s.Append(Guid);
            if (objectInfo != null)
            {
               s.Append(" (").Append(objectInfo(Object)).Append(')');
            }

            s.Append(" [").Append(DiffState).Append(']');
            s.Append(' ');
            if (PropertyDifferences != null)
            {
               s.Append(string.Join(" ", PropertyDifferences));
               s.Append(" | ");
            }

            if (TagDifferences != null)
            {
               s.Append(string.Join(" ", TagDifferences.Select(tagDifference => tagDifference.ToStringPrefixed("_T"))));
               s.Append(" | ");
            }

            // Null owners print as "null", so a move from or to no owner still reads clearly.
            if (Owner != OldOwner)
            {
               s.Append("[old owner = ").Append(OldOwner ?? (Identifier)"null");
               s.Append(" | ");
               s.Append("new owner = ").Append(Owner ?? (Identifier)"null");
            }

            s.AppendLine();
            return s.ToString();
         }

         public bool Equals(DiffEntry other)
         {
            if (ReferenceEquals(this, other))
            {
               return true;
            }

            if (other == null)
            {
               return false;
            }

            // Object is left out of equality, so two entries for the same id and changes are equal
            // even when built from different object instances.
            if (other.Guid == Guid &&
                other.Owner == Owner &&
                other.OldOwner == OldOwner &&
                other.DiffState == DiffState)
            {
               // Two null lists are equal, one null list is not, and two lists must hold equal
               // entries in the same order.
               if (!(other.PropertyDifferences == null && PropertyDifferences == null) &&
                   (other.PropertyDifferences == null || PropertyDifferences == null ||
                    !other.PropertyDifferences.SequenceEqual(PropertyDifferences)))
               {
                  return false;
               }

               if (!(other.TagDifferences == null && TagDifferences == null) &&
                   (other.TagDifferences == null || TagDifferences == null ||
                    !other.TagDifferences.SequenceEqual(TagDifferences)))
               {
                  return false;
               }

               return true;
            }

            return false;
         }

         public override int GetHashCode()
         {
            unchecked
            {
               int hash = 17;
               hash = (hash * 31) + DiffState.GetHashCode();
               if (Guid != null)
               {
                  hash = (hash * 31) + Guid.GetHashCode();
               }

               if (Owner != null)
               {
                  hash = (hash * 31) + Owner.GetHashCode();
               }

               if (OldOwner != null)
               {
                  hash = (hash * 31) + OldOwner.GetHashCode();
               }

               if (PropertyDifferences != null)
               {
                  // Entries are hashed in name order, so the hash does not depend on list order;
                  // entries that are equal have the same sequence, so they still get the same
                  // hash.
                  foreach (var prop in PropertyDifferences.OrderBy(p => p.Name))
                  {
                     hash = (hash * 31) + prop.GetHashCode();
                  }
               }

               if (TagDifferences != null)
               {
                  foreach (var prop in TagDifferences.OrderBy(p => p.Name))
                  {
                     hash = (hash * 31) + prop.GetHashCode();
                  }
               }

               return hash;
            }
         }

         public override bool Equals(object obj)
         {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is DiffEntry && Equals((DiffEntry)obj);
         }

         public static bool operator ==(DiffEntry left, DiffEntry right)
         {
            return Equals(left, right);
         }

         public static bool operator !=(DiffEntry left, DiffEntry right)
         {
            return !Equals(left, right);
         }
      }


      /// <summary>
      /// Tags match when names agree ignoring case and values agree exactly, case included; Compare
      /// uses it unless a caller passes another comparer.
      /// </summary>
      private class TagComparer : IEqualityComparer<IIntermediateTag>
      {
         public bool Equals(IIntermediateTag x, IIntermediateTag y)
         {
            if (ReferenceEquals(x, y))
            {
               return true;
            }

            if (x == null || y == null)
            {
               return false;
            }

            return string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) && (string.Equals(x.Value, y.Value, StringComparison.Ordinal));
         }

         public int GetHashCode(IIntermediateTag p)
         {
            unchecked
            {
               int hash = 17;
               // Hashes the name ignoring case and the value ordinally, the same way Equals
               // compares them.
               hash = (hash * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(p.Name);
               if (p.Value != null)
               {
                  hash = (hash * 31) + p.Value.GetHashCode();
               }

               return hash;
            }
         }
      }

      /// <summary>
      /// Matches properties by name and namespace only, ignoring case and Value; Compare uses it to
      /// merge the v1 and v2 sides of the same property into one change.
      /// </summary>
      private class PropertyComparer : IEqualityComparer<IntermediateProperty>
      {
         public bool Equals(IntermediateProperty x, IntermediateProperty y)
         {
            return string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(x.Namespace, y.Namespace, StringComparison.OrdinalIgnoreCase);
         }

         public int GetHashCode(IntermediateProperty p)
         {
            unchecked
            {
               int hash = 17;
               hash = (hash * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(p.Name);
               hash = (hash * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(p.Namespace);
               return hash;
            }
         }
      }

      /// <summary>
      /// Matches properties by name and namespace ignoring case, and by value as a set of items, so
      /// values with the same items in another order or case compare equal.
      /// </summary>
      public class IntermediatePropertyNameValueIgnoreCaseAndValueItemsOrderComparer :
         IEqualityComparer<IntermediateProperty>
      {
         public bool Equals(IntermediateProperty x, IntermediateProperty y)
         {
            return string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(x.Namespace, y.Namespace, StringComparison.OrdinalIgnoreCase) &&
                   (x.Value == null || y.Value == null
                      ? x.Value == y.Value
                      : x.Value.SplitToEnumerable().Order().SequenceEqual(y.Value.SplitToEnumerable().Order(),
                         StringComparer.OrdinalIgnoreCase));
         }

         public int GetHashCode(IntermediateProperty p)
         {
            unchecked
            {
               var hash = 17;
               hash = (hash * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(p.Name);
               hash = (hash * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(p.Namespace);
               if (p.Value != null)
               {
                  // Hashes the sorted items so that reordered values give the same hash, which
                  // matches Equals.
                  foreach (var item in p.Value.SplitToEnumerable().Order())
                  {
                     hash = (hash * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(item);
                  }
               }

               return hash;
            }
         }
      }

      /// <summary>
      /// Compares references by source, target, group name (ordinal) and constraints; the
      /// reference's own identity takes no part.
      /// </summary>
      private class IntermediateReferenceGuidComparer : IEqualityComparer<IntermediateReference>
      {
         public bool Equals(IntermediateReference x, IntermediateReference y)
         {
            if (y == null)
            {
               return false;
            }
            if (ReferenceEquals(x, y))
            {
               return true;
            }

            return x.Source == y.Source &&
                   x.Target == y.Target &&
                   string.Equals(x.GroupName, y.GroupName) &&
                   x.Constraints == y.Constraints;
         }

         public int GetHashCode(IntermediateReference x)
         {
            unchecked
            {
               int hash = 17;
               hash = (hash * 31) + (x.GroupName != null ? x.GroupName.GetHashCode() : 0);
               hash = (hash * 31) + (x.Source != null ? x.Source.GetHashCode() : 0);
               hash = (hash * 31) + (x.Target != null ? x.Target.GetHashCode() : 0);
               // Constraints is hashed without a null check, unlike the three fields before it.
               hash = (hash * 31) + x.Constraints.GetHashCode();
               return hash;
            }
         }
      }

      /// <summary>
      /// Builds the difference for each id in idsToProcess. propertyFilter and tagFilter drop items
      /// from the comparison, and a null propertyComparer makes Except use the default equality of
      /// IntermediateProperty.
      /// </summary>
      public static Difference Compare(HashSet<Identifier> idsToProcess, IModelReader v1, IModelReader v2,
         Func<IntermediateProperty, bool> propertyFilter,
         Func<IIntermediateTag, bool> tagFilter,
         IEqualityComparer<IntermediateProperty> propertyComparer = null, IEqualityComparer<IIntermediateTag> tagComparer = null)
      {
         // Only the tag comparer gets a default here; a null propertyComparer is passed on to
         // Except unchanged.
         if(tagComparer == null)
         {
            tagComparer = new TagComparer();
         }

         var difference = new Difference();
         var diffEntries = difference.Entries;
         // idsToProcess is a set, so each id is visited and added at most once.
         foreach (var id in idsToProcess)
         {
            IIntermediateObject io1, io2;
            Identifier ownerNew, ownerOld;

            io2 = v2.GetObject(id);
            io1 = v1.GetObject(id);

            ownerOld = v1.GetOwner(id);
            ownerNew = v2.GetOwner(id);

            // The entry describes the v2 object when there is one, so a deleted object is still
            // described by its v1 form.
            var entry = new DiffEntry(id, io2 ?? io1, ownerNew, ownerOld);
            // Static Equals treats two nulls as equal, so an id missing from both versions stays
            // Unmodified unless its owners differ.
            if (!Equals(io1, io2))
            {
               if (io2 == null)
               {
                  entry.DiffState = DiffState.Deleted;
               }
               else if (io1 == null)
               {
                  entry.DiffState = DiffState.New;
               }
               else
               {
                  // The "_.ignore-tags" info tag is read from v2 first and from v1 only when v2
                  // has none, then split on commas.
                  string[] filterTags = (io2.MetaInfo.GetInfoTag("_.ignore-tags") ?? io1.MetaInfo.GetInfoTag("_.ignore-tags"))
                     ?.Split(',');
                  HashSet<string> inclTags = null;
                  HashSet<string> exclTags = null;
                  if (filterTags != null)
                  {
                     // Entries starting with "tag." give the tags to compare, prefix removed; for
                     // "tag.Color,ref.X,Size" inclTags is {Color} and exclTags is {tag.Color,
                     // Size}. When the info tag exists but has no "tag." entry, inclTags is empty
                     // and no tag change is kept. Both sets match case-sensitively.
                     inclTags = new HashSet<string>(filterTags.Where(filterTag => filterTag.StartsWith("tag.", StringComparison.Ordinal)).Select(filterTag => filterTag.Substring(4)));
                     // Every entry not starting with "ref." names a property to skip, matched
                     // against the property name without its namespace.
                     exclTags = new HashSet<string>(filterTags.Where(filterTag => !filterTag.StartsWith("ref.", StringComparison.Ordinal)));
                  }

                  // Property defaults come from the v1 object's UML type; with an unknown type
                  // there are none and missing values stay null.
                  var uml = io1.GetUmlType();
                  var properties = uml == AllUmlTypes.Unknown
                     ? null
                     : ModelTypeDefinitions.Uml.GetPropertyDefinitions(uml.ToStringFast(), true);

                  // A tag whose value changed is "only in" both versions under tagComparer, so its
                  // name appears in both tagNamesOnlyInV1 and tagNamesOnlyInV2.
                  var tagNamesOnlyInV1 = io1.Tags.Except(io2.Tags, tagComparer)
                     .Where(tag => inclTags == null || inclTags.Contains(tag.Name)).Where(tagFilter)
                     .Select(tag => tag.Name)
                     .ToList();
                  var tagNamesOnlyInV2 = io2.Tags.Except(io1.Tags, tagComparer)
                     .Where(tag => inclTags == null || inclTags.Contains(tag.Name)).Where(tagFilter)
                     .Select(tag => tag.Name)
                     .ToList();

                  if (tagNamesOnlyInV1.Count > 0 || tagNamesOnlyInV2.Count > 0)
                  {
                     var tagDifferences = new List<PropDiffEntry>();
                     // The union removes the repeated name of a tag whose value changed, so a tag
                     // Color going from "red" to "blue" yields one entry with Value "blue" and
                     // OldValue "red".
                     foreach (var propName in tagNamesOnlyInV1.Union(tagNamesOnlyInV2))
                     {
                        tagDifferences.Add(new PropDiffEntry(propName, io2.GetTagValue(propName),
                           io1.GetTagValue(propName)));
                     }

                     entry.TagDifferences = tagDifferences;
                     // Tag changes are recorded before properties; both can end up set on the same
                     // entry.
                     entry.AddDiffState(DiffState.TagsChanged);
                  }

                  // Each side is filtered first by the exclusion set and then by propertyFilter.
                  var propertiesOnlyInV1 = io1.PropertyBag.Except(io2.PropertyBag, propertyComparer)
                     .Where(property => exclTags == null || !exclTags.Contains(property.Name)).Where(propertyFilter).ToList();
                  var propertiesOnlyInV2 = io2.PropertyBag.Except(io1.PropertyBag, propertyComparer)
                     .Where(property => exclTags == null || !exclTags.Contains(property.Name))
                     .Where(propertyFilter).ToList();
                  if (propertiesOnlyInV1.Count > 0 || propertiesOnlyInV2.Count > 0)
                  {
                     var propertyDifferences = new List<PropDiffEntry>();
                     // A property changed in both versions appears once in each list;
                     // PropertyComparer merges them into one by name and namespace.
                     foreach (var changedProperty in propertiesOnlyInV1.Union(propertiesOnlyInV2, new PropertyComparer()))
                     {
                        // The definition's default is matched by exact, case-sensitive name and
                        // namespace and stands in when a version has a null value.
                        var defaultValForProp = properties?.FirstOrDefault(p =>
                              p.Name == changedProperty.Name
                              && p.Namespace == changedProperty.Namespace)
                           ?.Default;

                        // oldValue is read from the v2 object and newValue from v1; the
                        // constructor takes them as Value and OldValue, so as with tags Value
                        // carries v2 and OldValue carries v1.
                        var oldValue =
                           io2.PropertyBag.FirstOrDefault(property => property.Name == changedProperty.Name
                                                                 && property.Namespace == changedProperty.Namespace).Value ??
                           defaultValForProp;
                        var newValue =
                           io1.PropertyBag.FirstOrDefault(property => property.Name == changedProperty.Name
                                                                 && property.Namespace == changedProperty.Namespace).Value ??
                           defaultValForProp;
                        // With defaults applied, two sides can turn out equal: a null value in v1
                        // and "x" in v2, with a default of "x", gives "x" on both sides and is
                        // skipped.
                        if (string.Equals(oldValue, newValue, StringComparison.Ordinal))
                        {
                           continue;
                        }

                        // The entry name joins namespace and name, such as "ns.Visibility".
                        propertyDifferences.Add(new PropDiffEntry($"{changedProperty.Namespace}.{changedProperty.Name}", oldValue, newValue));
                     }

                     // PropsChanged is set only when a change is left after the skips above.
                     if (propertyDifferences.Any())
                     {
                        entry.PropertyDifferences = propertyDifferences;
                        entry.AddDiffState(DiffState.PropsChanged);
                     }
                  }
               }
            }

            // An owner change on an object that is otherwise equal yields Moved alone.
            if (ownerOld != ownerNew && entry.DiffState != DiffState.New && entry.DiffState != DiffState.Deleted)
            {
               entry.AddDiffState(DiffState.Moved);
            }

            // Unchanged ids are not added, so the Difference holds only changes.
            if (entry.DiffState != DiffState.Unmodified)
            {
               diffEntries.Add(id, entry);
            }
         }

         return difference;
      }
   }
}
