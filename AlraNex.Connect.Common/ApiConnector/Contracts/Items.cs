// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the server items (work items, Jama items), their types, fields and lookups, and sync results.
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Common.ApiConnector.Contracts
{
    /// <summary>Data type of an item field, as the connectors map the server's field types.</summary>
    public enum FieldDataTypes
    {
        /// <summary>
        /// Unknown is the first member, so it is the value of any FieldDataTypes that nobody set,
        /// such as the FieldType of a new ItemField&lt;T&gt;.
        /// </summary>
        Unknown, String, Text, Xhtml, RichText, Integer, Float, Boolean, Date, Time, Datetime,
        Lookup, LookupList, User, Link, Url,
        ItemAttachment, ItemString, ItemBoolean, ItemDateTime, ItemText
    }

    /// <summary>How an item takes part in a sync.</summary>
    public enum ItemState { Default, IgnoreForUpdate, Deleted }

    /// <summary>
    /// Undefined is the zero value; ReadItemResult and ReadGeneralResult pass Read for every result
    /// they create.
    /// </summary>
    public enum SyncOperation { Undefined, Read, Write, Add, Create, InsertNew, Update, Overwrite, Delete }

    /// <summary>
    /// None is the zero value; SyncItemResult&lt;T&gt;.ToString writes the member's name first in
    /// each report line.
    /// </summary>
    public enum SyncResult { None, OK, Success, Information, Warning, Error, Failure, ItemFailure, ItemInconsistencies }

    /// <summary>
    /// The common base of items, projects, fields, item types, lookup types and users: a typed id,
    /// a text key and a fixed API type word.
    /// </summary>
    public interface IItemApi<T>
    {
        T Id { get; }
        /// <summary>
        /// In ItemApi&lt;T&gt; the key falls back to the id's text until a key is assigned.
        /// </summary>
        string Key { get; }
        /// <summary>
        /// Each concrete class returns a constant here, e.g. "projects", "components" or "fields";
        /// ItemBase&lt;T&gt;.ToString puts it first.
        /// </summary>
        string ApiType { get; }
    }

    /// <summary>
    /// T appears in no member of this interface.
    /// </summary>
    public interface IItemName<T>
    {
        string Name { get; }
    }

    public interface IUser<T> : IItemApi<T>
    {
        string UserName { get; }
        string FirstName { get; }
        string LastName { get; }
        string FullName { get; }
        string Email { get; }
    }

    /// <summary>
    /// The users are nullable, so an item may carry dates without a creating or modifying user.
    /// </summary>
    public interface IItemUserAndDate<T>
    {
        IUser<T>? CreatedBy { get; set; }
        DateTime CreatedOn { get; set; }
        IUser<T>? ModifiedBy { get; set; }
        DateTime ModifiedOn { get; set; }
    }

    /// <summary>An item that becomes one intermediate (WeltaTro) object when read.</summary>
    public interface IIntermediateObjectItem
    {
        /// <summary>
        /// ItemBase&lt;T&gt; computes this on first read from its Uri, or its Key when the Uri is
        /// empty, and then caches it.
        /// </summary>
        Identifier Identifier { get; }
        bool OriginatesFromEa { get; }
        /// <summary>
        /// ItemBase&lt;T&gt; leaves this abstract, so each item class decides how an override
        /// identifier is used.
        /// </summary>
        IntermediateObjectBuilder CreateIntermediateObjectBuilder(Identifier? overrideIdentifier = null);
    }

    public interface IItemField<T> : IItemApi<T>, IItemName<T>
    {
        /// <summary>
        /// ItemType&lt;T&gt; indexes fields by ServerName and by Name, both ignoring case;
        /// ItemField&lt;T&gt;.SetName sets both to the same text.
        /// </summary>
        string ServerName { get; }
        string Label { get; }
        FieldDataTypes FieldType { get; set; }
        string FieldTypeName { get; set; }
        T LookupTypeId { get; set; }
        bool Required { get; set; }
        /// <summary>
        /// This is read-only here, although ItemField&lt;T&gt; gives it a public setter.
        /// </summary>
        bool ReadOnly { get; }
    }

    /// <summary>
    /// Name is the key under which ItemBase&lt;T&gt;.AddFieldValue stored the value; it may be a
    /// server name, a field name, or match no field at all.
    /// </summary>
    public interface IItemFieldValue<T>
    {
        string Name { get; }
        object? Value { get; }
        /// <summary>
        /// In ItemFieldValue&lt;T&gt;, Field just returns ItemTypeField, and both stay null when
        /// AddFieldValue found no matching field of the item type.
        /// </summary>
        IItemField<T> ItemTypeField { get; }
        IItemField<T> Field { get; }
    }

    public interface IItemType<T> : IItemApi<T>, IItemName<T>
    {
        string? Display { get; }
        IEnumerable<IItemField<T>> Fields { get; }
        /// <summary>
        /// Both lookups ignore case in ItemType&lt;T&gt;; ItemBase&lt;T&gt;.AddFieldValue tries the
        /// server name first and the name second.
        /// </summary>
        bool TryGetFieldByServerName(string serverName, out IItemField<T> field);
        bool TryGetFieldByName(string name, out IItemField<T> field);
    }

    public interface ILookupValue<T, TValue>
    {
        T Id { get; }
        TValue Value { get; }
        bool IsDefault { get; set; }
    }

    public interface ILookupType<T, TValue> : IItemApi<T>, IItemName<T>
    {
        IEnumerable<ILookupValue<T, TValue>> Values { get; }
        /// <summary>
        /// In LookupType&lt;T, TValue&gt; this reads the dictionary directly, without the lock that
        /// guards the order of values.
        /// </summary>
        bool TryGetValue(T id, out ILookupValue<T, TValue> value);
    }

    public interface IRelationType<T>
    {
        T Id { get; }
        string Name { get; }
        bool IsDefault { get; }
        string Display { get; }
        /// <summary>
        /// ItemRelationType&lt;T&gt; matches either the name or the id's text, ignoring case, so
        /// "12" matches a type with id 12.
        /// </summary>
        bool IsOneOf(string linkType);
    }

    public interface IItemRelation<T>
    {
        T Id { get; }
        string SourceKey { get; set; }
        string TargetKey { get; set; }
        /// <summary>
        /// These stay null until the relation is resolved against loaded items;
        /// ItemRelation&lt;T&gt;.ItemsResolved is true only when both ends are set.
        /// </summary>
        IItem<T>? Source { get; set; }
        IItem<T>? Target { get; set; }
        bool IsSuspect { get; }
        string RelationshipTypeName { get; }
        bool ItemsResolved { get; }
    }

    /// <summary>A server item with its type, field values, tree position and relations.</summary>
    public interface IItem<T> : IItemApi<T>, IItemName<T>, IItemUserAndDate<T>, IIntermediateObjectItem
    {
        string DisplayName { get; }
        string Uri { get; }
        string Description { get; }
        string SortValue { get; }
        string? EaHyperlink { get; }
        ItemState State { get; set; }
        IItemType<T> ItemType { get; }
        IItem<T>? Parent { get; }
        IEnumerable<IItem<T>> Children { get; }
        IEnumerable<IItemRelation<T>> Relations { get; }
        IEnumerable<IItemFieldValue<T>> FieldValues { get; }
        /// <summary>
        /// In ItemBase&lt;T&gt; this also takes the item out of its former parent and calls the new
        /// parent's AddChild, so no separate AddChild call is needed.
        /// </summary>
        void SetParent(IItem<T> parent);
        void AddChild(IItem<T> item);
        void AddRelation(IItemRelation<T> relation);
        /// <summary>
        /// ItemBase&lt;T&gt; removes every relation that matches all three values exactly, with
        /// case-sensitive comparison.
        /// </summary>
        void RemoveRelation(string sourceKey, string targetKey, string relationshipTypeName);
        /// <summary>
        /// A second call with the same name replaces the first value.
        /// </summary>
        void AddFieldValue(string name, object? value);
        bool TryGetFieldValue(string name, out IItemFieldValue<T> value);
    }

    public interface IProject<T> : IItemApi<T>, IItemName<T>
    {
        string DisplayName { get; }
    }

    public interface IProjectComponent<T> : IProject<T>
    {
        T ParentId { get; }
    }

    /// <summary>
    /// Project&lt;T&gt; is a root; ProjectComponent&lt;T&gt; adds a parent id and reports a
    /// different API type.
    /// </summary>
    public class Project<T> : IProject<T>
    {
        public T Id { get; set; } = default!;
        public string Key { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public bool IsActive { get; set; } = true;
        public virtual string ApiType => "projects";
        /// <summary>
        /// For Name "Demo" and Key "DM" this gives "Demo (DM)"; an empty key still leaves "Demo
        /// ()".
        /// </summary>
        public virtual string DisplayName => $"{Name} ({Key})";
    }

    public class ProjectComponent<T> : Project<T>, IProjectComponent<T>
    {
        public T ParentId { get; set; } = default!;
        public override string ApiType => "components";
    }


    /// <summary>A value, or the failure that kept it from being read.</summary>
    public class Result<T>
    {
        /// <summary>
        /// Because success defaults to true, new Result&lt;T&gt;(x) is a success; a failure passes
        /// false together with a message.
        /// </summary>
        public Result(T value, bool success = true, string? errorMessage = null)
        {
            Value = value;
            Success = success;
            ErrorMessage = errorMessage;
        }

        public T Value { get; }
        public bool Success { get; }
        public string? ErrorMessage { get; }

        public static Result<T> Ok(T value) => new(value);
        /// <summary>
        /// On failure, Value is default!, which is null for reference types, so check Success
        /// before reading Value.
        /// </summary>
        public static Result<T> Error(string message) => new(default!, false, message);
    }

    /// <summary>One line of the sync report.</summary>
    public interface ISyncItemResult
    {
        string ExternalId { get; }
        string Guid { get; }
        string Name { get; }
        string TypeName { get; }
        string Message { get; }
        SyncOperation Operation { get; }
        SyncResult Result { get; }
    }

    /// <summary>
    /// T appears in no member; all the data is text and the two enums.
    /// </summary>
    public class SyncItemResult<T> : ISyncItemResult
    {
        public SyncItemResult(string externalId, string guid, string name, string typeName, string message, SyncOperation operation, SyncResult result)
        {
            ExternalId = externalId;
            Guid = guid;
            Name = name;
            TypeName = typeName;
            Message = message;
            Operation = operation;
            Result = result;
        }

        /// <summary>
        /// This overload leaves Name empty.
        /// </summary>
        public SyncItemResult(string externalId, string guid, string typeName, string message, SyncOperation operation, SyncResult result)
            : this(externalId, guid, string.Empty, typeName, message, operation, result) { }

        /// <summary>A result for an item known by one id (guid or server id) and its type.</summary>
        public SyncItemResult(string id, string typeName, string message, SyncOperation operation, SyncResult result)
            : this(id, id, string.Empty, typeName, message, operation, result) { }

        /// <summary>
        /// Name and TypeName are empty, and the id fills both ExternalId and Guid.
        /// </summary>
        public SyncItemResult(string id, string message, SyncOperation operation, SyncResult result)
            : this(id, id, string.Empty, string.Empty, message, operation, result) { }

        public string ExternalId { get; }
        public string Guid { get; }
        public string Name { get; }
        public string TypeName { get; }
        public string Message { get; }
        public SyncOperation Operation { get; }
        public SyncResult Result { get; }

        /// <summary>
        /// For Error, Update, type "Requirement", name "Login", id "42" and message "timeout" this
        /// gives "Error Update Requirement Login (42): timeout"; empty names leave extra spaces and
        /// "()".
        /// </summary>
        public override string ToString() => $"{Result} {Operation} {TypeName} {Name} ({ExternalId}): {Message}";
    }

    /// <summary>A problem found while reading one item.</summary>
    public class ReadItemResult<T> : SyncItemResult<T>
    {
        /// <summary>
        /// ReadItemResult and ReadGeneralResult build the same data: empty id, guid, name and type,
        /// with Operation Read. Only the class tells them apart.
        /// </summary>
        public ReadItemResult(string message, SyncResult result) : base(string.Empty, message, SyncOperation.Read, result) { }
    }

    /// <summary>A problem found while reading, not tied to one item.</summary>
    public class ReadGeneralResult<T> : SyncItemResult<T>
    {
        public ReadGeneralResult(string message, SyncResult result) : base(string.Empty, message, SyncOperation.Read, result) { }
    }
}

namespace AlraNex.Connect.Common.ApiConnector
{
    /// <summary>The outcome of checking the server connection and the user's credentials.</summary>
    public class ValidationResult
    {
        public enum ConnectionState { NotConnected, Connected }

        public ValidationResult(bool success, string? message = null)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; }
        public string? Message { get; }
        /// <summary>
        /// The state follows Success alone; no separate state is stored.
        /// </summary>
        public ConnectionState State => Success ? ConnectionState.Connected : ConnectionState.NotConnected;
    }
}
