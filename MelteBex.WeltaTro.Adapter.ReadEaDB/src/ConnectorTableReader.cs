/*
 * Reads connector records from the t_connector table into intermediate objects, then links each
 * connector to page, role and other connector entries by numeric id. CacheTableEntries creates two
 * dictionaries, stores them on the TableCache as ShapeEntries and ShapeIdsByKey, and fills them
 * through ProcessConnectors. ProcessConnectors' local ParseConnector turns one reader record into
 * an object for the model store plus an ElementDetailEntry keyed by the connector's integer id.
 * RestoreTableEntries must run afterwards. It reads those entries back with PageEntries and
 * RoleEntries and adds references between identifiers, using a LostAndFound surrogate and a
 * warning where some ids are unset or unresolved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.ModelReaders;

/// <summary>
/// Works in two passes over the same TableCache: CacheTableEntries collects the connector entries
/// and RestoreTableEntries resolves their numeric ids into references once the other caches are
/// filled.
/// </summary>
internal sealed class ConnectorTableReader : TableReaderBase, ITableCacheWriter
{
    /// <summary>
    /// Binds the base reader to EaTable.t_connector, which ParseConnector records as the table info
    /// tag of every connector object.
    /// </summary>
    internal ConnectorTableReader(ISqlFactory sqlFactory)
        : base(EaTable.t_connector, sqlFactory)
    { }

    #region Public API

    /// <inheritdoc />
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        // The dictionaries are created here and handed to the cache before they are filled.
        // Because they are reference types, the cache sees every entry ProcessConnectors adds to
        // them.
        var connectors = new Dictionary<int, ElementDetailEntry>();
        var connectorCache = new Dictionary<Identifier, int>();
        tableCache.ShapeEntries = connectors;
        tableCache.ShapeIdsByKey = connectorCache;
        // Passes no where clause, so the full t_connector statement is used.
        ProcessConnectors(connectors, connectorCache, modelReader);
    }

    /// <inheritdoc />
    /// <exception cref="ArgumentException"><paramref name="tableCache"/> lacks one of the required caches.</exception>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        // RestoreTableEntries depends on all three caches being set before it is called.
        // ShapeEntries comes from CacheTableEntries; PageEntries and RoleEntries are not filled in
        // this class.
        var connectors = tableCache.ShapeEntries;
        var pageEntries = tableCache.PageEntries;
        var roleEntries = tableCache.RoleEntries;

        // A missing cache stops the whole pass with an ArgumentException before any reference is
        // added, so a partial restore cannot happen.
        if (connectors is null) { throw new ArgumentException(ResourceStrings.GetString(53044)); }
        if (pageEntries is null) { throw new ArgumentException(ResourceStrings.GetString(53171)); }
        if (roleEntries is null) { throw new ArgumentException(ResourceStrings.GetString(52786)); }

        // Each connector is handled on its own, and its references are added with false as the
        // second argument. In most checks below, 0 and -1 both count as "not set".
        foreach (var connectorEntry in connectors.Values)
        {
            // Bottom, Top and Right follow one pattern. A set id found in pageEntries gives a
            // direct reference. A set id not found gives a surrogate reference and a
            // MissingReferenceErrorInfo warning carrying the raw id. An unset id gives a surrogate
            // reference and a ReferenceNotSetErrorInfo warning.
            if (connectorEntry.Bottom != 0 && connectorEntry.Bottom != -1)
            {
                if (pageEntries.TryGetValue(connectorEntry.Bottom, out var bottomEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, bottomEntry.Identifier, ResourceStrings.GetString(52913)), false);
                }
                else
                {
                    // The surrogate stands in for the unresolved target, so the reference named by
                    // resource 52913 still exists and later consumers of the model see the gap.
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, ((IReadOnlyIntermediateObject)surrogate).Identifier, ResourceStrings.GetString(52913)), false);
                    modelReader.ReportReadError(connectorEntry.Identifier, new MissingReferenceErrorInfo(Category.Warning, ResourceStrings.GetString(52913), connectorEntry.Bottom.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
            else
            {
                // Reached for Bottom values of 0 or -1. For example, Bottom = 0 adds a surrogate
                // reference and a warning with ErrorCode.EaDb | ErrorCode.Reader.
                var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
                modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, ((IReadOnlyIntermediateObject)surrogate).Identifier, ResourceStrings.GetString(52913)), false);
                modelReader.ReportReadError(connectorEntry.Identifier,
                    new ReferenceNotSetErrorInfo(
                        Category.Warning,
                        ResourceStrings.GetString(52913),
                        ResourceStrings.GetString(52886),
                        ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource,
                    ProviderName);
            }

            // Depth is only linked when it is set and found in pageEntries; otherwise nothing is
            // added or reported.
            if (connectorEntry.Depth != 0 && connectorEntry.Depth != -1)
            {
                if (pageEntries.TryGetValue(connectorEntry.Depth, out var depthEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, depthEntry.Identifier, ResourceStrings.GetString(52990)), false);
                }
            }

            // Same three-way handling as Bottom, with the reference name from resource 52949 and
            // its own not-set text.
            if (connectorEntry.Top != 0 && connectorEntry.Top != -1)
            {
                if (pageEntries.TryGetValue(connectorEntry.Top, out var topEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, topEntry.Identifier, ResourceStrings.GetString(52949)), false);
                }
                else
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, ((IReadOnlyIntermediateObject)surrogate).Identifier, ResourceStrings.GetString(52949)), false);
                    modelReader.ReportReadError(connectorEntry.Identifier, new MissingReferenceErrorInfo(Category.Warning, ResourceStrings.GetString(52949), connectorEntry.Top.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
            else
            {
                var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
                modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, ((IReadOnlyIntermediateObject)surrogate).Identifier, ResourceStrings.GetString(52949)), false);
                modelReader.ReportReadError(connectorEntry.Identifier,
                    new ReferenceNotSetErrorInfo(
                        Category.Warning,
                        ResourceStrings.GetString(52949),
                        ResourceStrings.GetString(52929),
                        ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource,
                    ProviderName);
            }

            // Same three-way handling as Bottom, with the reference name from resource 51506.
            if (connectorEntry.Right != 0 && connectorEntry.Right != -1)
            {
                if (pageEntries.TryGetValue(connectorEntry.Right, out var rightEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, rightEntry.Identifier, ResourceStrings.GetString(51506)), false);
                }
                else
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, ((IReadOnlyIntermediateObject)surrogate).Identifier, ResourceStrings.GetString(51506)), false);
                    modelReader.ReportReadError(connectorEntry.Identifier, new MissingReferenceErrorInfo(Category.Warning, ResourceStrings.GetString(51506), connectorEntry.Right.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
            else
            {
                var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector);
                modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, ((IReadOnlyIntermediateObject)surrogate).Identifier, ResourceStrings.GetString(51506)), false);
                modelReader.ReportReadError(connectorEntry.Identifier,
                    new ReferenceNotSetErrorInfo(
                        Category.Warning,
                        ResourceStrings.GetString(51506),
                        ResourceStrings.GetString(51459),
                        ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource,
                    ProviderName);
            }

            // Rank is resolved against roleEntries rather than pageEntries.
            if (connectorEntry.Rank != 0 && connectorEntry.Rank != -1)
            {
                if (roleEntries.TryGetValue(connectorEntry.Rank, out var roleEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, roleEntry.Identifier, ResourceStrings.GetString(51543)), false);
                }
                else
                {
                    // An unresolved Rank is reported with Category.Information and no surrogate
                    // reference, so the connector simply has no such reference.
                    modelReader.ReportReadError(connectorEntry.Identifier, new MissingReferenceErrorInfo(Category.Information, ResourceStrings.GetString(51543), ResourceStrings.GetString(51662)), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }

            // Only -1 is excluded here, so a Weight of 0 is still looked up in pageEntries. A
            // value that is not found is silently skipped.
            if (connectorEntry.Weight != -1)
            {
                if (pageEntries.TryGetValue(connectorEntry.Weight, out var weightEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, weightEntry.Identifier, ResourceStrings.GetString(51260)), false);
                }
            }

            // Height is resolved against the connector dictionary itself, linking one connector to
            // another connector read by this class. A missing id is skipped without a report.
            if (connectorEntry.Height != -1)
            {
                if (connectors.TryGetValue(connectorEntry.Height, out var heightEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(connectorEntry.Identifier, heightEntry.Identifier, ResourceStrings.GetString(51235)), false);
                }
            }
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Runs the connector query and feeds ParseConnector, which fills both dictionaries and the
    /// model store. An optional where clause narrows the query.
    /// </summary>
    private void ProcessConnectors(
        IDictionary<int, ElementDetailEntry> connectors,
        IDictionary<Identifier, int> connectorCache,
        RecordStoreReader modelReader,
        string? sqlWhereClause = null)
    {
        // The second argument is true exactly when no where clause is given, so the factory can
        // pick the statement form that suits an unfiltered or a filtered query.
        var sqlGetElements = SqlFactory.ProvideSqlStatement(SqlStatements.t_connector, string.IsNullOrEmpty(sqlWhereClause));
        if (!string.IsNullOrEmpty(sqlWhereClause))
        {
            // The clause is joined through a fixed resource string, so sqlWhereClause must be a
            // bare condition that fits after it.
            sqlGetElements = sqlGetElements + ResourceStrings.GetString(54194) + sqlWhereClause;
        }

        // The local function is passed as the reading callback.
        SqlFactory.ExecuteQueryReadingFunc(sqlGetElements, ParseConnector);

        // Parses one record. Several columns are read into locals before being stored, because
        // later steps need their values to compute direction, navigability and ids.
        void ParseConnector(IDataReader dbReader)
        {
            // The connector's Identifier comes from this column by an explicit cast. The same
            // identifier keys connectorCache and ties the ElementDetailEntry to the object in the
            // model store.
            string connectorGuid = dbReader[ResourceStrings.GetString(53810)].ToInvariantString();
            var connectorObject = new IntermediateObjectBuilder((Identifier)connectorGuid);
            MetaInfoBuilder connectorPropertyList = connectorObject.MetaInfo;

            // Info tags hold metadata about the record: the table, the column from resource 53873,
            // the object type and the name.
            DbReaderExtensions.AddTableInfoTag(connectorPropertyList, Table);
            DbReaderExtensions.AddInfoTagFromReader(connectorPropertyList, ResourceStrings.GetString(53873), dbReader);

            // The object type is kept in a local because it later decides the SysML/KerML branch,
            // the fixed-direction case and whether extraId is parsed.
            var eaObjectType = dbReader[ResourceStrings.GetString(53802)].ToInvariantString();
            connectorPropertyList.AddOrUpdateInfoTag(ResourceStrings.GetString(53802), eaObjectType);

            var name = dbReader[ResourceStrings.GetString(53976)].ToInvariantString();
            connectorPropertyList.AddOrUpdateInfoTag(ResourceStrings.GetString(53976), name);

            // Computed here but used only after the id checks, to choose between a fixed type tag
            // and CalculateEaType.
            bool isSysMLOrKerML = eaObjectType.HasSysMLOrKerMLPrefix();

            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53968), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53879), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53873), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53947), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53941), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(54007), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(54000), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53844), dbReader);

            // diagramClob is parsed into name/value pairs further down. linkedValue is stored or
            // parsed into linkedId depending on the name.
            string diagramClob = dbReader[ResourceStrings.GetString(53887)].ToInvariantString();
            string linkedValue = dbReader[ResourceStrings.GetString(53833)].ToInvariantString();

            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53826), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53963), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53956), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53993), dbReader);

            // direction is not stored yet, because the fixed-direction swap below may change it
            // before it is written as a property.
            string direction = dbReader[ResourceStrings.GetString(53986)].ToInvariantString();

            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53913), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53906), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53787), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53778), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53895), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(54014), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53862), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53855), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56637), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56623), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53934), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53924), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(53769), dbReader);

            // Each parsed pair becomes its own string property named by Item1 with value Item2,
            // next to the raw column values already added.
            var directiveTagPairList = PairParser.ParsePairs(diagramClob, ResourceStrings.GetString(53887), false);
            foreach (var t in directiveTagPairList)
            {
                DbReaderExtensions.AddStringProperty(connectorObject, t.Item1, t.Item2);
            }

            // The same column was already stored by AddStringFromReader above. Here its content is
            // also split into pairs and each pair added as a property.
            string connectorCNotes = dbReader[ResourceStrings.GetString(53826)].ToInvariantString();
            var cNotesTagList = PairParser.ParsePairs(connectorCNotes, ResourceStrings.GetString(53826), false);
            foreach (var t in cNotesTagList)
            {
                DbReaderExtensions.AddStringProperty(connectorObject, t.Item1, t.Item2);
            }

            // The four integer ids are checked in order. The first that fails to parse adds a
            // Warning through the ModelReaderBase cast and returns. The record then never reaches
            // connectors, connectorCache or the model store, and the properties built so far are
            // discarded.
            string connectorIdAsString = dbReader[ResourceStrings.GetString(56604)].ToInvariantString();
            if (!int.TryParse(connectorIdAsString, out int connectorId))
            {
                ((ModelReaderBase)modelReader).AddError(connectorObject.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(56604), connectorIdAsString, typeof(int), Category.Warning));
                return;
            }

            string startObjectIdAsString = dbReader[ResourceStrings.GetString(56591)].ToInvariantString();
            if (!int.TryParse(startObjectIdAsString, out int startObjectId))
            {
                ((ModelReaderBase)modelReader).AddError(connectorObject.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(56591), startObjectIdAsString, typeof(int), Category.Warning));
                return;
            }

            string endObjectIdAsString = dbReader[ResourceStrings.GetString(56703)].ToInvariantString();
            if (!int.TryParse(endObjectIdAsString, out int endObjectId))
            {
                ((ModelReaderBase)modelReader).AddError(connectorObject.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(56703), endObjectIdAsString, typeof(int), Category.Warning));
                return;
            }

            string relatedIdAsString = dbReader[ResourceStrings.GetString(56689)].ToInvariantString();
            if (!int.TryParse(relatedIdAsString, out int relatedId))
            {
                ((ModelReaderBase)modelReader).AddError(connectorObject.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(56689), relatedIdAsString, typeof(int), Category.Warning));
                return;
            }

            // SysML/KerML connectors get a fixed info tag pair; all others have their type derived
            // by CalculateEaType from the tags already collected.
            if (isSysMLOrKerML)
            {
                connectorPropertyList.AddOrUpdateInfoTag(ResourceStrings.GetString(56679), ResourceStrings.GetString(56672));
            }
            else
            {
                connectorPropertyList.CalculateEaType();
            }

            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56662), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56475), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56458), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56422), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56404), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56383), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56368), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56755), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56742), dbReader);

            // extraValue is kept in a local because it may later become extraId.
            string extraValue = dbReader[ResourceStrings.GetString(56785)].ToInvariantString();
            DbReaderExtensions.AddStringProperty(connectorObject, ResourceStrings.GetString(56785), extraValue);

            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56328), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56438), dbReader);

            // sourceStyle may override source navigability below.
            string sourceStyle = dbReader[ResourceStrings.GetString(56725)].ToInvariantString();
            DbReaderExtensions.AddStringProperty(connectorObject, ResourceStrings.GetString(56725), sourceStyle);

            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56543), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56527), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56393), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56506), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56353), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56337), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56713), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56828), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56569), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56558), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56815), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56799), dbReader);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56491), dbReader);

            // destStyle may override target navigability below.
            string destStyle = dbReader[ResourceStrings.GetString(56651)].ToInvariantString();
            DbReaderExtensions.AddStringProperty(connectorObject, ResourceStrings.GetString(56651), destStyle);
            DbReaderExtensions.AddStringFromReader(connectorObject, ResourceStrings.GetString(56641), dbReader);

            // Three object types are treated as having a fixed direction. For them the two one-way
            // direction values are swapped, and the ids are always reversed further down.
            bool hasFixedDirection = eaObjectType == ResourceStrings.GetString(56518)
                || eaObjectType == ResourceStrings.GetString(57146)
                || eaObjectType == ResourceStrings.GetString(57134);

            // Example: a fixed-direction connector whose direction equals resource 57126 is
            // rewritten to the value of 57104, and the reverse. Any other value, including the
            // two-way value 57210, is left as it is.
            if (hasFixedDirection)
            {
                if (direction == ResourceStrings.GetString(57126))
                {
                    direction = ResourceStrings.GetString(57104);
                }
                else if (direction == ResourceStrings.GetString(57104))
                {
                    direction = ResourceStrings.GetString(57126);
                }
            }

            // Navigability starts from the possibly swapped direction. The two-way value makes
            // both ends navigable; each one-way value makes just one end navigable.
            bool sourceNavigable = direction == ResourceStrings.GetString(57210) || direction == ResourceStrings.GetString(57126);
            bool targetNavigable = direction == ResourceStrings.GetString(57210) || direction == ResourceStrings.GetString(57104);

            // When a style string contains the marker from resource 57195, it alone decides
            // navigability for that end: navigable only if it also contains resource 57184,
            // whatever the direction said.
            if (sourceStyle.Contains(ResourceStrings.GetString(57195)))
            {
                sourceNavigable = sourceStyle.Contains(ResourceStrings.GetString(57184));
            }

            if (destStyle.Contains(ResourceStrings.GetString(57195)))
            {
                targetNavigable = destStyle.Contains(ResourceStrings.GetString(57184));
            }

            // The stored direction is the value after the swap, not the raw column value.
            DbReaderExtensions.AddStringProperty(connectorObject, ResourceStrings.GetString(53986), direction);

            // The navigability properties reflect the direction and style checks only. The
            // fixed-direction override below happens after them and changes only sourceId and
            // targetId.
            if (sourceNavigable)
            {
                connectorObject.AddOrUpdateProperty(ResourceStrings.GetString(56328), ResourceStrings.GetString(57163), ResourceStrings.GetString(57160), null);
            }

            if (targetNavigable)
            {
                connectorObject.AddOrUpdateProperty(ResourceStrings.GetString(56491), ResourceStrings.GetString(57163), ResourceStrings.GetString(57160), null);
            }

            // For fixed-direction types this forces the branch below that reverses the ends,
            // whatever the direction or style said.
            if (hasFixedDirection)
            {
                sourceNavigable = true;
                targetNavigable = false;
            }

            // Ends are reversed only when the source alone is navigable. Example: start 10, end
            // 20, direction value 57104 on a normal type gives sourceNavigable false, so source 10
            // and target 20. Any fixed-direction type gives source 20 and target 10.
            int sourceId;
            int targetId;
            if (sourceNavigable && !targetNavigable)
            {
                sourceId = endObjectId;
                targetId = startObjectId;
            }
            else
            {
                sourceId = startObjectId;
                targetId = endObjectId;
            }

            // linkedValue becomes linkedId only when the name equals resource 57153 and the value
            // parses; then it is not stored as a property. For any other name TryParse is not run
            // and linkedId stays -1. For that name with a value that does not parse, int.TryParse
            // sets linkedId to 0 and the raw value is stored.
            int linkedId = -1;
            if (name != ResourceStrings.GetString(57153) || !int.TryParse(linkedValue, out linkedId))
            {
                DbReaderExtensions.AddStringProperty(connectorObject, ResourceStrings.GetString(53833), linkedValue);
            }

            // A separate out variable keeps extraId at -1 when the type does not match or the
            // value does not parse, since int.TryParse would otherwise set it to 0.
            int extraId = -1;
            if (eaObjectType == ResourceStrings.GetString(57275) && int.TryParse(extraValue, out int parsedExtraId))
            {
                extraId = parsedExtraId;
            }

            // Collects the ids that RestoreTableEntries and other cache readers work from later,
            // without reading the intermediate object again.
            var connectorEntry = new ElementDetailEntry(
                connectorObject.Identifier,
                connectorId,
                startObjectId,
                endObjectId,
                sourceId,
                targetId,
                relatedId,
                linkedId,
                extraId,
                isSysMLOrKerML
                );

            // Dictionary.Add throws ArgumentException if two records share a connector id, which
            // stops the reading of the remaining records.
            connectors.Add(connectorId, connectorEntry);

            // The reverse map from Identifier to connector id lets lookups start from an
            // identifier. A repeated GUID also makes Add throw here.
            connectorCache.Add(connectorObject.Identifier, connectorId);

            // The object enters the model store only after both caches accepted it, so every
            // stored connector has a cache entry.
            modelReader.AddToModelStore(connectorObject.ToIntermediateObject());
        }
    }
    #endregion
}
