/*
 * Reads every row of the stereotype table through the SQL factory. Each row becomes an
 * intermediate object handed to the reader and a sequential index entry in the table cache. Cached
 * references link the row's generated identifier to its name and, for qualified package names, to
 * its profile. ReadAllTableEntries must run before ResolveIdToGuidReferencesUsingCache, because
 * the latter walks the EaStereotypes dictionary that the former installs in the cache. The latter
 * then adds a "package" reference from every stereotype to the shared root identifier.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;

using System.Data;

/// <summary>
/// A reader to parse the stereotype table of ea
/// </summary>
public sealed class StereotypesTableReader : TableReaderBase, ITableReader
{
    #region Constructors

    internal StereotypesTableReader(ISqlFactory sqlFactory)
        : base(EaTable.StereotypeTableName.ToInvariantString(), sqlFactory)
    {
    }

    #endregion Constructors

    #region Methods

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
        // The cache holds this same dictionary instance, which the private overload fills; its
        // keys are row positions 0, 1, 2 in query order.
        var tableEntries = new Dictionary<int, EaStereotype>();
        tableCache.EaStereotypes = tableEntries;
        tableCache.EaStereotypeIdDictionary = new Dictionary<Identifier, int>();
        ReadAllTableEntries(tableEntries, reader);
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
        // since we can not resolve t_packages in legacy format directly, we use the packageRoot and write only one
        // reference
        Identifier packageBaseIdentifier = ReferenceData.Instance.Root;
        // Every entry gets the same root identifier as its target; the package_name column plays
        // no part in this step.
        foreach (var eaStereotypeIndex in tableCache.EaStereotypes)
        {
            EaStereotype eaStereotype = eaStereotypeIndex.Value;
            Identifier package = eaStereotype.Identifier;
            reader.RegisterReferenceCached(new(package, packageBaseIdentifier, "package"));
        }
    }

    private void ReadAllTableEntries(IDictionary<int, EaStereotype> tableEntries, EaDbReaderBase reader, string? whereClause = null)
    {
        int current = 0;
        // With no where clause the factory is asked with true; otherwise it is asked with false
        // and the clause is appended after a WHERE keyword.
        string sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_stereotypes, string.IsNullOrEmpty(whereClause));

        if (!string.IsNullOrEmpty(whereClause))
        {
            sql = string.Format("{0} WHERE {1}", sql, whereClause);
        }

        SqlFactory.ExecuteQueryReadingFunc(sql, dataReader =>
        {
            string objectId = dataReader["name"].ToInvariantString();
            string packageIdentifier = dataReader["package_name"].ToInvariantString();
            string uid = dataReader["uid"].ToInvariantString();

            // The identifier is built from the lowercased package name and uid, so package
            // "MyProfile" with uid "AB12" yields "eaxmiid[myprofile.ab12]"; the stereotype name is
            // then registered against it as "stereotypeName".
            string id = $"eaxmiid[{packageIdentifier.ToLowerInvariant()}.{uid.ToLowerInvariant()}]";
            reader.RegisterReferenceCached(new((Identifier)id, (Identifier)objectId, "stereotypeName"));

            var builder = new IntermediateObjectBuilder((Identifier)id);
            var metaInfo = builder.MetaInfo;
            metaInfo.SetTypeInformation(EaTable.StereotypeTableName);
            builder.WriteColumn("name", objectId);
            builder.WriteColumn("package_name", packageIdentifier);
            builder.WriteColumn("uid", uid);
            builder.WriteColumn("tagdef_root_id", dataReader);

            string note = dataReader["description"].ToInvariantString();
            string metaFileContent;
            // An empty description, or one equal to the fixed default text in any casing, writes
            // an empty string; any other description writes the literal marker
            // "MetaFileContentBase64" rather than the note itself.
            if (string.IsNullOrEmpty(note)
                || string.Compare(note, "Stores the file contents in the Note field of the stereotype",
                    StringComparison.OrdinalIgnoreCase) == 0)
            {
                metaFileContent = string.Empty;
            }
            else
            {
                metaFileContent = "MetaFileContentBase64";
            }

            builder.WriteColumn("description", metaFileContent);
            builder.WriteColumn("metafile_path", dataReader);

            string icon = string.Empty;
            int ordinal = dataReader.GetOrdinal("icon");
            // A null icon column is written as an empty string; otherwise its bytes are written
            // Base64-encoded through the base class helper.
            if (!dataReader.IsDBNull(ordinal))
            {
                icon = ReadBinaryData(dataReader, ordinal);
            }

            builder.WriteColumn("icon", icon);
            builder.WriteColumn("applies_to", dataReader);
            builder.WriteColumn("style", dataReader);

            MetaInfoExtension.CalculateEaType(metaInfo);

            // Store the element

            var stereotype = new EaStereotype(builder.Identifier);
            tableEntries.Add(current, stereotype);
            current++;

            reader.StoreIntermediateObject(builder.ToIntermediateObject());

            // Only package names containing "::" get a "profile" reference, which targets the
            // package name itself used as an identifier; "Profile::Sub" qualifies, "Profile" does
            // not.
            if (packageIdentifier.Contains("::"))
            {
                reader.RegisterReferenceCached(new(builder.Identifier, (Identifier)packageIdentifier, "profile"));
            }
        });
    }
    #endregion Methods
}
