/*
 * Exposes a remote query result as an ADO.NET reader that is filled by one thread and drained by
 * another. The DataTable setter takes a schema table whose rows each name one column, and builds
 * the case-insensitive name-to-ordinal map from it. A receiving thread pushes each row batch
 * through RecordsReceivedMessage into a bounded blocking queue and ends the stream with
 * CompleteAdding, which can carry an error. Read takes rows from that queue with a timeout. The
 * value getters all work on the row that Read took last, so they are only usable after a
 * successful Read.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Runtime.ExceptionServices;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using DataRow = MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.DataRow;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

/// <summary>
/// Internally holds a queue of "records" (mapped DataRow objects). Note that
/// the server returns the complete result, while the client handles it
/// using the streaming interface to retrieve them.
/// </summary>
public class GrpcDataReader : DbDataReader
{
    // column name to column index
    private readonly Dictionary<string, int> _columnNames = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Bounded to 10000 rows, so Add in RecordsReceivedMessage blocks the receiving thread while
    /// the consumer lags, instead of buffering the whole result in memory.
    /// </summary>
    private readonly BlockingCollection<DataRow> _rowQueue = new(10000);

    private DataTable _dataTable;
    private DataRow _currentRow;
    private bool _isClosed;
    private int _timeOutMs;
    private long _requestId;
    /// <summary>
    /// Set by CompleteAdding before the queue is completed; Read rethrows it once the queue is
    /// empty.
    /// </summary>
    private Exception _error;

    internal DataTable DataTable
    {
        get => _dataTable;
        set
        {
            _dataTable = value;

            // add column names to dictionary
            _columnNames.Clear();

            var index = 0;
            // Each row of the schema table describes one column: its first cell is taken as the
            // name and its position as the ordinal, so the third row maps to ordinal 2. A repeated
            // name makes Dictionary.Add throw.
            foreach (System.Data.DataRow dataRow in value.Rows)
            {
                _columnNames.Add(dataRow[0].ToString().ToLower(), index);
                index++;
            }
        }
    }

    public int TimeOutMs
    {
        get => _timeOutMs;
        set => _timeOutMs = value;
    }

    public long RequestId
    {
        get => _requestId;
        internal set => _requestId = value;
    }

    public void CompleteAdding(Exception error = null)
    {
        // The error must be stored before the queue is completed: a Read that wakes because of the
        // completion has to see it already, or it would report a normal end of data.
        _error = error;
        _rowQueue.CompleteAdding();
    }

    /// <summary>
    /// A remote error is thrown here, on the receiving thread, which hands it on to Read through
    /// CompleteAdding; the rows of that message are never queued.
    /// </summary>
    public void RecordsReceivedMessage(CallResult item, CancellationToken cancellationToken)
    {
        if (item.IsError) throw new GrpcException("Remote exception", item.ErrorMessage);

        // Add blocks while 10000 rows are queued and throws OperationCanceledException when the
        // token is cancelled. After CompleteAdding it throws InvalidOperationException.
        foreach (var dataRow in item.Rows) _rowQueue.Add(dataRow, cancellationToken);
    }

    #region DbDataReader interface

    public override string GetName(int ordinal)
    {
        // Searches the map linearly by value; when no column has that ordinal the default pair
        // comes back and its key is null.
        var item = _columnNames.FirstOrDefault(x => x.Value == ordinal);
        return item.Key;
    }

    public override int GetValues(object[] values)
    {
        // Copies only as many values as both the array and the row hold, but returns the row's
        // full column count: a 3-slot array against a 5-column row fills 3 slots and returns 5.
        for (var i = 0; i < Math.Min(values.Length, _currentRow.Columns.Count); i++)
            values[i] = _currentRow.Columns[i].Value;

        return _currentRow.Columns.Count;
    }

    public override bool IsDBNull(int ordinal)
    {
        return _currentRow.Columns[ordinal].DbNull;
    }

    /// <summary>
    /// Taken from the name map rather than from the current row, so it is known before the first
    /// Read.
    /// </summary>
    public override int FieldCount => _columnNames.Count;

    public override object this[int ordinal] => _currentRow.Columns[ordinal].Value;

    public override object this[string name] => _currentRow.Columns[GetOrdinal(name)].Value;

    // Row-related (generic)
    public override bool HasRows => !_isClosed;
    /// <summary>
    /// HasRows is the negation of this flag, so it stays true until Read has reached the end or the
    /// timeout, even for an empty result.
    /// </summary>
    public override bool IsClosed => _isClosed;
    public override int RecordsAffected => -1;

    /// <summary>
    /// A reader only ever delivers one result set.
    /// </summary>
    public override bool NextResult()
    {
        return false;
    }

    /// <summary>
    /// Pulls a record from the local queue, which is filled by server messages.
    /// </summary>
    public override bool Read()
    {
        try
        {
            // Waits up to TimeOutMs for the next row. A false result comes either from the timeout
            // or from a completed, empty queue, and both end the reader.
            if (_rowQueue.TryTake(out _currentRow, TimeOutMs)) return true;

            _currentRow = null;
            _isClosed = true;
            // ExceptionDispatchInfo keeps the stack trace the error had on the receiving thread.
            // Rows queued before the error have already been returned by earlier calls.
            if (_error != null) ExceptionDispatchInfo.Throw(_error);
            return false;
        }
        catch (OperationCanceledException) when (_error == null)
        {
            _isClosed = true;
            return false;
        }
    }

    public override int Depth => 0;

    public override int GetOrdinal(string name)
    {
        // Tries the name as given, then its lower-case form, and caches a lower-case hit under the
        // given spelling so the next lookup succeeds at once.
        if (!_columnNames.TryGetValue(name, out var ordinal))
        {
            var lowerCaseName = name.ToLower();
            if (!_columnNames.TryGetValue(lowerCaseName, out ordinal))
                throw new ArgumentException("Column name " + name + " is unknown.");
            _columnNames[name] = ordinal;
        }

        return ordinal;
    }

    public override bool GetBoolean(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override byte GetByte(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
    {
        // server-side, we expect the SQLite blob to be a ByteString in protocol buffer
        if (_currentRow.Columns[ordinal].DataCase != DataPoint.DataOneofCase.BinaryValue) return 0;

        var blob = _currentRow.Columns[ordinal].BinaryValue;

        if (blob == null) throw new Exception("BinaryValue is null");
        if (bufferOffset >= blob.Length) return 0;
        // A zero length only asks for the blob size.
        if (length == 0) return blob.Length;

        // Clamps the count to what remains past dataOffset: for a 100-byte blob, dataOffset 80 and
        // length 50 give 20.
        var len = dataOffset + length <= blob.Length ? length : blob.Length - dataOffset;

        // performance optimization
        if (dataOffset == 0 && bufferOffset == 0)
        {
            // The direct copy is used only when the caller asks for the whole blob, from offset
            // zero, into a buffer of exactly the requested length.
            var all = length == buffer.Length && len == blob.Length;
            if (all)
            {
                blob.CopyTo(buffer, 0);
                return len;
            }
        }

        // alternatively we could use ByteString.Memory(.Span) and copy lowerIndex ranges back,
        // but it is questionable if this is worth the extra complexity
        System.Array.Copy(
            blob.ToByteArray(), dataOffset,
            buffer, bufferOffset, len
        );

        // Returns the number of bytes copied, not the blob size.
        return len;
    }

    public override char GetChar(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
    {
        throw new NotImplementedException();
    }

    public override Guid GetGuid(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override short GetInt16(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override int GetInt32(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override long GetInt64(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override DateTime GetDateTime(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override string GetString(int ordinal)
    {
        return _currentRow.Columns[ordinal].StringValue;
    }

    public override decimal GetDecimal(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override double GetDouble(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override float GetFloat(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override string GetDataTypeName(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override Type GetFieldType(int ordinal)
    {
        throw new NotImplementedException();
    }

    public override object GetValue(int ordinal)
    {
        // GetValue, both indexers and GetValues all read the same Value member of the current
        // row's column.
        return _currentRow.Columns[ordinal].Value;
    }

    public override System.Collections.IEnumerator GetEnumerator()
    {
        throw new NotImplementedException();
    }

    public override DataTable GetSchemaTable()
    {
        // The schema table is the same DataTable that the name map was built from.
        return _dataTable;
    }


    #endregion
}
