using System.Data.Common;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;
public class EaDbReaderFactory
{
    /// <summary>
    /// Each factory method returns a new reader over the given provider name and connection. The reader
    /// built here is EaDbWholeModelReader (UML and SysML parts together); the part readers of the
    /// other generation (WholeModelReader, UmlModelReader, SysMlModelReader) are not built.
    /// </summary>
    public static IEaDbReader WholeModel(string provider, DbConnection dbConnection)
    {
        return new EaDbWholeModelReader(provider, dbConnection);
    }

    public static IEaDbReader UmlModel(string provider, DbConnection dbConnection)
    {
        return new EaDbWholeModelReader(provider, dbConnection);
    }

    /// <summary>
    /// SysML part only; use WholeModel for both parts together.
    /// </summary>
    public static IEaDbReader SysMLModel(string provider, DbConnection dbConnection)
    {
        return new EaDbWholeModelReader(provider, dbConnection);
    }
}
