using System.Data.Common;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;
public class EaDbReaderFactory
{
    /// <summary>
    /// Each factory method returns a new reader over the given provider name and connection.
    /// </summary>
    public static IEaDbReader WholeModel(string provider, DbConnection dbConnection)
    {
        return new WholeModelReader(provider, dbConnection);
    }

    public static IEaDbReader UmlModel(string provider, DbConnection dbConnection)
    {
        return new UmlModelReader(provider, dbConnection);
    }

    /// <summary>
    /// SysML part only; use WholeModel for both parts together.
    /// </summary>
    public static IEaDbReader SysMLModel(string provider, DbConnection dbConnection)
    {
        return new SysMlModelReader(provider, dbConnection);
    }
}
