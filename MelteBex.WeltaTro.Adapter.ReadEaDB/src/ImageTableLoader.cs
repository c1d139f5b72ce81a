/*
 * Loads the t_image table in two phases that share a TableCache. CacheTableEntries puts a
 * dictionary into cache.ModelEntries. The dictionary is keyed by the integer parsed from each
 * row's guid column. For each row the method adds a pair of intermediate objects to the package,
 * with references running in both directions between them. RestoreTableEntries later reads that
 * dictionary back and links each recorded entry to the root identifier. It therefore needs
 * CacheTableEntries to have run on the same cache first.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

internal sealed class ImageTableLoader : TableReaderBase, ITableCacheWriter
{
    internal ImageTableLoader(ISqlFactory sqlFactory) : base(EaTable.t_image, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache cache, RecordStoreReader package)
    {
        Dictionary<int, MarkerEntry> images = new Dictionary<int, MarkerEntry>();
        // The dictionary goes into the cache before it is filled, so the entries added during the
        // read are the ones the restore step later finds.
        cache.ModelEntries = images;
        ReadtimageData(images, package);
    }

    private void ReadtimageData(Dictionary<int, MarkerEntry> images, RecordStoreReader package, string result = null)
    {
        string query = SqlFactory.ProvideSqlStatement(SqlStatements.t_image, string.IsNullOrEmpty(result));
        if (!string.IsNullOrEmpty(result))
            query += ResourceStrings.GetString(55511) + result;
        SqlFactory.ExecuteQueryReadingFunc(query, r =>
        {
            // A null binary column leaves this property as an empty string instead of failing the
            // row.
            string imageXML = string.Empty;

            var imageXMLOrdinal = r.GetOrdinal(ResourceStrings.GetString(3310));

            if (!r.IsDBNull(imageXMLOrdinal))
                imageXML = package.ReadBinaryData(r, imageXMLOrdinal);

            var name = r[ResourceStrings.GetString(3958)].ToInvariantString();
            var imageType = r[ResourceStrings.GetString(3775)].ToInvariantString();
            var ea_guid = r[ResourceStrings.GetString(3602)].ToString();
            // The main object is keyed by image name and guid column, and the second object by the
            // guid column, so two rows with the same name keep distinct identifiers.
            string builderGuid = GuidGenerator.GetGuid(new[] { ProviderName, name, ea_guid });
            string imageGuid = GuidGenerator.GetGuid(new[] { ProviderName, ea_guid });

            var builder = new IntermediateObjectBuilder(builderGuid);
            MetaInfoBuilder metaInfoBuilder = builder.MetaInfo;
            var imageObject = new IntermediateObjectBuilder(imageGuid) { MetaInfo = metaInfoBuilder };
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(3310), imageXML);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(3602), ea_guid);

            int imageId;
            // The guid column must hold an integer because it becomes the dictionary key. For
            // example, "42" gives key 42. A non-numeric value records an error under imageGuid and
            // returns early, so nothing from that row reaches the model store even though some
            // properties were already set.
            var parsed = int.TryParse(ea_guid, out imageId);
            if (!parsed)
            {
                package.AddError(imageGuid, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(3602), ea_guid, typeof(int), Category.Error));
                return;
            }

            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(3958), name);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(3775), imageType);
            metaInfoBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(3729), AllEaTypes.Other.ToInvariantString());
            var imageEntry = new MarkerEntry(builder.Identifier);

            // A later row with the same number is reported against its own identifier and dropped.
            // Only the first row's objects and references are added.
            if (images.ContainsKey(imageId))
            {
                package.AddError(builder.Identifier, new DuplicateGuidErrorInfo(ResourceStrings.GetString(3310), ErrorCode.EaDb | ErrorCode.DuplicateGuid));
            }
            else
            {
                // Recording the key and adding both objects happen together, so every dictionary
                // entry has its objects in the store.
                images.Add(imageId, imageEntry);
                package.AddToModelStore(builder.ToIntermediateObject());
                package.AddToModelStore(imageObject.ToIntermediateObject());
                package.AddReferenceToModel(new IntermediateReference(builder.Identifier, imageObject.Identifier, ResourceStrings.GetString(3834)), false);
                package.AddReferenceToModel(new IntermediateReference(imageObject.Identifier, builder.Identifier, ResourceStrings.GetString(3722)), false);
            }
        });
    }

    /// <summary>
    /// Needs the dictionary stored by CacheTableEntries; without it this throws ArgumentException.
    /// Rows skipped during caching get no root reference.
    /// </summary>
    public override void RestoreTableEntries(TableCache cache, RecordStoreReader package)
    {
        Dictionary<int, MarkerEntry> images = cache.ModelEntries;
        if (images == null)
            throw new ArgumentException(ResourceStrings.GetString(56111));

        var artifactIdentifier = ReferenceData.Instance.Root;
        foreach (var entry in images.Values)
        {
            package.AddReferenceToModel(new IntermediateReference(entry.Identifier, artifactIdentifier, ResourceStrings.GetString(56132)), false);
        }
    }
}
