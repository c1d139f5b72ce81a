/*
 * Exposes rows streamed from a remote call as a forward-only DbDataReader. A producer thread
 * pushes each CallResult's rows through RecordsReceivedMessage into a bounded blocking queue, and
 * Read takes them one at a time, waiting up to TimeOutMs for each. Setting SchemaTable builds the
 * lowercase name-to-ordinal map that GetOrdinal, GetName and FieldCount use, so it must happen
 * before rows are read by name. CompleteAdding ends the stream, optionally with an error that Read
 * rethrows once the queue is drained. There is only one result set, and most typed getters throw
 * NotImplementedException, so values come through GetValue, the indexers, GetString, GetValues and
 * GetBytes.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Runtime.ExceptionServices;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using DataRow = MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.DataRow;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

public class GrpcDataReader : DbDataReader
{
    private readonly Dictionary<string, int> NameMapping = new Dictionary<string, int>();
    /// <summary>
    /// Capacity of 10000 rows: once full, Add blocks the producer until Read takes rows, which
    /// limits memory when the consumer is slower than the network.
    /// </summary>
    private readonly BlockingCollection<DataRow> Stream = new BlockingCollection<DataRow>(10000);
    private DataTable _SchemaTable;
    /// <summary>
    /// Set by Read and null before the first successful Read and after the end, so every column
    /// accessor throws NullReferenceException outside a valid row.
    /// </summary>
    private DataRow CurrentRow;
    private bool _Closed;
    private int _TimeOutMs;
    private long _RequestId;
    /// <summary>
    /// Stored by CompleteAdding and checked by Read only after the queue yields no row, so queued
    /// rows are still delivered before the error surfaces.
    /// </summary>
    private Exception _Error;

    internal DataTable SchemaTable
    {
        get => _SchemaTable;
        set
        {
            _SchemaTable = value;
            // Cleared so that assigning a new schema does not keep ordinals from the previous one.
            NameMapping.Clear();
            int index = 0;
            foreach (System.Data.DataRow dataRow in _SchemaTable.Rows)
            {
                // The key is the first column of each schema row, lowercased, and the ordinal is
                // the row position; for rows "Id" and "Name" the map is {"id":0,"name":1}. Two
                // names that differ only by case make Add throw ArgumentException.
                NameMapping.Add(dataRow[0].ToString().ToLower(), index);
                index++;
            }
        }
    }

    public int TimeOutMs
    {
        get => _TimeOutMs;
        set => _TimeOutMs = value;
    }

    public long RequestId
    {
        get => _RequestId;
        internal set => _RequestId = value;
    }

    /// <summary>
    /// After this, Read returns false as soon as the queue is empty instead of waiting out
    /// TimeOutMs; given the error that ended the stream, Read throws it there instead.
    /// </summary>
    public void CompleteAdding(Exception error = null)
    {
        _Error = error;
        Stream.CompleteAdding();
    }

    public void RecordsReceivedMessage(CallResult item, CancellationToken cancellationToken)
    {
        if (item.IsError)
        {
            // The exception propagates to the pump in GrpcDbCommand, which catches it and hands it
            // to CompleteAdding so Read can rethrow it.
            throw new GrpcException("Server Error", item.ErrorMessage);
        }

        foreach (DataRow row in item.Rows)
        {
            // Blocks while the queue is full and throws OperationCanceledException if the token is
            // cancelled while waiting.
            Stream.Add(row, cancellationToken);
        }
    }

    public override string GetName(int ordinal)
    {
        // Linear reverse lookup in the map; an ordinal with no entry yields the default pair, so
        // the result is null.
        var kvp = NameMapping.FirstOrDefault(x => x.Value == ordinal);
        return kvp.Key;
    }

    public override int GetValues(object[] values)
    {
        // Copies only as many values as both the array and the row allow, but returns the row's
        // column count; an array of 2 against 5 columns fills 2 slots and returns 5.
        for (int i = 0; i < (Math.Min(values.Length, CurrentRow.Columns.Count)); i++)
        {
            values[i] = CurrentRow.Columns[i].Value;
        }

        return CurrentRow.Columns.Count;
    }

    public override bool IsDBNull(int ordinal)
    {
        return CurrentRow.Columns[ordinal].DbNull;
    }

    public override int FieldCount => NameMapping.Count;

    public override object this[int ordinal] => CurrentRow.Columns[ordinal].Value;

    public override object this[string name] => CurrentRow.Columns[GetOrdinal(name)].Value;

    /// <summary>
    /// Reports whether the reader is still open, not whether any row arrived; it becomes false once
    /// Read reaches the end.
    /// </summary>
    public override bool HasRows => !_Closed;

    public override bool IsClosed => _Closed;

    public override int RecordsAffected => -1;

    public override bool NextResult()
    {
        return false;
    }

    public override bool Read()
    {
        bool result;
        try
        {
            // TryTake returns false either when TimeOutMs passes with no row or when adding is
            // complete and the queue is empty.
            if (Stream.TryTake(out CurrentRow, TimeOutMs))
            {
                return true;
            }

            // Cleared so accessors after the end do not return the last row's values.
            CurrentRow = null;
            _Closed = true;
            result = false;
        }
        catch (OperationCanceledException)
        {
            _Closed = true;
            result = false;
        }

        // Because _Error is never cleared and a completed empty queue returns at once, every Read
        // after the end rethrows the same error, keeping its original stack trace.
        if (_Error != null)
        {
            ExceptionDispatchInfo.Throw(_Error);
        }

        return result;
    }

    public override int Depth => 0;

    public override int GetOrdinal(string name)
    {
        // Tries the exact name first and then the lowercased form, since map keys are stored
        // lowercase; "Id" misses and then matches "id".
        if (!NameMapping.TryGetValue(name, out int result))
        {
            if (!NameMapping.TryGetValue(name.ToLower(), out result))
            {
                throw new ArgumentException($"SQL_GRPC  Client(GetOrdinal): '{name}' should be in  range 0..FieldCount");
            }
        }

        return result;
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
        // Non-binary columns report zero bytes.
        if (CurrentRow.Columns[ordinal].DataCase != DataPoint.DataOneofCase.BinaryValue)
        {
            return 0;
        }

        var blob = CurrentRow.Columns[ordinal].BinaryValue;

        if (blob == null)
        {
            throw new Exception("No blob value found");
        }

        if (bufferOffset >= blob.Length)
        {
            return 0;
        }

        if (length == 0)
        {
            // A zero length returns the blob's total size without copying.
            return blob.Length;
        }

        // Clamps the copy to the blob's end: with a 10-byte blob, dataOffset 8 and length 4, 8 + 4
        // exceeds 10, so 2 bytes are copied.
        long bytesToCopy = (dataOffset + length <= blob.Length) ? length : blob.Length - dataOffset;
        // When the whole buffer is requested from offset 0 and the blob fits in it, the blob is
        // copied directly without first converting it to an array.
        if (dataOffset == 0 && bufferOffset == 0 && length == buffer.Length && blob.Length <= length)
        {
            blob.CopyTo(buffer, 0);
            return bytesToCopy;
        }

        Array.Copy(blob.ToByteArray(), dataOffset, buffer, bufferOffset, bytesToCopy);
        return bytesToCopy;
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
        return CurrentRow.Columns[ordinal].StringValue;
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
        return CurrentRow.Columns[ordinal].Value;
    }

    public override IEnumerator GetEnumerator()
    {
        throw new NotImplementedException();
    }


    public override DataTable GetSchemaTable()
    {
        // Returns the table assigned by the command, or null before one was set.
        return SchemaTable;
    }
}
