/*
 * Reads the object-constraint table and the object-files table. Each row becomes an intermediate
 * object that is added to the model store. Its identifier is also grouped, by the owning object's
 * integer id, in a dictionary kept on the shared TableCache. CacheTableEntries must run before
 * RestoreTableEntries: the restore pass reads that dictionary back, throws if it is null, and
 * looks up each owner id in pCache.PageEntries to add a parent-object reference. Rows whose owner
 * id is not an integer are reported and skipped, so they get neither a model object nor a cache
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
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
using MelteBex.WeltaTro.ModelReaders;

internal sealed class ObjectConstraintLoader : TableReaderBase, ITableCacheWriter
{
    public ObjectConstraintLoader(ISqlFactory pProvider) : base(EaTable.t_objectconstraint, pProvider)
    {
    }
    public void CacheTableEntries(TableCache pCache, RecordStoreReader pRootTarget)
    {
        // The dictionary is attached to pCache before reading, so every entry added during ReadAll
        // is reachable later through MemberEntryLists.
        var cache = new Dictionary<int, IList<CountEntry>>();
        pCache.MemberEntryLists = cache;
        ReadAll(cache, pRootTarget);
    }
    private void ReadAll(Dictionary<int, IList<CountEntry>> pCache, RecordStoreReader pRootTarget, string pWhereString = null)
    {
        var sqlQuery = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectconstraint, string.IsNullOrEmpty(pWhereString));
        // CacheTableEntries passes no filter, so the whole table is read; a filter would be
        // appended verbatim after the statement.
        if (!string.IsNullOrEmpty(pWhereString))
        {
            sqlQuery += " where " + pWhereString;
        }

        base.SqlFactory.ExecuteQueryReadingFunc(sqlQuery, (reader) =>
        {
            var objectId = reader[UmlConstants.ObjectId].ToInvariantString();
            var objectType = reader[UmlConstants.ObjectType].ToInvariantString();
            var name = reader[UmlConstants.Name].ToInvariantString();
            var constraintId = reader[UmlConstants.IdAttribute].ToInvariantString();

            // The identifier comes from the constraint id, object type and name, not from the
            // owner id, so it stays the same wherever the owner is.
            var builder = new IntermediateObjectBuilder(GuidGenerator.GetGuid(UmlConstants.ObjectConstraint, constraintId, objectType, name));
            builder.MetaInfo.AddTableInfoTag(Table);
            builder.MetaInfo.AddOrUpdateInfoTag(UmlConstants.Name, name);
            builder.AddStringProperty(UmlConstants.Name, name);
            builder.AddStringProperty(UmlConstants.ObjectId, objectId);
            builder.AddStringProperty(UmlConstants.ObjectType, objectType);
            builder.AddStringFromReader(UmlConstants.Type, reader);
            builder.AddStringFromReader(ResourceStrings.GetString(58806), reader);
            var contraintValue = reader[UmlConstants.Weight];
            // A double weight is formatted with the invariant culture, so the stored text does not
            // depend on the machine's locale; any other value, such as a null column, goes through
            // ToInvariantString.
            builder.AddStringProperty(UmlConstants.Weight, contraintValue is double weight ? weight.ToString(ResourceStrings.GetString(58799), CultureInfo.InvariantCulture) : contraintValue.ToInvariantString());
            // The check comes after the properties are set but before CalculateEaType and the
            // store add, so a bad row leaves only its error. The return ends this row's callback,
            // not the whole read.
            if (!int.TryParse(objectId, out var eaId))
            {
                ((ModelReaderBase)pRootTarget).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(UmlConstants.ObjectId, objectId, typeof(int), Category.Prism));
                return;
            }
            builder.MetaInfo.CalculateEaType();
            var item = new CountEntry(builder.Identifier) { Value = eaId };
            // Rows are grouped by owner: two constraint rows with Object_ID "17" end up as one
            // list of two entries under key 17.
            if (pCache.TryGetValue(eaId, out var connectors))
            {
                connectors.Add(item);
            }
            else
            {
                connectors = new List<CountEntry> { item };
                pCache.Add(eaId, connectors);
            }
            pRootTarget.AddToModelStore(builder.ToIntermediateObject());
        });
    }
    public override void RestoreTableEntries(TableCache pCache, RecordStoreReader pRootTarget)
    {
        var cache = pCache.MemberEntryLists;
        if (cache == null)
        {
            throw new ArgumentException("pCache.ConstraintsCache is null");
        }

        // One parent reference is attempted per cached entry, whatever the owner key it was
        // grouped under.
        foreach (var offset in cache.Values)
        {
            foreach (var item in offset)
            {
                var parentObjVal = GetObjectIdentifier(pCache, item);
                if (parentObjVal != null)
                {
                    pRootTarget.AddReferenceToModel(new IntermediateReference(item.Identifier, parentObjVal, UmlConstants.ParentObjRef), false);
                }
            }
        }
    }
    private Identifier GetObjectIdentifier(TableCache pCache, CountEntry pItem)
    {
        // An owner id of 0 or -1, or one not found in PageEntries, yields null, so no reference is
        // added and no error is reported here, unlike the file loader.
        if (pItem.Value != 0 && pItem.Value != -1)
        {
            if (pCache.PageEntries.TryGetValue(pItem.Value, out var obj))
            {
                return obj.Identifier;
            }
        }

        return null;
    }
}

internal sealed class ObjectFileLoader : TableReaderBase, ITableCacheWriter
{
    public ObjectFileLoader(ISqlFactory pProvider) : base(EaTable.t_objectfiles, pProvider)
    {
    }

    public void CacheTableEntries(TableCache pCache, RecordStoreReader pRootTarget)
    {
        var cache = new Dictionary<int, IList<SizeEntry>>();
        // File entries are kept in ParameterEntryLists, which is the dictionary
        // RestoreTableEntries reads back.
        pCache.ParameterEntryLists = cache;
        ReadAll(cache, pRootTarget);
    }
    private void ReadAll(Dictionary<int, IList<SizeEntry>> pCache, RecordStoreReader pRootTarget, string pWhereString = null)
    {
        var sqlQuery = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectfiles, string.IsNullOrEmpty(pWhereString));
        if (!string.IsNullOrEmpty(pWhereString))
        {
            sqlQuery += " where " + pWhereString;
        }
        base.SqlFactory.ExecuteQueryReadingFunc(sqlQuery, (reader) =>
        {
            var objectId = reader[UmlConstants.ObjectId].ToInvariantString();

            var fileType = reader["File_Type"].ToInvariantString();
            var parentName = reader["File_Name"].ToInvariantString();

            // An empty file name falls back to the owner id, so with owner "42" and type t the
            // identifier is built from "42/42" and t.
            if (string.IsNullOrEmpty(parentName))
            {
                parentName = objectId;
            }
            // The id depends on the owner id, the file name and the file type, so files of
            // different owners get distinct identifiers.
            var fileId = GuidGenerator.GetGuid(objectId + "/" + parentName, fileType);
            var builder = new IntermediateObjectBuilder(fileId);
            var metaInfo = builder.MetaInfo;
            metaInfo.AddTableInfoTag(Table);
            builder.AddStringProperty("File_Type", fileType);
            builder.AddStringFromReader(ResourceStrings.GetString(58370), reader);
            builder.AddStringFromReader(UmlConstants.Name, reader);
            builder.AddStringFromReader(UmlConstants.Content, reader);
            builder.AddStringFromReader(ResourceStrings.GetString(58384), reader);
            // As with constraints, a non-integer owner id is reported against the already built
            // identifier, and the row is dropped before it is stored or cached.
            if (!int.TryParse(objectId, out var eaId))
            {
                ((ModelReaderBase)pRootTarget).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(UmlConstants.ObjectId, objectId, typeof(int), Category.Prism));
                return;
            }
            metaInfo.CalculateEaType();
            var item = new SizeEntry(builder.Identifier) { Value = eaId };
            if (pCache.TryGetValue(eaId, out var files))
            {
                files.Add(item);
            }
            else
            {
                files = new List<SizeEntry> { item };
                pCache.Add(eaId, files);
            }
            pRootTarget.AddToModelStore(builder.ToIntermediateObject());
        });
    }
    public override void RestoreTableEntries(TableCache pCache, RecordStoreReader pRootTarget)
    {
        var cache = pCache.ParameterEntryLists;
        if (cache == null)
        {
            throw new ArgumentException("pCache.ObjectFilesCache is null");
        }

        // Every cached file gets a reference, because GetObjectIdentifier returns a surrogate
        // rather than null when the owner cannot be resolved.
        foreach (var offset in cache.Values)
        {
            foreach (var item in offset)
            {
                var parentObjVal = GetObjectIdentifier(pCache, pRootTarget, item);
                if (parentObjVal != null)
                {
                    pRootTarget.AddReferenceToModel(new IntermediateReference(item.Identifier, parentObjVal, UmlConstants.ParentObjRef), false);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the constraint loader, an unresolved owner is reported as a read error against the
    /// file's identifier, tagged with the connection's data source and provider name.
    /// </summary>
    private Identifier GetObjectIdentifier(TableCache pCache, RecordStoreReader pRootTarget, SizeEntry pItem)
    {
        // Try to find ObjectID...
        if (pItem.Value != 0 && pItem.Value != -1)
        {
            if (pCache.PageEntries.TryGetValue(pItem.Value, out var obj))
            {
                return obj.Identifier;
            }
            // The owner id is set but has no matching entry in PageEntries, so the file is
            // reported as pointing to a missing object.
            pRootTarget.ReportReadError(pItem.Identifier, new MissingReferenceErrorInfo(Category.Prism, UmlConstants.ObjectId, pItem.Value.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
            // The file is linked to the shared lost-and-found surrogate object instead, so it
            // still ends up with a parent reference.
            return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Object).Identifier;
        }
        // An owner id of 0 or -1 counts as not set, so a different error kind is reported before
        // the same surrogate is returned.
        pRootTarget.ReportReadError(pItem.Identifier, new ReferenceNotSetErrorInfo(Category.Prism, UmlConstants.ObjectId, ResourceStrings.GetString(58420), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
        return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Object).Identifier;
    }
}
