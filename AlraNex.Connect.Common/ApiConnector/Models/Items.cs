// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// base classes of the server items, item types, fields, lookups and relations.
using System.Collections.Concurrent;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Common.ApiConnector.Models
{
    /// <summary>Anything the server addresses by id and key.</summary>
    public abstract class ItemApi<T> : IItemApi<T>
    {
        protected ItemApi() { }
        protected ItemApi(T id) { Id = id; }

        /// <summary>
        /// This is null until a key is assigned, and the Key getter falls back to the id's text
        /// while it is null.
        /// </summary>
        private string? _key;

        /// <summary>
        /// With default!, an int id starts at 0 and a reference id at null, so Key then reads "0"
        /// or an empty string.
        /// </summary>
        public virtual T Id { get; set; } = default!;
        /// <summary>The server key; the id's text until a key is set.</summary>
        public virtual string Key { get => _key ?? Id?.ToString() ?? string.Empty; set => _key = value; }
        public abstract string ApiType { get; }
    }

    /// <summary>
    /// A server item of one root: field values checked against its item type, a place in the
    /// item tree, relations to other items, and the identifier it gets in the model.
    /// </summary>
    public abstract class ItemBase<T> : ItemApi<T>, IItem<T>
    {
        /// <summary>
        /// This is the root id passed at construction and kept for subclasses.
        /// </summary>
        protected T _rootId;
        protected readonly string _baseUrl;
        /// <summary>
        /// The map is keyed by the name passed to AddFieldValue, with the default ordinal,
        /// case-sensitive comparison, unlike the item type's case-insensitive field maps.
        /// </summary>
        protected readonly Dictionary<string, IItemFieldValue<T>> _itemFieldValues = new();
        /// <summary>
        /// Children are keyed by Key, so two children with the same key cannot both be kept: the
        /// later AddChild replaces the earlier one.
        /// </summary>
        protected readonly Dictionary<string, IItem<T>> _childrenById = new();
        /// <summary>
        /// This lock guards _childrenById; Children, AddChild and RemoveChild all take it.
        /// </summary>
        protected readonly object _lockChildren = new();
        /// <summary>
        /// Relations, AddRelation and RemoveRelation lock on the list itself.
        /// </summary>
        protected readonly List<IItemRelation<T>> _relations = new();
        /// <summary>
        /// UpdateIdentifier caches the identifier here; it stays null until Identifier is first
        /// read.
        /// </summary>
        protected Identifier? _identifier;
        /// <summary>
        /// Nothing in this class assigns it, so OriginatesFromEa stays false unless a subclass sets
        /// it.
        /// </summary>
        protected bool _originatesFromEa;

        protected ItemBase(T rootId, string baseUrl)
        {
            _rootId = rootId;
            _baseUrl = baseUrl;
        }

        public virtual string Name { get; set; } = string.Empty;
        public virtual string DisplayName => Name;
        public virtual string Uri { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public virtual string SortValue { get; set; } = string.Empty;
        public string? EaHyperlink { get; set; }
        public ItemState State { get; set; }
        /// <summary>
        /// This is null until a reader assigns it; AddFieldValue checks for null, so values added
        /// before the type is set get no ItemTypeField.
        /// </summary>
        public IItemType<T> ItemType { get; set; } = null!;
        public IUser<T>? CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public IUser<T>? ModifiedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        /// <summary>
        /// Only SetParent changes this.
        /// </summary>
        public IItem<T>? Parent { get; private set; }
        public bool OriginatesFromEa => _originatesFromEa;
        /// <summary>
        /// The first read computes and caches the identifier, so later changes to Uri or Key do not
        /// change it.
        /// </summary>
        public Identifier Identifier => _identifier ?? UpdateIdentifier();

        public IEnumerable<IItem<T>> Children
        {
            get
            {
                lock (_lockChildren)
                {
                    // ToList copies under the lock, so the caller gets a snapshot rather than the
                    // live dictionary.
                    return _childrenById.Values.ToList();
                }
            }
        }

        public IEnumerable<IItemRelation<T>> Relations
        {
            get
            {
                lock (_relations)
                {
                    return _relations.ToList();
                }
            }
        }

        /// <summary>
        /// The dictionary's values, one per distinct name given to AddFieldValue.
        /// </summary>
        public IEnumerable<IItemFieldValue<T>> FieldValues => _itemFieldValues.Values;

        /// <summary>Moves the item under the given parent (it leaves its former parent).</summary>
        public void SetParent(IItem<T> parent)
        {
            // Setting the same parent again does nothing, so the parent's child map is left as it
            // is.
            if (ReferenceEquals(Parent, parent))
                return;
            (Parent as ItemBase<T>)?.RemoveChild(this);
            // Parent is set before AddChild runs, so the new parent already sees this item
            // pointing to it.
            Parent = parent;
            parent.AddChild(this);
        }

        public virtual void AddChild(IItem<T> item)
        {
            lock (_lockChildren)
            {
                // Assigning through the indexer means a second child with the same key replaces
                // the first without an error.
                _childrenById[item.Key] = item;
            }
        }

        protected void RemoveChild(IItem<T> item)
        {
            lock (_lockChildren)
            {
                // The child is removed only when the stored object is this very item, so a
                // different item that took over the same key stays.
                if (_childrenById.TryGetValue(item.Key, out IItem<T>? child) && ReferenceEquals(child, item))
                    _childrenById.Remove(item.Key);
            }
        }

        public void AddRelation(IItemRelation<T> relation)
        {
            lock (_relations)
            {
                _relations.Add(relation);
            }
        }

        public void RemoveRelation(string sourceKey, string targetKey, string relationshipTypeName)
        {
            lock (_relations)
            {
                // All three values are compared exactly and case-sensitively; every match is
                // removed, and nothing happens when none matches.
                _relations.RemoveAll(r => r.SourceKey == sourceKey && r.TargetKey == targetKey && r.RelationshipTypeName == relationshipTypeName);
            }
        }

        /// <summary>Stores a value for a field of the item type (by server name, else by name).</summary>
        public virtual void AddFieldValue(string name, object? value)
        {
            // Each call builds a new value object, so a repeated name replaces both the earlier
            // value and its field link.
            ItemFieldValue<T> fieldValue = new() { Name = name, Value = value };
            // The server name is tried first, then the name, and both ignore case: "Status" finds
            // a field whose server name is "status".
            if (ItemType != null && (ItemType.TryGetFieldByServerName(name, out IItemField<T> field) || ItemType.TryGetFieldByName(name, out field)))
                fieldValue.ItemTypeField = field;
            // The value is stored under the name as given, so TryGetFieldValue("status") misses a
            // value that was added as "Status".
            _itemFieldValues[name] = fieldValue;
        }

        /// <summary>
        /// On a miss, value is null despite its non-nullable type.
        /// </summary>
        public bool TryGetFieldValue(string name, out IItemFieldValue<T> value) => _itemFieldValues.TryGetValue(name, out value!);

        public abstract IntermediateObjectBuilder CreateIntermediateObjectBuilder(Identifier? overrideIdentifier = null);

        /// <summary>The item's identity in the model: derived from its URI unless a subclass knows better.</summary>
        protected virtual Identifier UpdateIdentifier()
        {
            // With an empty Uri and no key set, Key falls back to the id's text, and that text is
            // what GetGuid receives.
            _identifier = Identifier.Create(GuidGenerator.GetGuid(string.IsNullOrEmpty(Uri) ? Key : Uri));
            return _identifier;
        }

        /// <summary>
        /// ApiType "x", Key "17" and Name "Login" give x 17 'Login'.
        /// </summary>
        public override string ToString() => $"{ApiType} {Key} '{Name}'";
    }

    public class ItemFieldValue<T> : IItemFieldValue<T>
    {
        public string Name { get; set; } = string.Empty;
        public object? Value { get; set; }
        public IItemField<T> ItemTypeField { get; set; } = null!;
        /// <summary>
        /// This is an alias of ItemTypeField, so the two never differ.
        /// </summary>
        public IItemField<T> Field => ItemTypeField;
    }

    /// <summary>A field of an item type.</summary>
    public class ItemField<T> : IItemField<T>
    {
        public T Id { get; set; } = default!;
        public string Key { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        public string ServerName { get; set; } = string.Empty;
        public FieldDataTypes FieldType { get; set; }
        public string FieldTypeName { get; set; } = string.Empty;
        /// <summary>
        /// Because of default!, this is 0 for int ids until it is set.
        /// </summary>
        public T LookupTypeId { get; set; } = default!;
        public bool Required { get; set; }
        /// <summary>
        /// This is settable here, though IItemField&lt;T&gt; exposes only the getter.
        /// </summary>
        public bool ReadOnly { get; set; }
        /// <summary>
        /// It is not part of IItemField&lt;T&gt; and is reachable only through this class.
        /// </summary>
        public bool Synchronize { get; set; }
        public virtual string ApiType => "fields";

        /// <summary>
        /// Name and ServerName are kept equal, so either lookup of ItemType&lt;T&gt; finds the
        /// field under the same text once it is added.
        /// </summary>
        public virtual void SetName(string name)
        {
            Name = name;
            ServerName = name;
        }
    }

    /// <summary>A field whose values come from a lookup (enumeration, pick list).</summary>
    public class ItemLookupField<T, TValue> : ItemField<T>
    {
        public LookupType<T, TValue> LookupType { get; set; } = null!;
        /// <summary>
        /// Lookups and TryGetValue treat an unset lookup type as having no values.
        /// </summary>
        public IEnumerable<ILookupValue<T, TValue>> Lookups => LookupType?.Values ?? Enumerable.Empty<ILookupValue<T, TValue>>();
        public void AddValue(ILookupValue<T, TValue> value) => LookupType.AddValue(value);
        public bool TryGetValue(T id, out ILookupValue<T, TValue> value)
        {
            value = null!;
            return LookupType != null && LookupType.TryGetValue(id, out value);
        }
    }

    public class LookupValue<T, TValue> : ILookupValue<T, TValue>
    {
        public LookupValue(T id, TValue value)
        {
            Id = id;
            Value = value;
        }

        public T Id { get; }
        public TValue Value { get; }
        public bool IsDefault { get; set; }
    }

    /// <summary>A lookup type (enumeration, pick list) and its values by id.</summary>
    public abstract class LookupType<T, TValue> : ILookupType<T, TValue>
    {
        /// <summary>
        /// Values are kept by id, while _order records the order of first addition, which the
        /// dictionary does not keep.
        /// </summary>
        private readonly ConcurrentDictionary<T, ILookupValue<T, TValue>> _values = new();
        private readonly List<T> _order = new();

        public T Id { get; set; } = default!;
        public string Name { get; set; } = string.Empty;
        public abstract string Key { get; }
        public abstract string ApiType { get; }

        public IEnumerable<ILookupValue<T, TValue>> Values
        {
            get
            {
                lock (_order)
                {
                    // The values are copied under the lock in first-added order; a re-added id
                    // keeps its place but shows the newer value.
                    return _order.Select(id => _values[id]).ToList();
                }
            }
        }

        public void AddValue(ILookupValue<T, TValue> value)
        {
            lock (_order)
            {
                // An id that was seen before is not appended again, so _order holds each id once.
                if (!_values.ContainsKey(value.Id))
                    _order.Add(value.Id);
                _values[value.Id] = value;
            }
        }

        public bool TryGetValue(T id, out ILookupValue<T, TValue> value) => _values.TryGetValue(id, out value!);
    }

    /// <summary>An item type of one root with its fields by name and by server name.</summary>
    public abstract class ItemType<T> : IItemType<T>
    {
        protected readonly T _rootId;
        /// <summary>
        /// Both maps ignore case, so "Status" and "STATUS" are one key, and a later field with the
        /// same key replaces the earlier one in that map.
        /// </summary>
        protected readonly Dictionary<string, IItemField<T>> _fieldsByServerName = new(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, IItemField<T>> _fieldsByName = new(StringComparer.OrdinalIgnoreCase);

        protected ItemType(T rootId)
        {
            _rootId = rootId;
        }

        public T Id { get; set; } = default!;
        public virtual string Key { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string? Description { get; set; }
        public string? Display { get; set; }
        public bool IsSystem { get; set; }
        public abstract string ApiType { get; }
        /// <summary>
        /// Fields comes from the server-name map, so two fields that share a server name appear
        /// once, while the name map may still hold the replaced field.
        /// </summary>
        public IEnumerable<IItemField<T>> Fields => _fieldsByServerName.Values;

        public void AddField(IItemField<T> field) => AddOrUpdateField(field);

        public void AddFields(IEnumerable<IItemField<T>> fields)
        {
            foreach (IItemField<T> field in fields)
                AddOrUpdateField(field);
        }

        /// <summary>
        /// Adding and updating are the same indexer assignment; a null ServerName or Name makes the
        /// dictionary throw ArgumentNullException.
        /// </summary>
        public void AddOrUpdateField(IItemField<T> field)
        {
            _fieldsByServerName[field.ServerName] = field;
            _fieldsByName[field.Name] = field;
        }

        public bool TryGetFieldByServerName(string serverName, out IItemField<T> field) => _fieldsByServerName.TryGetValue(serverName, out field!);
        public bool TryGetFieldByName(string name, out IItemField<T> field) => _fieldsByName.TryGetValue(name, out field!);
        public override string ToString() => $"{Key} ({Name})";
    }

    /// <summary>A relation (link) between two items; the ends are resolved once both are loaded.</summary>
    public class ItemRelation<T> : IItemRelation<T>
    {
        /// <summary>
        /// Keys are enough to create a relation; Source and Target are filled in separately.
        /// </summary>
        public ItemRelation(string sourceKey, string targetKey, bool isSuspect, string relationShipTypeName)
        {
            SourceKey = sourceKey;
            TargetKey = targetKey;
            IsSuspect = isSuspect;
            RelationshipTypeName = relationShipTypeName;
        }

        public T Id { get; set; } = default!;
        public string SourceKey { get; set; }
        public string TargetKey { get; set; }
        public IItem<T>? Source { get; set; }
        public IItem<T>? Target { get; set; }
        public bool IsSuspect { get; }
        public string RelationshipTypeName { get; }
        public bool ItemsResolved => Source != null && Target != null;
        /// <summary>
        /// For example, "A-1 -relates to-&gt; B-2".
        /// </summary>
        public override string ToString() => $"{SourceKey} -{RelationshipTypeName}-> {TargetKey}";
    }

    /// <summary>A relation (link) type of the server.</summary>
    public class ItemRelationType<T> : IRelationType<T>
    {
        public T Id { get; set; } = default!;
        public string Name { get; set; } = string.Empty;
        public bool IsDefault { get; set; }
        public string Display => Name;

        /// <summary>True when the link type names this relation type (by name or id).</summary>
        public bool IsOneOf(string linkType) =>
            string.Equals(Name, linkType, StringComparison.OrdinalIgnoreCase) || string.Equals(Id?.ToString(), linkType, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// This closes T to int and adds nothing else.
    /// </summary>
    public class ItemRelationType : ItemRelationType<int>
    {
    }
}
