/*
 * Builds the column values for one row of the table whose provider name is passed to the base
 * constructor, before the row is written through the SQL factory. The constructor declares that
 * table's columns and then registers secondary column maps, so both exist before any write. For
 * each write, AddTableColumns walks the column map list. It rewrites flag values and turns GUID
 * values into database ids with ResolveDbIdsForOwnerGuid, then applies MoveTypeReference (only for
 * types in mappedTypes) and MergeResolvedGuid, and finally strips two columns. MarkInitialized
 * loads ReadingTimeout from the database, and OnAddColumns adds an id column when the list lacks
 * one.
 */
using System;
using System.Collections.Generic;

using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

/// <summary>
/// The state shared across writes is the column set declared in SetDatabaseStructure and the
/// SecondaryColumnMaps filled in InitCache; both are set once per instance in the constructor, and
/// per-write data lives only in the ColumnMapList passed to the overrides.
/// </summary>
internal class EaPackageTableWriter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Static, so one logger serves every instance; a failed id lookup is logged here and the write
    /// goes on with a fallback value instead of failing.
    /// </summary>
    private static readonly ILogger Logger = LogManager.CreateLogger<EaPackageTableWriter>();

    /// <summary>
    /// Type tags for which AddTableColumns calls MoveTypeReference; the test is an exact,
    /// case-sensitive string match against the write task's type tag.
    /// </summary>
    private readonly string[] mappedTypes = new string[]
    {
        ResourceStrings.GetString(46105),
        ResourceStrings.GetString(46202),
        ResourceStrings.GetString(46187),
        ResourceStrings.GetString(46157),
        ResourceStrings.GetString(46264),
        ResourceStrings.GetString(46248)
    };

    /// <summary>
    /// The base class receives the provider name; every later ProviderName lookup in this class
    /// refers to it.
    /// </summary>
    public EaPackageTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(46223))
    {
        // Columns are declared before the cache is built, so InitCache runs against a complete
        // table definition.
        SetDatabaseStructure();

        InitCache();
    }

    /// <summary>
    /// Returns one condition that matches a string column of this table against the GUID held in
    /// the write properties' IdContainer.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string packageGuid)
    {
        return new List<EaDbCondition>
        {
            new()
            {
                Column = ResourceStrings.GetString(46324),
                Columntype = EaDbDataType.String,
                TableName = this.ProviderName,
                Value = properties.IdContainer.Guid
            },
        };
    }

    /// <summary>
    /// Declares the table columns in a fixed order through four base helpers, which differ only in
    /// whether a reference name and a default value are supplied; the boolean argument is passed
    /// through unchanged.
    /// </summary>
    private void SetDatabaseStructure()
    {
        // These three integer reference columns share the same default string.
        this.AddColumnWithReferenceAndDefault(ResourceStrings.GetString(46305), EaDbDataType.Integer, ResourceStrings.GetString(46911), false, ResourceStrings.GetString(46897));
        this.AddColumnWithReferenceAndDefault(ResourceStrings.GetString(46808), EaDbDataType.Integer, ResourceStrings.GetString(46799), false, ResourceStrings.GetString(46897));
        this.AddColumnWithReferenceAndDefault(ResourceStrings.GetString(46786), EaDbDataType.Integer, ResourceStrings.GetString(46735), true, ResourceStrings.GetString(46897));
        this.AddColumnWithReference(ResourceStrings.GetString(46751), EaDbDataType.String, ResourceStrings.GetString(46735), true);
        // Columns from here on mostly default to an empty string, so an unset value is written as
        // empty rather than left out.
        this.AddColumnWithReferenceAndDefault(ResourceStrings.GetString(46720), EaDbDataType.String, ResourceStrings.GetString(46841), true, "");
        this.AddColumnWithReferenceAndDefault(ResourceStrings.GetString(45367), EaDbDataType.Integer, ResourceStrings.GetString(45350), true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45329), EaDbDataType.String, true, "");
        this.AddColumnWithReferenceAndDefault(ResourceStrings.GetString(46776), EaDbDataType.String, ResourceStrings.GetString(46769), true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46758), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46720), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45410), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45316), EaDbDataType.String, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45436), EaDbDataType.String, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46885), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46857), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46663), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46782), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45385), EaDbDataType.String, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45377), EaDbDataType.String, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46987), EaDbDataType.Integer, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(47092), EaDbDataType.Integer, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45428), EaDbDataType.String, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45423), EaDbDataType.String, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46827), EaDbDataType.String, false, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(46816), EaDbDataType.String, false, "");
        // Columns added with plain AddColumn get no default value from this class.
        this.AddColumn(ResourceStrings.GetString(46701), EaDbDataType.String, false);
        this.AddColumn(ResourceStrings.GetString(46680), EaDbDataType.Integer, false);
        this.AddColumnWithDefault(ResourceStrings.GetString(47071), EaDbDataType.Integer, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(47060), EaDbDataType.String, true, ResourceStrings.GetString(47045));
        this.AddColumn(ResourceStrings.GetString(46643), EaDbDataType.String, true);
        this.AddColumnWithReferenceAndDefault(ResourceStrings.GetString(46630), EaDbDataType.String, ResourceStrings.GetString(46607), true, "");
        // Both DateTime columns share the same default string.
        this.AddColumnWithDefault(ResourceStrings.GetString(45496), EaDbDataType.DateTime, false, ResourceStrings.GetString(45484));
        this.AddColumnWithDefault(ResourceStrings.GetString(45466), EaDbDataType.DateTime, false, ResourceStrings.GetString(45484));
        this.AddColumn(ResourceStrings.GetString(46594), EaDbDataType.Integer, true);
        this.AddColumnWithDefault(ResourceStrings.GetString(46715), EaDbDataType.String, true, "");
        this.AddColumnWithDefault(ResourceStrings.GetString(45566), EaDbDataType.String, true, "");
    }

    /// <summary>
    /// Registers secondary column maps for this table, each with a name, a data type, a value that
    /// is either empty or a resource string, and a flag; several integer entries share one of two
    /// values.
    /// </summary>
    private void InitCache()
    {
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45824), EaDbDataType.String, "", false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(48403), EaDbDataType.Integer, ResourceStrings.GetString(45980), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45671), EaDbDataType.Integer, ResourceStrings.GetString(45954), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(48415), EaDbDataType.Integer, ResourceStrings.GetString(45954), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45638), EaDbDataType.Integer, ResourceStrings.GetString(45980), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45966), EaDbDataType.Integer, ResourceStrings.GetString(45954), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(48433), EaDbDataType.Integer, "", true);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45754), EaDbDataType.Integer, ResourceStrings.GetString(45980), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(48446), EaDbDataType.Integer, ResourceStrings.GetString(45980), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45745), EaDbDataType.Integer, ResourceStrings.GetString(45980), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45738), EaDbDataType.Integer, ResourceStrings.GetString(45980), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45678), EaDbDataType.String, "", true);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45581), EaDbDataType.String, ResourceStrings.GetString(45569), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45646), EaDbDataType.String, "", false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45889), EaDbDataType.String, "", false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45722), EaDbDataType.Integer, string.Empty, false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45779), EaDbDataType.Integer, ResourceStrings.GetString(45954), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45913), EaDbDataType.Integer, "", true);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45581), EaDbDataType.String, ResourceStrings.GetString(45569), true);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(46003), EaDbDataType.Integer, ResourceStrings.GetString(45980), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(46079), EaDbDataType.DateTime, ResourceStrings.GetString(46047), false);
        this.SecondaryColumnMaps.Add(this.ProviderName, ResourceStrings.GetString(45608), EaDbDataType.DateTime, ResourceStrings.GetString(46047), false);
    }

    /// <summary>
    /// Each map item is handled by the first branch of the else-if chain whose test matches, so
    /// branch order matters: flag columns are checked first, then two reference names, then column
    /// names, and a column claimed by an earlier branch never reaches a later one.
    /// </summary>
    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList mapList, bool nullConditionNotTrue)
    {
        var flagColumns = new List<string>
        {
            ResourceStrings.GetString(48219),
            ResourceStrings.GetString(48370),
            ResourceStrings.GetString(48355),
            ResourceStrings.GetString(48348)
        };

        // When nullConditionNotTrue is false, a GUID column is added before any value is
        // rewritten.
        if (nullConditionNotTrue == false)
        {
            this.AddGuidColumn(properties, mapList, this.ProviderName, ResourceStrings.GetString(48958));
        }

        // The type tag and template tag from the task's meta info choose which of the later column
        // branches apply.
        var tempType = properties.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(48945));
        string template = properties.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(48928));
        bool isMappedType = mappedTypes.Contains(tempType);

        foreach (var columnMapItem in mapList)
        {
            // For flag columns, a value equal to either of two strings, in any letter case,
            // becomes a fixed replacement; any other value is left as it is.
            if (flagColumns.Contains(columnMapItem.ColumnName))
            {
                if (columnMapItem.Value.Equals(ResourceStrings.GetString(48914), StringComparison.OrdinalIgnoreCase))
                {
                    columnMapItem.Value = ResourceStrings.GetString(48897);
                }
                else if (columnMapItem.Value.Equals(ResourceStrings.GetString(49016), StringComparison.OrdinalIgnoreCase))
                {
                    columnMapItem.Value = ResourceStrings.GetString(49001);
                }
            }
            else if (columnMapItem.ReferenceName.Equals(ResourceStrings.GetString(48986)))
            {
                if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(48973)))
                {
                    // The GUID is looked up in the Package table first; if that gives null, it is
                    // looked up again in the Object table, and the package id of whichever result
                    // was found becomes the value.
                    ResolveValue objectMap =
                        this.SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Package, true);
                    if (objectMap == null)
                    {
                        objectMap = this.SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Object, false);
                    }

                    columnMapItem.Value = objectMap.GetPackageId(null);
                }
            }
            else if (columnMapItem.ReferenceName.Equals(ResourceStrings.GetString(49083)))
            {
                if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(49063)))
                {
                    // A non-empty GUID is replaced by its Object-table id, while an empty one gets
                    // the same fixed string that other branches use as a fallback.
                    if (!string.IsNullOrEmpty(columnMapItem.Value))
                    {
                        var objectMap =
                            this.SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Object, false);
                        columnMapItem.Value = objectMap.GetId(null);
                    }
                    else
                    {
                        columnMapItem.Value = ResourceStrings.GetString(48897);
                    }
                }
            }
            else if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(49041)))
            {
                if (!string.IsNullOrEmpty(columnMapItem.Value))
                {
                    try
                    {
                        var objectMap =
                            this.SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Object, false);
                        columnMapItem.Value = objectMap.GetId(ResourceStrings.GetString(48897));
                        // The continue statements keep the fallback assignment after the try block
                        // from overwriting a resolved id.
                        continue;
                    }
                    catch (DatabaseIdNotResolvedException e)
                    {
                        Logger.LogDebug(e, ResourceStrings.GetString(49151), columnMapItem.Value, properties.WriteTask.IntermediateObjectGuid);
                        columnMapItem.Value = ResourceStrings.GetString(48897);
                        continue;
                    }
                }

                columnMapItem.Value = ResourceStrings.GetString(48897);
            }
            else if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(48720))
                     && (tempType == ResourceStrings.GetString(48830) || tempType == ResourceStrings.GetString(48816)))
            {
                // An empty value is left untouched instead of being set to an empty joined string.
                if (string.IsNullOrEmpty(columnMapItem.Value))
                {
                    continue;
                }

                string joinedValue = string.Empty;
                // The entry counter grows only when an id is appended. For "g1,,g2,g3" where g2
                // fails to resolve, g1 becomes entry 1, the empty part is skipped, g2 is logged
                // and skipped, and g3 becomes entry 2.
                int index = 1;
                string[] parts = columnMapItem.Value.Split(',');

                for (int i = 0; i < parts.Length; i++)
                {
                    string part = parts[i];

                    if (string.IsNullOrEmpty(part))
                    {
                        continue;
                    }

                    ResolveValue partMap;

                    try
                    {
                        partMap = this.SqlFactory.ResolveDbIdsForOwnerGuid(part, EaTable.Connector, false);
                    }
                    catch (DatabaseIdNotResolvedException e)
                    {
                        // A connector that cannot be resolved is logged and left out of the
                        // result; the remaining parts are still processed.
                        Logger.LogWarning(e, string.Format(ResourceStrings.GetString(48775), part, properties.WriteTask.IntermediateObjectGuid));
                        continue;
                    }

                    string partId = partMap?.GetId(null);

                    if (partId != null)
                    {
                        // Each entry is wrapped in a prefix, its running number, a separator and a
                        // suffix, and entries are concatenated with nothing between them.
                        joinedValue = joinedValue + ResourceStrings.GetString(47406) + index + ResourceStrings.GetString(47385) + partId + ResourceStrings.GetString(47375);
                        index++;
                    }
                }

                // If no part resolves, the column becomes an empty string, so the original GUIDs
                // are dropped.
                columnMapItem.Value = joinedValue;
            }
            else if (columnMapItem.ColumnName == ResourceStrings.GetString(48720)
                     && template == ResourceStrings.GetString(47482))
            {
                if (string.IsNullOrEmpty(columnMapItem.Value))
                {
                    continue;
                }

                ResolveValue objectMap;

                try
                {
                    objectMap = this.SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Connector, false);
                }
                catch (DatabaseIdNotResolvedException e)
                {
                    // A failed lookup or a null id leaves the original GUID in the column; it is
                    // not cleared.
                    Logger.LogWarning(e, string.Format(ResourceStrings.GetString(48775), columnMapItem.Value, properties.WriteTask.IntermediateObjectGuid));
                    continue;
                }

                string id = objectMap?.GetId(null);

                if (id == null)
                {
                    continue;
                }

                columnMapItem.Value = id;
            }
            else if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(47461))
                     || columnMapItem.ColumnName.Equals(ResourceStrings.GetString(47434)))
            {
                if (string.IsNullOrEmpty(columnMapItem.Value))
                {
                    columnMapItem.Value = ResourceStrings.GetString(47521);
                }
            }
            else if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(47488))
                     && tempType == ResourceStrings.GetString(48830))
            {
                if (string.IsNullOrEmpty(columnMapItem.Value))
                {
                    continue;
                }

                string tempValue = "";
                string sourceGuid = columnMapItem.Value;

                if (string.IsNullOrEmpty(sourceGuid))
                {
                    continue;
                }

                ResolveValue objectMap;

                try
                {
                    objectMap = this.SqlFactory.ResolveDbIdsForOwnerGuid(sourceGuid, EaTable.Object, false);
                }
                catch (DatabaseIdNotResolvedException e)
                {
                    // On a failed lookup the GUID is kept unchanged, whereas a lookup that returns
                    // no id sets the column to an empty string.
                    Logger.LogWarning(e, string.Format(ResourceStrings.GetString(47605), sourceGuid, properties.WriteTask.IntermediateObjectGuid));
                    continue;
                }

                string sourceId = objectMap?.GetId(null);

                if (sourceId != null)
                {
                    tempValue = sourceId;
                }

                columnMapItem.Value = tempValue;
            }
        }

        // Runs after the loop, so it sees the values as the loop left them.
        if (isMappedType)
        {
            MoveTypeReference(mapList, tempType, properties.WriteTask.IntermediateObjectGuid);
        }

        // Runs after MoveTypeReference; the two methods touch different columns.
        MergeResolvedGuid(mapList);

        // These two columns are removed last for this provider, so they are never written
        // regardless of what the loop did.
        mapList.RemoveAll(this.ProviderName, ResourceStrings.GetString(47228));
        mapList.RemoveAll(this.ProviderName, ResourceStrings.GetString(47180));
    }

    /// <summary>
    /// ContainsMapItem checks only the column name, while GetColumn also filters by provider, so a
    /// null result is possible and is handled. The method returns without change when the column is
    /// missing, empty, or ResolveGuid yields nothing.
    /// </summary>
    private void MergeResolvedGuid(ColumnMapList mapList)
    {
        if (!mapList.ContainsMapItem(ResourceStrings.GetString(49855)))
        {
            return;
        }

        ColumnMapItem guidMap = mapList.GetColumn(this.ProviderName, ResourceStrings.GetString(49855));

        if (guidMap == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(guidMap.Value))
        {
            return;
        }

        string resolvedGuid = this.ResolveGuid(guidMap.Value, false);

        if (string.IsNullOrEmpty(resolvedGuid))
        {
            return;
        }

        // From here the resolved GUID ends up in the target column, either appended there or by
        // renaming this item.
        guidMap.Value = resolvedGuid;

        if (mapList.ContainsMapItem(ResourceStrings.GetString(49838)))
        {
            ColumnMapItem targetMap = mapList.GetColumn(this.ProviderName, ResourceStrings.GetString(49838));
            // When the target column exists, the wrapped GUID is appended and the GUID item also
            // stays in the list with its resolved value; for target "x" and resolved "r" the
            // target becomes "x" + prefix + "r" + suffix.
            targetMap.Value = targetMap.Value + ResourceStrings.GetString(49830) + guidMap.Value + ResourceStrings.GetString(49816);
            return;
        }

        // Without a target column, this item is renamed to become the target column, holding only
        // the wrapped GUID.
        guidMap.ColumnName = ResourceStrings.GetString(49838);
        guidMap.Value = ResourceStrings.GetString(49830) + guidMap.Value + ResourceStrings.GetString(49816);
    }

    /// <summary>
    /// Resolves the reference column as a Diagram GUID, falling back to the given default string
    /// when GetId finds nothing. A failed lookup is logged and clears the value, and an empty value
    /// stays empty. The result is then moved into one of two target columns chosen by the type tag.
    /// </summary>
    private void MoveTypeReference(ColumnMapList mapList, string tempType, Identifier owner)
    {
        if (!mapList.ContainsMapItem(ResourceStrings.GetString(52586)))
        {
            return;
        }

        ColumnMapItem referenceMap = mapList.GetColumn(this.ProviderName, ResourceStrings.GetString(52586));

        if (referenceMap == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(referenceMap.Value))
        {
            try
            {
                ResolveValue resolved = this.SqlFactory.ResolveDbIdsForOwnerGuid(referenceMap.Value, EaTable.Diagram, false);
                referenceMap.Value = resolved.GetId(ResourceStrings.GetString(52569));
            }
            catch (DatabaseIdNotResolvedException e)
            {
                Logger.LogWarning(e, string.Format(ResourceStrings.GetString(52567), referenceMap.Value, owner));
                referenceMap.Value = "";
            }
        }
        else
        {
            referenceMap.Value = "";
        }

        // One specific type tag gets its own target column; every other mapped type uses the
        // second target.
        if (tempType == ResourceStrings.GetString(52706))
        {
            if (mapList.ContainsMapItem(ResourceStrings.GetString(52700)))
            {
                // An existing target is overwritten, not appended as in MergeResolvedGuid, and the
                // reference item also stays in the list.
                ColumnMapItem targetMap = mapList.GetColumn(this.ProviderName, ResourceStrings.GetString(52700));
                targetMap.Value = referenceMap.Value;
                return;
            }

            // Without a target, the reference item itself is renamed and retyped as String,
            // whatever its original type was.
            referenceMap.ColumnName = ResourceStrings.GetString(52700);
            referenceMap.ColumnType = EaDbDataType.String;
            return;
        }

        if (mapList.ContainsMapItem(ResourceStrings.GetString(52693)))
        {
            ColumnMapItem targetMap = mapList.GetColumn(this.ProviderName, ResourceStrings.GetString(52693));
            targetMap.Value = referenceMap.Value;
            return;
        }

        referenceMap.ColumnName = ResourceStrings.GetString(52693);
        referenceMap.ColumnType = EaDbDataType.String;
    }

    /// <summary>
    /// ReadingTimeout is set from the maximum value of a column in this table, read through the SQL
    /// factory; because isInitialized is set only afterwards, an exception in GetMaxValue leaves
    /// the writer marked uninitialized.
    /// </summary>
    protected override void MarkInitialized()
    {
        this.ReadingTimeout = this.SqlFactory.GetMaxValue(this.ProviderName, ResourceStrings.GetString(53181));
        this.isInitialized = true;
    }

    /// <summary>
    /// The id column is added only when no item with that name exists, so calling this more than
    /// once does not duplicate it.
    /// </summary>
    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList mapList)
    {
        if (!mapList.ContainsMapItem(ResourceStrings.GetString(52973)))
        {
            this.AddIdColumn(mapList, this.ProviderName, ResourceStrings.GetString(52973));
        }
    }
}
