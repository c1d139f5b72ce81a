// Helpers of the gRPC bridge that the DbProxy (030) calls: isolation level mapping, DataTable transport,
// and the exception raised for failed bridge calls.
using System;
using System.Data;
using System.IO;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base
{
    /// <summary>
    /// IsolationType and System.Data.IsolationLevel share their member names but not their numbers,
    /// so they are converted by name.
    /// </summary>
    public static class Converter
    {
        public static IsolationType ToIsolationType(IsolationLevel isolationLevel) => Enum.Parse<IsolationType>(isolationLevel.ToString());

        public static IsolationLevel ToIsolationLevel(IsolationType isolationType) => Enum.Parse<IsolationLevel>(isolationType.ToString());
    }

    /// <summary>
    /// A DataTable travels as its XML with the schema included, so column types survive the trip.
    /// </summary>
    public static class DataTableSerializer
    {
        public static void Serialize(DataTable table, Stream stream) => table.WriteXml(stream, XmlWriteMode.WriteSchema);

        public static DataTable Deserialize(Stream stream)
        {
            var table = new DataTable();
            table.ReadXml(stream);
            return table;
        }
    }
}

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services
{
    /// <summary>
    /// A bridge call failed; Details holds what the other side reported (its error message or its
    /// last error output).
    /// </summary>
    public class GrpcException : Exception
    {
        public string Details { get; }

        public GrpcException(string message, string details)
            : base(string.IsNullOrEmpty(details) ? message : message + ": " + details)
        {
            Details = details;
        }
    }
}
