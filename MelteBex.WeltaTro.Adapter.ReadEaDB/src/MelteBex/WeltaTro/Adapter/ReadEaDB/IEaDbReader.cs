using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using System;
using System.Data;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
  /// <summary>
  /// interface for the EA database reader (based on the idea of IModelReader)
  /// </summary>
  public interface IEaDbReader : IModelReader, IDisposable
  {
    /// <summary>
    /// Returns initialized ISqlFactory object
    /// </summary>
    ISqlFactory SqlFactory { get; }

    /// <summary>
    /// Closes database connection
    /// </summary>
    void CloseDbConnection();

    /// <summary>
    /// Cleans up the unmanaged Ressources of the IEaDbReader
    /// </summary>
    new void Dispose();

    /// <summary>
    /// Checks if the Database Table with the Name tableName is present in the database
    /// </summary>
    /// <param name="tableName">the name of the table</param>
    bool IsTablePresent(string tableName);

    /// <summary>
    /// Prepare all the properties for reading.
    /// (Load all necessary data to memory).
    /// </summary>
    /// <param name="options">the read options (for this operation)</param>
    void PrepareReading(ReadOptions options);

    /// <summary>
    /// Method for streaming out binary data from the binary data type (only allows to read out one byte)
    /// </summary>
    /// <param name="reader">IDataReader object</param>
    /// <param name="ordinal">the index with the data</param>
    string ReadBinaryData(IDataReader reader, int ordinal);

    /// <summary>
    /// Returns all bytes in one turn.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="ordinal">the index with the data</param>
    /// <returns></returns>
    byte[] ReadBinaryDataRaw(IDataReader reader, int ordinal);

    /// <summary>
    /// Remove object from model store
    /// This may result in updates in write mode
    /// </summary>
    /// <param name="intermediateObject">HAS TO BE the objects original state and cannot contain any changes itself.
    /// If it contains changes relevant for removal from model store, they will be ignored. (i.e. Update may not work as expected.)
    /// But the semantics of this function is, to revert all changes of the intermediate object. </param>
    void RemoveFromModelStore(IIntermediateObject intermediateObject);
  }
}
