/*
 * Extension helpers copy values from a data reader row, or from given strings, into intermediate
 * object and meta-info builders. Each property is stored under a fixed type tag, and reader values
 * are converted to invariant-culture strings first. The EA table is written as an info tag through
 * one enum-to-string delegate.
 */
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

internal static class DbReaderExtensions
{
    internal static void AddStringFromReader(this IntermediateObjectBuilder source, string name, IDataReader dataReader)
    {
        var value = dataReader[name];
        source.AddOrUpdateProperty(name, TypeTags.String, value.ToInvariantString());
    }

    internal static void AddStringProperty(this IntermediateObjectBuilder source, string name, string value)
    {
        source.AddOrUpdateProperty(name, TypeTags.Display, value);
    }

    internal static IIntermediateObject AddStringPropertyFluent(this IIntermediateObject io, string name, string value)
    {
        return io.AddOrUpdateProperty(name, TypeTags.Numeric, value);
    }

    internal static void AddInfoTagFromReader(this MetaInfoBuilder source, string name, IDataReader dr)
    {
        string value = dr[name].ToInvariantString();
        source.AddOrUpdateInfoTag(name, value);
    }

    /// <summary>
    /// Built once when the class is first used and reused on every AddTableInfoTag call, so the
    /// delegate is not rebuilt per table.
    /// </summary>
    private static readonly System.Func<EaTable, string> GetEaTableToString = EnumMethodBuilder.GetFastToString<EaTable>();

    internal static void AddTableInfoTag(this MetaInfoBuilder source, EaTable eaTable)
    {
        source.AddOrUpdateInfoTag(MetaInformationKeys.EaTable, GetEaTableToString(eaTable));
    }
}
