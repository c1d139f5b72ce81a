/*
 * Adapts an ADO.NET parameter onto a RemoteDbParameter message, which it exposes so a command can
 * carry it. Name, value and data type are read and written straight through to that message.
 * Direction, nullability, size and the source-column settings live only in private fields of this
 * class. DbType is translated both ways between the framework enum and the smaller GrpcDataType
 * set, so several DbType values share one remote type.
 */
using System;
using System.Data;
using System.Data.Common;

using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    public class GrpcDbParameter : DbParameter
    {
        /// <summary>
        /// Created once per parameter and never replaced, so any collection holding this reference
        /// sees later changes to name, value and type.
        /// </summary>
        public RemoteDbParameter RemoteDbParameter { get; } = new RemoteDbParameter();

        /// <summary>
        /// Goes through the setter below, so the remote type becomes String, which is also what the
        /// getter reports for any unlisted remote type.
        /// </summary>
        public override void ResetDbType()
        {
            DbType = DbType.String;
        }

        public override DbType DbType
        {
            get
            {
                // Reading does not restore the original width: Integer always reads back as Int32,
                // so setting Int64 and then reading DbType gives Int32. The default label shares
                // the String branch, so any remote type not listed reads as DbType.String.
                switch (RemoteDbParameter.DataType)
                {
                    case GrpcDataType.Binary:
                        return DbType.Binary;

                    case GrpcDataType.DateTime:
                        return DbType.DateTime;

                    case GrpcDataType.Double:
                        return DbType.Double;

                    case GrpcDataType.Guid:
                        return DbType.Guid;

                    case GrpcDataType.Integer:
                        return DbType.Int32;

                    default:
                    case GrpcDataType.String:
                        return DbType.String;
                }
            }
            set
            {
                // Int16, Int32 and Int64 all collapse to Integer, and every other unlisted DbType,
                // for example Decimal, Boolean or AnsiString, is stored as String.
                switch (value)
                {
                    case DbType.Binary:
                        RemoteDbParameter.DataType = GrpcDataType.Binary;
                        break;

                    case DbType.DateTime:
                        RemoteDbParameter.DataType = GrpcDataType.DateTime;
                        break;

                    case DbType.Double:
                        RemoteDbParameter.DataType = GrpcDataType.Double;
                        break;

                    case DbType.Guid:
                        RemoteDbParameter.DataType = GrpcDataType.Guid;
                        break;

                    case DbType.Int16:
                    case DbType.Int32:
                    case DbType.Int64:
                        RemoteDbParameter.DataType = GrpcDataType.Integer;
                        break;

                    default:
                        RemoteDbParameter.DataType = GrpcDataType.String;
                        break;
                }
            }
        }

        /// <summary>
        /// Direction and the other settings backed by private fields are kept only in this object,
        /// and nothing in this class copies them into RemoteDbParameter.
        /// </summary>
        private ParameterDirection _direction;
        public override ParameterDirection Direction
        {
            get => _direction;
            set => _direction = value;
        }

        private bool _isNullable;
        public override bool IsNullable
        {
            get => _isNullable;
            set => _isNullable = value;
        }

        /// <summary>
        /// Name and value have no local backing field, so they always return whatever the
        /// RemoteDbParameter currently holds.
        /// </summary>
        public override string ParameterName
        {
            get { return RemoteDbParameter.Name; }
            set { RemoteDbParameter.Name = value; }
        }

        private string _sourceColumn;
        public override string SourceColumn
        {
            get => _sourceColumn;
            set => _sourceColumn = value;
        }

        public override object Value
        {
            get { return RemoteDbParameter.Value; }
            set { RemoteDbParameter.Value = value; }
        }

        private bool _sourceColumnNullMapping;
        public override bool SourceColumnNullMapping
        {
            get => _sourceColumnNullMapping;
            set => _sourceColumnNullMapping = value;
        }

        private int _size;
        public override int Size
        {
            get => _size;
            set => _size = value;
        }

        private DataRowVersion _sourceVersion;
        public override DataRowVersion SourceVersion
        {
            get => _sourceVersion;
            set => _sourceVersion = value;
        }
    }
}
