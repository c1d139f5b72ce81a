/*
 * Gives derived table readers their table name and a replaceable SQL factory, plus helpers that
 * read a binary column whole or in chunks and can turn it into Base64 text.
 */
using System.Data;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;

using System.Data.Common;

public abstract class TableReaderBase
{
    #region Constructors

    internal TableReaderBase(string tableName, ISqlFactory sqlFactory)
    {
        TableName = tableName;
        SqlFactory = sqlFactory;
    }

    #endregion Constructors

    #region Properties

    protected string TableName { get; private set; }

    public ISqlFactory SqlFactory { get; set; }

    #endregion Properties

    #region Methods

    public byte[] ReadBinaryDataRaw(IDataReader reader, int ordinal)
    {
        byte[] varbinary = null;
        long length = 0L;
        try
        {
            // For the SQLite factory the column value is cast straight to a byte array; any
            // exception here is swallowed, leaving varbinary null so the chunked path below runs
            // instead.
            if (SqlFactory is SqlSqliteFactory)
            {
                varbinary = (byte[])reader.GetValue(ordinal);
                length = varbinary.Length;
            }
        }
        catch
        {
        } // no image

        if (varbinary == null)
        {
            // A null buffer asks GetBytes for the field length only; chunkSize is capped at
            // int.MaxValue, so fields up to that size are read in one pass, and a final chunk is
            // trimmed to the bytes remaining.
            length = reader.GetBytes(ordinal, 0L, null, 0, 0);
            varbinary = new byte[length];
            int chunkSize = (int)Math.Min(length, int.MaxValue);
            long bytesRead = 0L;
            int offset = 0;
            while (bytesRead < length)
            {
                if (offset + chunkSize > length)
                {
                    chunkSize = (int)length - offset;
                }

                int chunkRead = (int)reader.GetBytes(ordinal, offset, varbinary, offset, chunkSize);
                bytesRead += chunkRead;
                offset += chunkRead;
            }
        }

        return varbinary;
    }

    public string ReadBinaryData(IDataReader reader, int ordinal)
    {
        return Convert.ToBase64String(ReadBinaryDataRaw(reader, ordinal));
    }

    #endregion Methods
}
