/*
 * Reads a model database through one SQL factory and a fixed set of table readers, and feeds the
 * results into a model store as intermediate objects and references. The constructor creates the
 * store, builds the factory from a provider name and a connection, and hands that same factory
 * instance to every table reader. Table readers report back through the internal add and error
 * methods, which all lead into AddIntermediateObjectOrUpdate, AddIntermediateReference and
 * AddError. GetRootIdentifiers queries the root identifiers once, caches them and then calls the
 * derived class's PrepareReading. CloseDbConnection closes connections and Dispose disposes the
 * store; each does only its own part.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using NLog;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    public abstract class EaDbReaderBase : ReaderBase, IEaDbReader
    {
        private static readonly Logger Log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Stays null until the first GetRootIdentifiers call. That call fills it, and every later
        /// call returns this same list.
        /// </summary>
        private List<Identifier> _cachedRootElementIdentifiers;
        /// <summary>
        /// Makes Dispose idempotent: once set, further Dispose calls do nothing.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Set once in the constructor through InitializeSqlFactory. Metadata, IsTablePresent,
        /// QueryRootIdentifiers and CloseDbConnection all depend on it being non-null.
        /// </summary>
        public ISqlFactory SqlFactory { get; protected set; }

        /// <summary>
        /// Each table reader below is created in the constructor with the same factory instance
        /// that SqlFactory holds.
        /// </summary>
        protected internal readonly PackagesTableReader PackageTableReader;
        protected internal readonly StereotypesTableReader StereotypesTableReader;
        protected internal readonly XRefsTableReader XRefsTableReader;
        protected internal readonly XRefSystemTableReader XRefSystemTableReader;
        protected internal readonly ObjectsTableReader ObjectsTableReader;
        protected internal readonly ObjectTagsTableReader ObjectTagsTableReader;
        protected internal readonly ObjectConstraintsTableReader ObjectConstraintTableReader;
        protected internal readonly ObjectFilesTableReader ObjectFileTableReader;
        protected internal readonly ObjectRequiresTableReader ObjectRequiresTableReader;
        protected internal readonly AttributeConstraintsTableReader AttributeConstraintsTableReader;
        protected internal readonly AttributesTableReader AttributesTableReader;
        protected internal readonly AttributeTagsTableReader AttributeTagsTableReader;
        protected internal readonly OperationsTableReader OperationsTableReader;
        protected internal readonly OperationTagsTableReader OperationTagsTableReader;
        protected internal readonly OperationPresTableReader OperationPresTableReader;
        protected internal readonly OperationParamsTableReader OperationParamsTableReader;
        protected internal readonly TaggedValueTableReader TaggedValueTableReader;
        protected internal readonly ConnectorsTableReader ConnectorsTableReader;
        protected internal readonly ConnectorTagsTableReader ConnectorTagsTableReader;
        protected internal readonly ConnectorConstraintsTableReader ConnectorConstraintTableReader;
        protected internal readonly DiagramsTableReader DiagramsTableReader;
        protected internal readonly DiagramObjectsTableReader DiagramObjectsTableReader;
        protected internal readonly DiagramLinksTableReader DiagramLinksTableReader;
        /// <summary>
        /// Public, unlike the other readers, and used by ReadBinaryData and ReadBinaryDataRaw.
        /// </summary>
        public readonly DocumentTableReader DocumentTableReader;
        protected internal readonly ImageTableReader ImageTableReader;
        protected internal readonly ObjectScenariosTableReader ObjectScenariosTableReader;
        protected internal readonly GlossaryTableReader GlossaryTableReader;
        protected internal readonly TrxTypesTableReader TrxTypesTableReader;
        protected internal readonly StatusTypesTableReader StatusTypesTableReader;
        protected internal readonly ScriptsTableReader ScriptsTableReader;
        protected internal readonly ScenarioTypesTableReader ScenarioTypesTableReader;
        protected internal readonly RequireTypesTableReader RequireTypesTableReader;
        protected internal readonly ConstraintTypesTableReader ConstraintTypesTableReader;
        protected internal readonly GenOptTableReader GenOptTableReader;
        protected internal readonly ListsTableReader ListsTableReader;
        protected internal readonly PropertyTypesTableReader PropertyTypesTableReader;
        protected internal readonly ObjectTestsTableReader ObjectTestsTableReader;
        protected internal readonly UsysTableReader UsysTableReader;
        protected internal readonly TemplateTableReader TemplateTableReader;

        /// <summary>
        /// Runs once, right after the root identifiers are first queried, with the options of that
        /// first GetRootIdentifiers call.
        /// </summary>
        public abstract void PrepareReading(ReadOptions options);

        /// <summary>
        /// Builds a new metadata object on each access. The connection string is passed through
        /// SanitizeConnectionString before it is exposed.
        /// </summary>
        public override ModelMetadata Metadata
            => new ModelMetadata(Resources.WeltaTro_Adapter_ReadEaDB_421, EaDbConnectionProvider.SanitizeConnectionString(SqlFactory.ConnectionString), true);

        /// <summary>
        /// Invoked before every object is added or updated in the store. When it is null, objects
        /// are stored without a callback.
        /// </summary>
        protected Action OnUpdate { get; set; }

        /// <summary>
        /// The model store is obtained first, then the factory is built, then each table reader is
        /// constructed with that factory. Because the readers take the factory in their
        /// constructors, it must exist before any reader is created.
        /// </summary>
        protected EaDbReaderBase(string provider, DbConnection dbConnection)
        {
            ModelStore = ModelStoreFactory.GetModelStore();

            var sqlFactory = InitializeSqlFactory(provider, dbConnection);

            PackageTableReader = new PackagesTableReader(sqlFactory);
            StereotypesTableReader = new StereotypesTableReader(sqlFactory);
            XRefsTableReader = new XRefsTableReader(sqlFactory);
            XRefSystemTableReader = new XRefSystemTableReader(sqlFactory);
            ObjectsTableReader = new ObjectsTableReader(sqlFactory);
            ObjectTagsTableReader = new ObjectTagsTableReader(sqlFactory);
            ObjectConstraintTableReader = new ObjectConstraintsTableReader(sqlFactory);
            ObjectFileTableReader = new ObjectFilesTableReader(sqlFactory);
            ObjectRequiresTableReader = new ObjectRequiresTableReader(sqlFactory);
            AttributeConstraintsTableReader = new AttributeConstraintsTableReader(sqlFactory);
            AttributesTableReader = new AttributesTableReader(sqlFactory);
            AttributeTagsTableReader = new AttributeTagsTableReader(sqlFactory);
            OperationsTableReader = new OperationsTableReader(sqlFactory);
            OperationTagsTableReader = new OperationTagsTableReader(sqlFactory);
            OperationPresTableReader = new OperationPresTableReader(sqlFactory);
            OperationParamsTableReader = new OperationParamsTableReader(sqlFactory);
            TaggedValueTableReader = new TaggedValueTableReader(sqlFactory);
            ConnectorsTableReader = new ConnectorsTableReader(sqlFactory);
            ConnectorTagsTableReader = new ConnectorTagsTableReader(sqlFactory);
            ConnectorConstraintTableReader = new ConnectorConstraintsTableReader(sqlFactory);
            DiagramsTableReader = new DiagramsTableReader(sqlFactory);
            DiagramObjectsTableReader = new DiagramObjectsTableReader(sqlFactory);
            DiagramLinksTableReader = new DiagramLinksTableReader(sqlFactory);
            DocumentTableReader = new DocumentTableReader(sqlFactory);
            ImageTableReader = new ImageTableReader(sqlFactory);
            ObjectScenariosTableReader = new ObjectScenariosTableReader(sqlFactory);
            GlossaryTableReader = new GlossaryTableReader(sqlFactory);
            TrxTypesTableReader = new TrxTypesTableReader(sqlFactory);
            StatusTypesTableReader = new StatusTypesTableReader(sqlFactory);
            ScriptsTableReader = new ScriptsTableReader(sqlFactory);
            ScenarioTypesTableReader = new ScenarioTypesTableReader(sqlFactory);
            RequireTypesTableReader = new RequireTypesTableReader(sqlFactory);
            ConstraintTypesTableReader = new ConstraintTypesTableReader(sqlFactory);
            GenOptTableReader = new GenOptTableReader(sqlFactory);
            ListsTableReader = new ListsTableReader(sqlFactory);
            PropertyTypesTableReader = new PropertyTypesTableReader(sqlFactory);
            ObjectTestsTableReader = new ObjectTestsTableReader(sqlFactory);
            UsysTableReader = new UsysTableReader(sqlFactory);
            TemplateTableReader = new TemplateTableReader(sqlFactory);
        }

        /// <summary>
        /// Creates a factory only when none is set yet, and binds it to the given connection. An
        /// already assigned factory is kept, and its connection is not replaced.
        /// </summary>
        private ISqlFactory InitializeSqlFactory(string provider, DbConnection dbConnection)
        {
            if (SqlFactory == null)
            {
                SqlFactory = SqlFactoryProvider.InitializeFactory(provider, dbConnection);
                // Assigns the caller's connection object to the factory, so later commands and
                // CloseDbConnection use that exact connection.
                SqlFactory.DbConnection = dbConnection;
            }

            Log.Debug(Resources.WeltaTro_Adapter_ReadEaDB_420 + SqlFactory);

            return SqlFactory;
        }

        /// <summary>
        /// Records the error for the identifier and logs both query texts. A null query is logged
        /// as an empty string, so the log call never receives null.
        /// </summary>
        internal void HandleQueryError(Identifier identifier, IErrorInfo errorInfo, string objectSourceQuery, string stereotypeSourceQuery)
        {
            AddError(identifier, errorInfo);
            Log.Warn(Resources.WeltaTro_Adapter_ReadEaDB_269, identifier.Id, errorInfo.ErrorMessage, objectSourceQuery ?? string.Empty, stereotypeSourceQuery ?? string.Empty);
        }

        /// <summary>
        /// Removes only the stored object. References held in the store are not touched by this
        /// call.
        /// </summary>
        public override void AdviseObjectChange(Identifier identifier)
        {
            ModelStore.Remove(identifier);
        }

        /// <summary>
        /// Appends one entry to the object cache for each virtual object, using keys below every
        /// existing key so none can clash. Example: existing keys 5 and 12 give a minimum of 5, so
        /// three virtual objects get keys 4, 3 and 2. With an empty cache the start is 0, so they
        /// get -1, -2 and -3.
        /// </summary>
        protected void AddVirtualObjects(TableCache tableCache)
        {
            Identifier parent;
            var currentKey = default(int);
            // Min throws on an empty sequence, so it is only taken when at least one object
            // exists.
            if (tableCache.Objects.Any())
                currentKey = tableCache.Objects.Keys.Min();

            // Every virtual object hangs under the shared root.
            parent = ReferenceData.Instance.Root;

            foreach (var key in VirtualObjects.Keys)
            {
                var virtualObjectIdentifier = CreateVirtualObjectIdentifier(parent, key, VirtualObjects.GetObject(key));
                // The pre-decrement gives each entry a key one lower than the previous one,
                // starting just below the minimum.
                tableCache.Objects.Add(--currentKey, new IndexableObject(virtualObjectIdentifier));
            }
        }

        /// <summary>
        /// Builds a note-typed comment object named after the key and carrying the content as a
        /// tag. It then links the object to the parent under the Children group and stores it,
        /// returning the new identifier.
        /// </summary>
        private Identifier CreateVirtualObjectIdentifier(Identifier parent, string name, string content)
        {
            var builder = new MetaInfoBuilder();
            var elementBuilder = new IntermediateObjectBuilder(builder, Identifier.Create(name));

            builder.SetEaType(EaTable.Object);
            // The flag is set on the meta-info builder before the object is built, so it becomes
            // part of the stored object.
            VirtualObjects.SetFlag(builder, TaggedValueReading.FlagIntroduced);
            builder.SetUmlType(MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Comment);
            builder.AddOrUpdateInfoTag(TaggedValueReading.EaType, AllEaTypes.Note.ToInvariantString());
            elementBuilder.AddTag(TaggedValueReading.VirtualObjectContent, content);

            // reference
            AddIntermediateReference(new IntermediateReference(elementBuilder.Identifier, parent, TaggedValueReading.Children));
            // The reference is registered before the object is stored. The two calls are
            // independent store writes, so their order does not change whether either is accepted.
            AddIntermediateObjectOrUpdate(elementBuilder.ToIntermediateObject());
            return elementBuilder.Identifier;
        }

        public void RemoveFromModelStore(IIntermediateObject intermediateObject)
        {
            ModelStore.Remove(intermediateObject.Identifier);
        }

        /// <summary>
        /// The store's AddOrUpdate decides between insert and replace, and its result is returned
        /// unchanged.
        /// </summary>
        internal bool AddIntermediateObjectOrUpdate(IIntermediateObject intermediateObject)
        {
            // Copying the delegate to a local keeps the null check and the call on the same value,
            // even if OnUpdate is reassigned in between.
            var action = OnUpdate;
            if (action != null)
                action();

            return ModelStore.AddOrUpdate(intermediateObject);
        }

        /// <summary>
        /// Records an error of a row of <paramref name="tableName"/> read from <paramref name="dataSource"/>.
        /// </summary>
        internal void AddError(Identifier identifier, IErrorInfo errorInfo, string dataSource, string tableName)
        {
            AddError(identifier, errorInfo);
            // Uses identifier?.Id, so a null identifier is logged as an empty id instead of
            // failing in the log call.
            Log.Warn("{0} in {1} of {2}: {3}", identifier?.Id, tableName, dataSource, errorInfo.ErrorMessage);
        }

        // The table readers name adding an object or a reference in several ways; all of them add or
        // update the object (result: false when it was already stored) or add the reference.
        internal void AddErrorToSequence(Identifier identifier, IErrorInfo errorInfo, string dataSource, string tableName) => AddError(identifier, errorInfo, dataSource, tableName);
        internal void AddReferenceError(Identifier identifier, IErrorInfo errorInfo, string dataSource, string tableName) => AddError(identifier, errorInfo, dataSource, tableName);
        internal bool AddIntermediateObject(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool AddIntermediateObjectAsync(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool AddIntermediateObjectToModel(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool AddModelElement(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool AddObject(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool StoreIntermediateObject(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool SubmitIntermediateObject(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool PutObject(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool InsertIntoModelStore(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool TryAddObject(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool TryAddEntry(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal bool TryAddModelStoreObject(IIntermediateObject o) => AddIntermediateObjectOrUpdate(o);
        internal IIntermediateObject GetFromModelStore(Identifier identifier) => GetIntermediateObject(identifier);
        internal void AddReference(IntermediateReference r) => AddIntermediateReference(r);
        internal void RegisterReference(IntermediateReference r) => AddIntermediateReference(r);
        internal void RegisterReferenceCached(IntermediateReference r) => AddIntermediateReference(r);
        internal void UpsertIntermediateReference(IntermediateReference r) => AddIntermediateReference(r);
        internal void SubmitIntermediateReference(IntermediateReference r) => AddIntermediateReference(r);
        internal void AddIntermediateReferenceAsync(IntermediateReference r) => AddIntermediateReference(r);
        internal void InsertIntoReferenceStore(IntermediateReference r) => AddIntermediateReference(r);

        /// <summary>
        /// Whether the database has the table (or view); a failing query counts as absent.
        /// </summary>
        public bool IsTablePresent(string tableName)
        {
            try
            {
                using var command = SqlFactory.DbConnection.CreateCommand();
                command.CommandText = SqlFactory.ProvideSqlStatement(SqlStatements.CheckTablePresenceSafe, false);
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@TableName";
                parameter.Value = tableName;
                command.Parameters.Add(parameter);
                return Convert.ToInt64(command.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture) > 0;
            }
            catch (DbException)
            {
                return false;
            }
        }

        /// <summary>
        /// Both binary helpers delegate to the document table reader, so they behave exactly as its
        /// methods do.
        /// </summary>
        public string ReadBinaryData(System.Data.IDataReader reader, int ordinal) => DocumentTableReader.ReadBinaryData(reader, ordinal);

        public byte[] ReadBinaryDataRaw(System.Data.IDataReader reader, int ordinal) => DocumentTableReader.ReadBinaryDataRaw(reader, ordinal);

        /// <summary>
        /// Adds a reference to the store only when both ends have a non-empty id and, for
        /// single-valued groups, no reference exists yet. A rejected reference is logged or
        /// recorded; it is never thrown.
        /// </summary>
        internal void AddIntermediateReference(IntermediateReference intermediateReference)
        {
            if (intermediateReference.Source == null || intermediateReference.Target == null ||
                string.IsNullOrEmpty(intermediateReference.Source.Id) || string.IsNullOrEmpty(intermediateReference.Target.Id))
            {
                // Logs each end's id, or a placeholder resource text for any end whose identifier
                // is null or empty, so the log shows which side was missing.
                Log.Error(Resources.WeltaTro_Adapter_ReadEaDB_270, intermediateReference.Source == null || string.IsNullOrEmpty(intermediateReference.Source.Id) ? Resources.WeltaTro_Adapter_ReadEaDB_442 : intermediateReference.Source.Id, intermediateReference.Target == null || string.IsNullOrEmpty(intermediateReference.Target.Id) ? Resources.WeltaTro_Adapter_ReadEaDB_442 : intermediateReference.Target.Id);
                return;
            }

            var isValid = true;
            // A SingleReference constraint allows one outgoing reference per group from a source.
            // The first one stored wins.
            if (intermediateReference.Constraints.HasFlag(ReferenceConstraints.SingleReference))
            {
                var symmetricPair = ModelStore.OutEdges(intermediateReference.Source)
                    .FirstOrDefault(x => x.GroupName == intermediateReference.GroupName);
                if (symmetricPair != null)
                {
                    isValid = false;
                    // Another reference with the same target is dropped without an error. A
                    // different target is recorded as a duplicate-reference error on the source,
                    // and the stored reference is kept.
                    if (symmetricPair.Target != intermediateReference.Target)
                    {
                        AddError(intermediateReference.Source, new DuplicateReferenceErrorInfo(symmetricPair, intermediateReference));
                    }
                }
            }

            if (isValid)
            {
                ModelStore.AddReference(intermediateReference);
            }
        }

        /// <summary>
        /// Returns the object followed by its outgoing references. When the lookup returns null,
        /// the result is an empty list, with no references.
        /// </summary>
        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            var intermediateElements = new List<IIntermediateElement>();

            var intermediateObject = GetObject(identifier);
            if (intermediateObject != null)
            {
                intermediateElements.Add(intermediateObject);
                intermediateElements.AddRange(ModelStore.OutEdges(identifier));
            }

            return intermediateElements;
        }

        /// <summary>
        /// Virtual, so derived readers can change the lookup; the base version reads only from the
        /// model store.
        /// </summary>
        internal virtual IIntermediateObject GetIntermediateObject(Identifier identifier)
        {
            return ModelStore.Get(identifier);
        }

        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            return GetRootIdentifiers(ReadOptions.Default);
        }

        /// <summary>
        /// The options matter only on the first call, because both the query and PrepareReading run
        /// only while the cache is empty. Later calls ignore options and return the cached list.
        /// </summary>
        public override IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options)
        {
            if (_cachedRootElementIdentifiers == null)
            {
                // The cache is assigned before PrepareReading runs. If PrepareReading throws,
                // later calls skip both the query and preparation.
                _cachedRootElementIdentifiers = QueryRootIdentifiers();
                PrepareReading(options);
            }

            return _cachedRootElementIdentifiers;
        }

        /// <summary>
        /// Runs the query text held in a resource and, for each row, reads the column named by
        /// another resource as an invariant string, turning it into an identifier in row order.
        /// </summary>
        protected virtual List<Identifier> QueryRootIdentifiers()
        {
            var rootIdentifiers = new List<Identifier>();
             SqlFactory.ExecuteQueryReadingFunc(Resources.WeltaTro_Adapter_ReadEaDB_420, _ => rootIdentifiers.Add(Identifier.Create(_[Resources.WeltaTro_Adapter_ReadEaDB_271].ToInvariantString())));
            return rootIdentifiers;
        }

        /// <summary>
        /// The flag makes repeated calls harmless. The store is disposed only when disposing is
        /// true, which is the only way this class calls it.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    ModelStore?.Dispose();
                }

                _disposed = true;
            }
        }

        public override void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Closes the connection reached through each listed table reader's factory, and does
        /// nothing when no factory is set. The connections are only closed, not disposed, and the
        /// model store is left untouched.
        /// </summary>
        public void CloseDbConnection()
        {
            if (SqlFactory != null)
            {
                StereotypesTableReader.SqlFactory.DbConnection.Close();
                XRefsTableReader.SqlFactory.DbConnection.Close();
                XRefSystemTableReader.SqlFactory.DbConnection.Close();
                ObjectsTableReader.SqlFactory.DbConnection.Close();
                ObjectTagsTableReader.SqlFactory.DbConnection.Close();
                ObjectConstraintTableReader.SqlFactory.DbConnection.Close();
                ObjectFileTableReader.SqlFactory.DbConnection.Close();
                ObjectRequiresTableReader.SqlFactory.DbConnection.Close();
                AttributeConstraintsTableReader.SqlFactory.DbConnection.Close();
                AttributesTableReader.SqlFactory.DbConnection.Close();
                AttributeTagsTableReader.SqlFactory.DbConnection.Close();
                OperationsTableReader.SqlFactory.DbConnection.Close();
                OperationTagsTableReader.SqlFactory.DbConnection.Close();
                OperationPresTableReader.SqlFactory.DbConnection.Close();
                OperationParamsTableReader.SqlFactory.DbConnection.Close();
                TaggedValueTableReader.SqlFactory.DbConnection.Close();
                ConnectorsTableReader.SqlFactory.DbConnection.Close();
                ConnectorConstraintTableReader.SqlFactory.DbConnection.Close();
                ConnectorTagsTableReader.SqlFactory.DbConnection.Close();
                DiagramsTableReader.SqlFactory.DbConnection.Close();
                DiagramObjectsTableReader.SqlFactory.DbConnection.Close();
                DiagramLinksTableReader.SqlFactory.DbConnection.Close();
                DocumentTableReader.SqlFactory.DbConnection.Close();
                ImageTableReader.SqlFactory.DbConnection.Close();
                ObjectScenariosTableReader.SqlFactory.DbConnection.Close();
                GlossaryTableReader.SqlFactory.DbConnection.Close();
                TrxTypesTableReader.SqlFactory.DbConnection.Close();
                StatusTypesTableReader.SqlFactory.DbConnection.Close();
                ScriptsTableReader.SqlFactory.DbConnection.Close();
                ScenarioTypesTableReader.SqlFactory.DbConnection.Close();
                RequireTypesTableReader.SqlFactory.DbConnection.Close();
                ConstraintTypesTableReader.SqlFactory.DbConnection.Close();
                GenOptTableReader.SqlFactory.DbConnection.Close();
                ListsTableReader.SqlFactory.DbConnection.Close();
                PropertyTypesTableReader.SqlFactory.DbConnection.Close();
                ObjectTestsTableReader.SqlFactory.DbConnection.Close();
                UsysTableReader.SqlFactory.DbConnection.Close();
                TemplateTableReader.SqlFactory.DbConnection.Close();
            }
        }
    }
}
