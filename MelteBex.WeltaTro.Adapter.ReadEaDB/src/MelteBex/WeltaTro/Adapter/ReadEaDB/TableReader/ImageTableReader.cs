using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Reader for the t_image table.
    /// </summary>
    public sealed class ImageTableReader : TableReaderBase, ITableReader
    {
        internal ImageTableReader(ISqlFactory sqlFactory) : base(EaTable.t_image.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var images = new Dictionary<int, ImageEntry>();
            tableCache.ImageEntries = images;
            ReadLinkedTableEntries(images, reader);
        }

        /// <summary>
        /// Read all entries from the t_image table and submit each to the reader.
        /// <para>
        /// If the attachedToId parameter is specified, it is appended to the statement.
        /// </para>
        /// </summary>
        /// <param name="images">The image table entries to be written to.</param>
        /// <param name="reader">The reader, which the information is submitted to.</param>
        /// <param name="attachedToId">The value appended to the statement.</param>
        private void ReadLinkedTableEntries(Dictionary<int, ImageEntry> images, EaDbReaderBase reader, string? attachedToId = null)
        {
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_image, string.IsNullOrEmpty(attachedToId));
            if (!string.IsNullOrEmpty(attachedToId))
            {
                sql = $"{sql} {attachedToId}";
            }

            SqlFactory.ExecuteQueryReadingFunc(
                sql,
                r =>
                {
                    var strBinaryData = string.Empty;
                    //-- read binary data directly
                    var ord = r.GetOrdinal("Image");
                    // A DB null image leaves the stored image data as an empty string instead of
                    // failing the read.
                    if (!r.IsDBNull(ord))
                    {
                        strBinaryData = ReadBinaryData(r, ord);
                    }

                    var id = r["imageid"].ToInvariantString();
                    var type = r["Type"].ToInvariantString();
                    var stringId = r["Name"].ToString();
                    var guidImage = GuidGenerator.GetGuid(new[] { "image", id });
                    // Two identifiers come from one row: one from imageid for the image object,
                    // one from Name for the entry object that shares its meta info.
                    var guidId = GuidGenerator.GetGuid(new[] { "image", stringId });

                    var model = new IntermediateObjectBuilder(guidImage);
                    var metaInfo = model.MetaInfo;
                    // Both builders share the same MetaInfo instance, so tags added below appear
                    // on both objects.
                    var entryMetaInfo = new IntermediateObjectBuilder(guidId) { MetaInfo = metaInfo };
                    metaInfo.AddTableInfoTag(EaTable.t_image);
                    model.AddOrUpdateProperty("Image", strBinaryData);
                    model.AddOrUpdateProperty("Name", stringId);

                    int intId;
                    // imageid must parse as an int because it is the dictionary key; a non-numeric
                    // imageid is reported against the image guid and the row is dropped before
                    // imageid and Type are set.
                    if (int.TryParse(id, out intId) == false)
                    {
                        reader.AddError(guidImage, new UnexpectedTypeReadErrorInfo("imageid", id, typeof(int), Category.Error));
                        return;
                    }

                    model.AddOrUpdateProperty("imageid", id);
                    model.AddOrUpdateProperty("Type", type);
                    metaInfo.AddOrUpdateInfoTag("eaType", AllEaTypes.Other.ToInvariantString());

                    var image = new ImageEntry(model.Identifier);
                    // Duplicates are judged by the parsed imageid; a second row with the same
                    // imageid is reported as an error and not submitted.
                    if (images.ContainsKey(intId))
                    {
                        reader.AddError(model.Identifier, new DuplicateGuidErrorInfo("Image",
                            ErrorCode.DuplicateGuid | ErrorCode.EaDb));
                        return;
                    }

                    images.Add(intId, image);

                    reader.SubmitIntermediateObject(model.ToIntermediateObject());
                    reader.SubmitIntermediateObject(entryMetaInfo.ToIntermediateObject());

                    // The two references link the pair both ways: the image points to the entry as
                    // fixed property values, and the entry points back to the image as a model
                    // element.
                    reader.SubmitIntermediateReference(new IntermediateReference(model.Identifier,
                        entryMetaInfo.Identifier, ReferenceKeys.FixedPropertyValues));
                    reader.SubmitIntermediateReference(new IntermediateReference(entryMetaInfo.Identifier,
                        model.Identifier, ReferenceKeys.ModelElement));
                });
        }

        /// <summary>
        /// Must run after ReadAllTableEntries has set the cache; only images kept in the dictionary
        /// are linked to the root.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var images = tableCache.ImageEntries;
            if (images is null)
            {
                throw new ArgumentException("Image entries of cache must not be null - maybe its not added to the cache in the first place.");
            }

            var root = ReferenceData.Instance.Root;
            foreach (var image in images.Values)
            {
                reader.SubmitIntermediateReference(
                    new IntermediateReference(image.Identifier, root, ReferenceKeys.ModelElement));
            }
        }
    }
}
