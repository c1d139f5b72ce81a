/*
 * Loads the tagged value table into the table cache and the reader, then links each tagged value
 * to its owner. ReadAllTableEntries installs an index dictionary and an identifier-to-index
 * dictionary in the cache. It fills both row by row while also storing each row as an intermediate
 * object. ResolveIdToGuidReferencesUsingCache must run afterwards, and only once packages and
 * objects are loaded. It looks for each tag's owner first among packages, then among objects, and
 * registers "owner" and "package" references to whichever it finds.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;

using System.Linq;

/// <summary>
/// A table reader for tagged values (ea)
/// </summary>
public sealed class TaggedValueTableReader : TableReaderBase, ITableReader
{
    #region Constructors

    internal TaggedValueTableReader(ISqlFactory sqlFactory)
        : base(EaTable.TaggedValueTableName.ToInvariantString(), sqlFactory)
    {
    }

    #endregion Constructors

    #region Methods

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
        var tableEntries = new Dictionary<int, EaTaggedValue>();
        tableCache.EaTaggedValues = tableEntries;
        var dictionary = new Dictionary<Identifier, int>();
        tableCache.EaTaggedValueIdDictionary = dictionary;

        ReadAllTaggedValuesPartitioned(tableEntries, dictionary, reader);
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
        var packageDictionary = tableCache.EaPackages;
        var objectDictionary = tableCache.EaObjects;
        var taggedValues = tableCache.EaTaggedValues;
        // All three cache dictionaries are checked before any reference is registered, so a
        // missing one throws ArgumentException with no partial output.
        if (taggedValues == null)
        {
            throw new ArgumentException("taggedValue dictionary was null. Please load taggedValues first");
        }

        if (packageDictionary == null)
        {
            throw new ArgumentException("package dictionary was null. Please load packages first");
        }

        if (objectDictionary == null)
        {
            throw new ArgumentException("object dictionary was null. Please load objects first");
        }

        foreach (var tagKvp in taggedValues.Values)
        {
            // get the owner as a package
            KeyValuePair<int, EaPackage> ownerPackageKvp =
                packageDictionary.FirstOrDefault(iterationIndex =>
                    iterationIndex.Value.Identifier == tagKvp.OwnerIdentifier);

            // The lookup above is a linear search per tagged value; a miss yields a default pair
            // whose Value is null, which this check relies on.
            EaPackage? ownerPackage = ownerPackageKvp.Value;
            if (ownerPackage != null)
            {
                reader.RegisterReferenceCached(new(tagKvp.Identifier, ownerPackage.Identifier, "owner"));
                reader.RegisterReferenceCached(new(tagKvp.Identifier, ownerPackage.Identifier, "package"));
                // A package owner wins, so the object dictionary is not searched for this tag.
                continue;
            }

            // its not a package let's find the eaobject
            var ownerEaObjectKvp = objectDictionary.FirstOrDefault(ownerIndex => ownerIndex.Value.Identifier == tagKvp.OwnerIdentifier);

            EaObject? objectEntry = ownerEaObjectKvp.Value;
            // Tags whose owner is neither a package nor an object get no references at all.
            if (objectEntry == null)
            {
                continue;
            }

            Identifier ownerIdentifier = objectEntry.Identifier;
            reader.RegisterReferenceCached(new(tagKvp.Identifier, ownerIdentifier, "owner"));
            reader.RegisterReferenceCached(new(tagKvp.Identifier, ownerIdentifier, "package"));
        }
    }

    private void ReadAllTaggedValuesPartitioned(
        IDictionary<int, EaTaggedValue> tableEntries,
        IDictionary<Identifier, int> idToIndex,
        EaDbReaderBase reader,
        string? whereClause = null)
    {
        // With a where clause the factory is asked with false and the clause follows WHERE;
        // otherwise it is asked with true.
        string eaTaggedValueSelects = SqlFactory.ProvideSqlStatement(SqlStatements.t_taggedvalue, string.IsNullOrEmpty(whereClause));
        if (!string.IsNullOrEmpty(whereClause))
        {
            eaTaggedValueSelects = eaTaggedValueSelects + " WHERE " + whereClause;
        }

        int cur = 0;
        SqlFactory.ExecuteQueryReadingFunc(eaTaggedValueSelects, dataReader =>
        {
            string propertyID = dataReader["PropertyID"].ToInvariantString();

            var builder = new IntermediateObjectBuilder((Identifier)propertyID);

            var metaInfo = builder.MetaInfo;
            metaInfo.SetTypeInformation(EaTable.TaggedValueTableName);

            string objectString = dataReader["Object_ID"].ToInvariantString();

            builder.WriteColumn("TagValue", dataReader);
            builder.WriteColumn("Notes", dataReader);
            builder.WriteColumn("PropertyID", propertyID);
            builder.WriteColumn("Object_ID", objectString);

            string baseClass = dataReader["BaseClass"].ToInvariantString();
            builder.WriteColumn("BaseClass", baseClass);

            // The owner is the raw Object_ID text used as an identifier, which the resolve step
            // later matches against package and object identifiers.
            Identifier ownerIdentifier = (Identifier)objectString;

            MetaInfoExtension.CalculateEaType(metaInfo);

            var taggedValue = new EaTaggedValue(builder.Identifier, ownerIdentifier);

            // a duplicate tag is not added again
            if (!idToIndex.ContainsKey(builder.Identifier))
            {
                tableEntries.Add(cur, taggedValue);
                idToIndex.Add(builder.Identifier, cur);
            }

            // cur advances for every row, duplicates included, so keys can have gaps: rows A, A, B
            // give entries {0: A, 2: B} and index {A: 0, B: 2}. The duplicate row is still stored
            // as an intermediate object below.
            cur++;

            reader.StoreIntermediateObject(builder.ToIntermediateObject());
        });
    }

    #endregion Methods
}
