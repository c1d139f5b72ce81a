/*
 * Copies rows of an IDataRecord into intermediate-object properties and meta info tags for the EA
 * table readers. It also adds small helpers for EA's key=value fields, guid spelling and keys
 * built from several columns. Nearly every public method is a one-line forwarder: row reads end in
 * TryGetColumn, property writes in AddProperty, tag writes in SetEaTable or SetInfoTag, and
 * parsing in AttributeStringParser.Split, so a change to one of these changes all of its aliases.
 * The only shared state is the enum-name delegate of MetaInfoBuilderExtensions, built once when
 * that class is first used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    /// <summary>
    /// How the table readers put a row into an intermediate object: each column becomes a property named
    /// like the column (namespace "", as IntermediateObjectNameExtensions uses). The overloads taking a
    /// record copy the column when the row has it; a row without that column adds nothing.
    /// </summary>
    public static class ReaderExtensions
    {
        /// <summary>
        /// Namespace of every property written through AddProperty and through the
        /// IIntermediateObject form of AddOrUpdateKnownProperty; reading such a property back needs
        /// the same namespace.
        /// </summary>
        public const string ColumnNamespace = "";

        /// <summary>The value of the column (case-insensitive name), false when the row has no such column.</summary>
        public static bool TryGetColumn(this IDataRecord record, string column, out string value)
        {
            // "table.column" names the column after the dot.
            var name = column.Contains('.') ? column.Substring(column.LastIndexOf('.') + 1) : column;
            // Scans the record's fields on each call, so a row with n columns costs up to n name
            // comparisons. When column names repeat (a join selecting two Name columns), the first
            // in select order wins.
            for (var i = 0; i < record.FieldCount; i++)
            {
                // The comparison is ordinal and case-insensitive, so "EA_GUID" matches a column
                // named "ea_guid".
                if (string.Equals(record.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    // A present column returns true whatever its content, DBNull or empty
                    // included; only a missing column gives false.
                    value = record[i].ToInvariantString();
                    return true;
                }
            }
            // Column turns this null into string.Empty, so through Column a missing column and an
            // empty value look alike.
            value = null;
            return false;
        }

        /// <summary>The column's value, empty when the row has no such column.</summary>
        public static string Column(this IDataRecord record, string column) => record.TryGetColumn(column, out var value) ? value : string.Empty;

        /// <summary>
        /// Every string overload below ends here. The three-argument AddOrUpdateProperty it calls
        /// is a different method from the two-argument extension further down, so the chain does
        /// not recurse.
        /// </summary>
        public static void AddProperty(this IntermediateObjectBuilder builder, string name, string value)
            => builder.AddOrUpdateProperty(name, ColumnNamespace, value);

        /// <summary>
        /// The property is named by column exactly as passed, prefix included: "t_object.Name"
        /// reads the Name column but stores a property called "t_object.Name". A missing column
        /// leaves any earlier value of that property untouched.
        /// </summary>
        public static void AddPropertyFromColumn(this IntermediateObjectBuilder builder, string column, IDataRecord record)
        {
            if (record.TryGetColumn(column, out var value))
                builder.AddProperty(column, value);
        }

        /// <summary>
        /// From here to SetStringValue each method forwards unchanged: the (name, value) overloads
        /// go to AddProperty and the (column, record) overloads to AddPropertyFromColumn. Words
        /// such as Update, Required, Known or Default in the names don't change what they do.
        /// </summary>
        public static void AddOrUpdateProperty(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void SetProperty(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void SetProperty(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void UpdateDefaultProperty(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void UpdateDefaultProperty(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void AddPropertyValue(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void AddPropertyValue(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void WriteColumn(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void WriteColumn(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void Put(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void Put(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void AddAttribute(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void AddValue(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void AddOrUpdateStringProperty(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void AddOrUpdateRequiredProperty(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void AddOrUpdateColumnTag(this IntermediateObjectBuilder b, string name, string value) => b.AddProperty(name, value);
        public static void AddOrUpdateKnownProperty(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void AddSimpleProperty(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void AddAttributeFromRecord(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void AddAttributeFromReader(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void AddOrUpdatePropertyFromField(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void AddOrUpdatePropertyFromRecord(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);
        public static void SetStringValue(this IntermediateObjectBuilder b, string column, IDataRecord r) => b.AddPropertyFromColumn(column, r);

        /// <summary>
        /// The With forms do the same writes and return the same builder, so calls chain, as in
        /// b.WithName(n).WithEaGuid(g).
        /// </summary>
        public static IntermediateObjectBuilder WithColumnValue(this IntermediateObjectBuilder b, string name, string value) { b.AddProperty(name, value); return b; }
        public static IntermediateObjectBuilder WithColumn(this IntermediateObjectBuilder b, string column, IDataRecord r) { b.AddPropertyFromColumn(column, r); return b; }
        /// <summary>
        /// Reads the Object_ID column of the row; with no such column the builder comes back
        /// unchanged.
        /// </summary>
        public static IntermediateObjectBuilder WithOwnerId(this IntermediateObjectBuilder b, IDataRecord r) => b.WithColumn("Object_ID", r);
        public static IntermediateObjectBuilder WithAlias(this IntermediateObjectBuilder b, string value) => b.WithColumnValue("Alias", value);
        public static IntermediateObjectBuilder WithName(this IntermediateObjectBuilder b, string value) => b.WithColumnValue("Name", value);
        /// <summary>
        /// The property key "ea_guid" is the same text as Resources.WeltaTro_Adapter_ReadEaDB_271,
        /// the column the root-package query returns.
        /// </summary>
        public static IntermediateObjectBuilder WithEaGuid(this IntermediateObjectBuilder b, string value) => b.WithColumnValue("ea_guid", value);
        public static IntermediateObjectBuilder WithEaObjectId(this IntermediateObjectBuilder b, string value) => b.WithColumnValue("ID", value);
        public static IntermediateObjectBuilder WithCategory(this IntermediateObjectBuilder b, string value) => b.WithColumnValue("Category", value);
        public static IntermediateObjectBuilder WithStereotype(this IntermediateObjectBuilder b, string value) => b.WithColumnValue("Stereotype", value);

        /// <summary>Sets a meta info tag of the object being built.</summary>
        public static void AddOrUpdateInfoTag(this IntermediateObjectBuilder b, string name, string value) => b.MetaInfo.AddOrUpdateInfoTag(name, value);

        /// <summary>
        /// Works on a finished IIntermediateObject rather than a builder and returns whatever its
        /// AddOrUpdateProperty returns. It differs from the builder overload of the same name,
        /// which takes a column and a record.
        /// </summary>
        public static IIntermediateObject AddOrUpdateKnownProperty(this IIntermediateObject o, string name, string value)
            => o.AddOrUpdateProperty(name, ColumnNamespace, value);

        /// <summary>Static form used by some readers.</summary>
        public static void SetEaTable(MetaInfoBuilder metaInfo, EaTable table) => MetaInfoBuilderExtensions.SetEaTable(metaInfo, table);
    }

    /// <summary>
    /// The info tags a table reader sets: the EA table the row comes from (MetaInfoTag.TableName, which
    /// CalculateEaType reads) and single columns copied to tags.
    /// </summary>
    public static class MetaInfoBuilderExtensions
    {
        /// <summary>
        /// Created once in the static initializer and shared by every SetEaTable call; it turns an
        /// EaTable value into the text stored in the tag.
        /// </summary>
        private static readonly Func<EaTable, string> TableName = EnumMethodBuilder.GetFastToString<EaTable>();

        /// <summary>
        /// The tag key is MetaInfoTag.TableName, the same key that MetaInformationKeys.EaTable
        /// names.
        /// </summary>
        public static void SetEaTable(this MetaInfoBuilder m, EaTable table) => m.AddOrUpdateInfoTag(MetaInfoTag.TableName, TableName(table));
        /// <summary>
        /// SetEaType through SetCorrectUmlType all just call SetEaTable. AddOrUpdateErrorTag and
        /// SetCorrectUmlType also write only the table tag, nothing about errors or UML types.
        /// </summary>
        public static void SetEaType(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void SetTypeInformation(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void AddOrUpdateEaTable(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void SetSqlEaTable(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void AddEaType(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void PutEaTable(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void AddSourceName(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void SetEaTableOrigin(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void SetEaDatabaseType(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void AddOrUpdateErrorTag(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        public static void SetCorrectUmlType(this MetaInfoBuilder m, EaTable table) => m.SetEaTable(table);
        /// <summary>
        /// Chaining forms: WithTable sets the table tag, WithProperty sets any tag, and both return
        /// the same builder.
        /// </summary>
        public static MetaInfoBuilder WithTable(this MetaInfoBuilder m, EaTable table) { m.SetEaTable(table); return m; }
        public static MetaInfoBuilder WithProperty(this MetaInfoBuilder m, string name, string value) { m.AddOrUpdateInfoTag(name, value); return m; }

        /// <summary>Copies the column into the tag of the same name when the row has it.</summary>
        public static void SetInfoTag(this MetaInfoBuilder m, string column, IDataRecord r)
        {
            // The tag takes the column's name as given, so a "table.column" argument names the tag
            // with its prefix. Without the column the builder is left as it was.
            if (r.TryGetColumn(column, out var value))
                m.AddOrUpdateInfoTag(column, value);
        }

        /// <summary>
        /// Both forward to SetInfoTag unchanged.
        /// </summary>
        public static void UpdateInfoTag(this MetaInfoBuilder m, string column, IDataRecord r) => m.SetInfoTag(column, r);
        public static void AddInfoTagValue(this MetaInfoBuilder m, string column, IDataRecord r) => m.SetInfoTag(column, r);
        /// <summary>The row's position among its siblings (Pos).</summary>
        public static void WithModelPosition(this MetaInfoBuilder m, IDataRecord r) => m.SetInfoTag("Pos", r);
    }

    /// <summary>Splits EA's "key=value;key=value" fields into pairs.</summary>
    public static class AttributeStringParser
    {
        /// <summary>
        /// Pairs in text order; a segment without '=' is kept with an empty value when keepBare is set,
        /// else dropped. Only the first '=' splits, so "a=b=c" gives ("a", "b=c"). field names the
        /// column the text comes from.
        /// </summary>
        public static List<Tuple<string, string>> Split(string text, string field, bool keepBare)
        {
            var pairs = new List<Tuple<string, string>>();
            // Null text is read as empty and gives an empty list; RemoveEmptyEntries drops the
            // empty segments of ";;" or a trailing ';'. With keepBare true, "a=1;;b;c=x=y" gives
            // (a, 1), (b, ""), (c, x=y).
            foreach (var segment in (text ?? string.Empty).Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first '=' counts; a segment that starts with '=' gives an empty key.
                var at = segment.IndexOf('=');
                // Key and value keep their spaces, so " a = 1" gives (" a ", " 1"), while a bare
                // segment is trimmed below.
                if (at >= 0)
                    pairs.Add(Tuple.Create(segment.Substring(0, at), segment.Substring(at + 1)));
                else if (keepBare)
                    pairs.Add(Tuple.Create(segment.Trim(), string.Empty));
            }
            return pairs;
        }

        /// <summary>
        /// Extension form of Split; ParsePropertyField and ProcessExtendedProperties below forward
        /// the same way and give the same pairs.
        /// </summary>
        public static List<Tuple<string, string>> Parse(this string text, string field, bool keepBare) => Split(text, field, keepBare);
    }

    public static class CustomPropertyParser
    {
        public static List<Tuple<string, string>> ParsePropertyField(string text, string field, bool keepBare) => AttributeStringParser.Split(text, field, keepBare);
    }

    public static class IntermediateStringExtension
    {
        public static List<Tuple<string, string>> ProcessExtendedProperties(string text, string field, bool keepBare) => AttributeStringParser.Split(text, field, keepBare);
    }

    /// <summary>Identifiers of rows keyed by columns instead of a guid.</summary>
    public static class EaKeyHelper
    {
        /// <summary>
        /// Joins with '|' in argument order, so ("a", "b") gives "a|b". Parts that themselves hold
        /// '|' can meet: ("a|b", "c") and ("a", "b|c") give the same key.
        /// </summary>
        public static string CombineKey(params string[] parts) => string.Join("|", parts);

        /// <summary>
        /// Hands the key text unchanged to GuidGenerator.GetGuid.
        /// </summary>
        public static string GetGuidForKey(string key) => GuidGenerator.GetGuid(key);
    }

    public static class QueryHelper
    {
        /// <summary>
        /// Passes the parts array to GuidGenerator.GetGuid as it is, without joining it through
        /// CombineKey first.
        /// </summary>
        public static string GenerateIdentifierFromCompositeKey(params string[] keyParts) => GuidGenerator.GetGuid(keyParts);
    }

    /// <summary>Tags of a column value (DbReaderExtensions).</summary>
    internal static class TypeTags
    {
        internal const string String = "string", Display = "display", Numeric = "numeric";
    }

    internal static class MetaInformationKeys
    {
        /// <summary>
        /// Same key that SetEaTable writes, so code reading the table tag can use this name.
        /// </summary>
        internal const string EaTable = MetaInfoTag.TableName;
    }
}

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Extentions
{
    /// <summary>EA guids in one spelling: braced and upper case ("{8F1...}").</summary>
    public static class EaGuidExtensions
    {
        /// <summary>
        /// Guid.TryParse accepts the usual spellings, with or without braces or hyphens. Format "B"
        /// then adds braces and hyphens, and ToUpperInvariant capitalises the hex digits, so "8f1…"
        /// in any of those spellings comes back as "{8F1…}". Text that does not parse, null and
        /// empty included, comes back unchanged.
        /// </summary>
        public static string NormalizeGuid(string guid)
            => Guid.TryParse(guid, out var parsed) ? parsed.ToString("B").ToUpperInvariant() : guid;

        public static string NormalizeGuidKey(string guid) => NormalizeGuid(guid);
    }
}

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.DataHandling
{
    /// <summary>Row-to-object helpers of the xref readers.</summary>
    public static class BuilderHelper
    {
        /// <summary>
        /// The three BuilderHelper methods are static-call forms of SetEaTable, AddProperty and
        /// AddPropertyFromColumn and behave exactly as those do.
        /// </summary>
        public static void SetSourceTable(MetaInfoBuilder metaInfo, EaTable table) => metaInfo.SetEaTable(table);

        public static void AddExtendedInfo(IntermediateObjectBuilder builder, string name, string value) => builder.AddProperty(name, value);

        public static void AddExtendedInfoFromRecord(IntermediateObjectBuilder builder, string column, IDataRecord record) => builder.AddPropertyFromColumn(column, record);
    }
}

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Utils { }

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Extensions { }
