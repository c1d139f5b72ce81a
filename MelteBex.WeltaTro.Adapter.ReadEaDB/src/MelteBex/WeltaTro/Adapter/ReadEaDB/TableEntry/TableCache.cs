/*
 * Holds in-memory lookup tables for database rows. One set of dictionaries maps an Identifier to
 * an integer key. Another set maps that key, a name or an Identifier to an entry object, or to a
 * list of entries. Every field starts null. GetCachedEntry resolves an Identifier in two steps,
 * through a key map and then the matching entry dictionary, for six entry types. It throws when
 * that entry dictionary is still null. It returns null when the id is unknown.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry
{
    public class TableCache
    {
        /// <summary>
        /// Static logger shared by all instances, used here only for trace messages on cache
        /// misses.
        /// </summary>
        private static readonly ILogger Logger = LogManager.CreateLogger<TableCache>();

        /// <summary>
        /// Maps an Identifier to the integer key of an entry dictionary. GetCachedEntry pairs
        /// PageIdsByKey with PageEntries, ShapeIdsByKey with ShapeEntries, RoleIdsByKey with
        /// RoleEntries, LayoutIdsByKey with LayoutEntries, FeatureIdsByKey with FeatureEntries, and
        /// LinkIdsByKey with LinkEntries.
        /// </summary>
        internal Dictionary<Identifier, int> ElementIdsByKey;
        internal Dictionary<Identifier, int> PackageIdsByKey;
        internal Dictionary<Identifier, int> DiagramIdsByKey;
        internal Dictionary<Identifier, int> PageIdsByKey;
        internal Dictionary<Identifier, int> ConnectorIdsByKey;
        internal Dictionary<Identifier, int> LayoutIdsByKey;
        internal Dictionary<Identifier, int> GroupIdsByKey;
        internal Dictionary<Identifier, int> FeatureIdsByKey;
        internal Dictionary<Identifier, int> TagIdsByKey;
        internal Dictionary<Identifier, int> LinkIdsByKey;
        internal Dictionary<Identifier, int> NoteIdsByKey;
        internal Dictionary<Identifier, int> ShapeIdsByKey;
        internal Dictionary<Identifier, int> TextIdsByKey;
        internal Dictionary<Identifier, int> RoleIdsByKey;
        internal Dictionary<Identifier, int> ProfileIdsByKey;
        internal Dictionary<Identifier, int> ClassifierIdsByKey;

        /// <summary>
        /// Entry dictionaries keyed by integer. The EntryLists fields hold several entries per key,
        /// the ByName fields are keyed by string, and ImportEntries, ExtensionEntries and
        /// ProxyEntries are keyed directly by Identifier.
        /// </summary>
        internal Dictionary<int, ElementEntry> ElementEntries;
        internal Dictionary<int, ClassifierEntry> ClassifierEntries;
        internal Dictionary<int, ConnectorEntry2> ConnectorEntries;
        internal Dictionary<int, DiagramEntry> PageEntries;
        internal Dictionary<int, StyleEntry> SectionEntries;
        internal Dictionary<int, TripleLinkEntry> LayoutEntries;
        internal Dictionary<int, IdValueEntry> GroupEntries;
        internal Dictionary<int, PortEntry> FeatureEntries;
        internal Dictionary<int, RefEntry> TagEntries;
        internal Dictionary<int, OrderEntry> LinkEntries;
        internal Dictionary<int, AttributeEntry> AttributeEntries;
        internal Dictionary<int, ElementDetailEntry> ShapeEntries;
        internal Dictionary<int, ScopeEntry> TextEntries;
        internal Dictionary<int, NodeLinkEntry> RoleEntries;
        internal Dictionary<int, ConnectorEntry> NoteEntries;
        internal Dictionary<int, DiagramLinkTableEntry> DiagramLinkEntries;
        internal Dictionary<int, IList<SimpleIdEntry>> ItemEntryLists;
        internal Dictionary<int, IList<OwnerRefEntry>> SegmentEntryLists;
        internal Dictionary<int, IList<CountEntry>> MemberEntryLists;
        internal Dictionary<int, IList<FrameEntry>> ValueEntryLists;
        internal Dictionary<int, IList<SizeEntry>> ParameterEntryLists;
        internal Dictionary<int, IList<GroupEntry>> RuleEntryLists;
        internal Dictionary<string, TextEntry> NamedEntries;
        internal Dictionary<int, MarkerEntry> ModelEntries;
        internal Dictionary<int, IList<FlagEntry>> ResourceEntryLists;
        internal Dictionary<int, ProfileEntry> ProfileEntries;
        internal Dictionary<string, ConstraintEntry> ConstraintEntriesByName;
        internal Dictionary<string, PlainEntry> MarkerEntriesByName;
        internal Dictionary<string, BareEntry> StyleEntriesByName;
        internal Dictionary<string, PackageEntry> PackageEntriesByName;
        internal Dictionary<string, StereotypeEntry> StereotypeEntriesByName;
        internal Dictionary<Identifier, ObjectEntry> ImportEntries;
        internal Dictionary<Identifier, TypeRefEntry> ExtensionEntries;
        internal Dictionary<Identifier, NamedPairEntry> ProxyEntries;
        internal Dictionary<string, Identifier> IdentifiersByName;

        /// <summary>
        /// Returns the cached entry of the requested type for id. It returns null when the type is
        /// not one of the six handled types or the id is missing from the key map. It throws when
        /// the matching entry dictionary has not been assigned.
        /// </summary>
        internal TableEntryType GetCachedEntry<TableEntryType>(Identifier id) where TableEntryType : TableEntryBase
        {
            // TableEntryType is a reference type, so this starts as null and stays null on every
            // miss.
            TableEntryType result = default(TableEntryType);
            // The typeof comparison matches only the exact type, so a type derived from one of
            // these falls through to the null result.
            if (typeof(TableEntryType) == typeof(DiagramEntry))
            {
                if (PageEntries == null)
                {
                    // Throwing here separates an unfilled cache from an unknown id, which is only
                    // logged.
                    throw new Exception("PageEntries has not been initialized.");
                }
                // The key-map lookup runs outside the lock; only access to the entry dictionary is
                // locked.
                if (PageIdsByKey.ContainsKey(id))
                {
                    // Locks on the dictionary instance itself, so writers coordinate with this
                    // read only if they lock the same object.
                    lock (PageEntries)
                    {
                        // The cast goes through object because a DiagramEntry cannot be converted
                        // straight to the generic type. If PageIdsByKey maps id to 7 but
                        // PageEntries has no key 7, the indexer throws KeyNotFoundException.
                        result = (object)PageEntries[PageIdsByKey[id]] as TableEntryType;
                    }
                }
                else
                {
                    // A miss is logged at trace level only, and the caller receives null.
                    Logger.LogTrace($"Cache value of type {typeof(TableEntryType).Name} with id {id} does not exist." );
                }
            }
            else if (typeof(TableEntryType) == typeof(ElementDetailEntry))
            {
                // Same two-step lookup: ElementDetailEntry comes from ShapeEntries through
                // ShapeIdsByKey.
                if (ShapeEntries == null)
                {
                    throw new Exception("ShapeEntries has not been initialized.");
                }
                if (ShapeIdsByKey.ContainsKey(id))
                {
                    lock (ShapeEntries)
                    {
                        result = (object)ShapeEntries[ShapeIdsByKey[id]] as TableEntryType;
                    }
                }
                else
                {
                    Logger.LogTrace($"Cache value of type {typeof(TableEntryType).Name} with id {id} does not exist." );
                }
            }
            else if (typeof(TableEntryType) == typeof(NodeLinkEntry))
            {
                // NodeLinkEntry comes from RoleEntries through RoleIdsByKey.
                if (RoleEntries == null)
                {
                    throw new Exception("RoleEntries has not been initialized.");
                }
                if (RoleIdsByKey.ContainsKey(id))
                {
                    lock (RoleEntries)
                    {
                        result = (object)RoleEntries[RoleIdsByKey[id]] as TableEntryType;
                    }
                }
                else
                {
                    Logger.LogTrace($"Cache value of type {typeof(TableEntryType).Name} with id {id} does not exist." );
                }
            }
            else if (typeof(TableEntryType) == typeof(TripleLinkEntry))
            {
                // TripleLinkEntry comes from LayoutEntries through LayoutIdsByKey.
                if (LayoutEntries == null)
                {
                    throw new Exception("LayoutEntries has not been initialized.");
                }
                if (LayoutIdsByKey.ContainsKey(id))
                {
                    lock (LayoutEntries)
                    {
                        result = (object)LayoutEntries[LayoutIdsByKey[id]] as TableEntryType;
                    }
                }
                else
                {
                    Logger.LogTrace($"Cache value of type {typeof(TableEntryType).Name} with id {id} does not exist." );
                }
            }
            else if (typeof(TableEntryType) == typeof(PortEntry))
            {
                // PortEntry comes from FeatureEntries through FeatureIdsByKey.
                if (FeatureEntries == null)
                {
                    throw new Exception("FeatureEntries has not been initialized.");
                }
                if (FeatureIdsByKey.ContainsKey(id))
                {
                    lock (FeatureEntries)
                    {
                        result = (object)FeatureEntries[FeatureIdsByKey[id]] as TableEntryType;
                    }
                }
                else
                {
                    Logger.LogTrace($"Cache value of type {typeof(TableEntryType).Name} with id {id} does not exist." );
                }
            }
            else if (typeof(TableEntryType) == typeof(OrderEntry))
            {
                // OrderEntry comes from LinkEntries through LinkIdsByKey.
                if (LinkEntries == null)
                {
                    throw new Exception("LinkEntries has not been initialized.");
                }
                if (LinkIdsByKey.ContainsKey(id))
                {
                    lock (LinkEntries)
                    {
                        result = (object)LinkEntries[LinkIdsByKey[id]] as TableEntryType;
                    }
                }
                else
                {
                    Logger.LogTrace($"Cache value of type {typeof(TableEntryType).Name} with id {id} does not exist." );
                }
            }
            // Unhandled types, such as ElementEntry or ClassifierEntry, reach this point with null
            // and no log message.
            return result;
        }
    }
}
