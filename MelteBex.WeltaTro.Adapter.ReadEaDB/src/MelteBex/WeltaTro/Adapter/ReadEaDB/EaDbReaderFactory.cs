using System.Data.Common;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;
public class EaDbReaderFactory
{
    /// <summary>
    /// Each factory method returns a new reader over the given provider name and connection.
    /// The reader built here is EaDbWholeModelReader (UML and SysML parts together); the part readers
    /// of the other generation (WholeModelReader, UmlModelReader, SysMlModelReader) are not built.
    /// </summary>
    public static IEaDbReader WholeModel(string provider, DbConnection dbConnection)
    {
#if OTHER_VERSION // left out (README): WholeModelReader has no (provider, connection) constructor and its RecordStoreReader family needs types that exist nowhere; built: EaDbWholeModelReader
        return new WholeModelReader(provider, dbConnection);
#else
        return new EaDbWholeModelReader(provider, dbConnection);
#endif
    }

    public static IEaDbReader UmlModel(string provider, DbConnection dbConnection)
    {
#if OTHER_VERSION // left out (README): UmlModelReader has no (provider, connection) constructor and its RecordStoreReader family needs types that exist nowhere; built: EaDbWholeModelReader
        return new UmlModelReader(provider, dbConnection);
#else
        return new EaDbWholeModelReader(provider, dbConnection);
#endif
    }

    /// <summary>
    /// SysML part only; use WholeModel for both parts together.
    /// </summary>
    public static IEaDbReader SysMLModel(string provider, DbConnection dbConnection)
    {
#if OTHER_VERSION // left out (README): SysMlModelReader has no (provider, connection) constructor and its RecordStoreReader family needs types that exist nowhere; built: EaDbWholeModelReader
        return new SysMlModelReader(provider, dbConnection);
#else
        return new EaDbWholeModelReader(provider, dbConnection);
#endif
    }
}
