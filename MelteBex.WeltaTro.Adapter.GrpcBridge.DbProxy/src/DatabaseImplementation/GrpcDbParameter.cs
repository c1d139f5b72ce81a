/*
 * Wraps a RemoteDbParameter so an ADO.NET caller can fill in a parameter that travels with a
 * RemoteDbCommand. The name, value and data type are read and written straight through the wrapped
 * RemoteDbParameter, and two switches translate DbType to and from GrpcDataType. Direction,
 * nullability, size and the source-column settings are held only in this object's own fields.
 * GrpcDbParameterCollection pairs each of these objects with its RemoteDbParameter inside a
 * command.
 */
using System;
using System.Data;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using GrpcDataType = MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.GrpcDataType;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    public class GrpcDbParameter : System.Data.Common.DbParameter
    {
        /// <summary>
        /// Created with the parameter and never replaced, so the RemoteDbParameter property returns
        /// the same instance for the whole life of this object.
        /// </summary>
        private readonly RemoteDbParameter _RemoteDbParameter = new RemoteDbParameter();

        public RemoteDbParameter RemoteDbParameter => _RemoteDbParameter;


        /// <summary>
        /// Resetting lands on String, which the setter stores as GrpcDataType.Stri, the same value
        /// the setter's default case uses.
        /// </summary>
        public override void ResetDbType()
        {
            DbType = DbType.String;
        }

        /// <summary>
        /// There is no separate DbType field: the value lives only as RemoteDbParameter.DataType,
        /// so the round trip is lossy. Setting DbType.Int64 stores GrpcDataType.Int and reads back
        /// as DbType.Int32, and setting DbType.Decimal stores Stri and reads back as String.
        /// </summary>
        public override DbType DbType
        {
            get
            {
                switch (RemoteDbParameter.DataType)
                {
                    case GrpcDataType.Binary:
                        return DbType.Binary;
                    case GrpcDataType.Date:
                        return DbType.DateTime;
                    case GrpcDataType.Doub:
                        return DbType.Double;
                    case GrpcDataType.Guid:
                        return DbType.Guid;
                    case GrpcDataType.Int:
                        return DbType.Int32;
                    // Stri and any GrpcDataType not listed above surface as String.
                    default:
                        return DbType.String;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Binary:
                        _RemoteDbParameter.DataType = GrpcDataType.Binary;
                        break;
                    case DbType.DateTime:
                        _RemoteDbParameter.DataType = GrpcDataType.Date;
                        break;
                    case DbType.Double:
                        _RemoteDbParameter.DataType = GrpcDataType.Doub;
                        break;
                    case DbType.Guid:
                        _RemoteDbParameter.DataType = GrpcDataType.Guid;
                        break;
                    // All three integer widths collapse to the one GrpcDataType.Int, for which the
                    // getter reports only Int32.
                    case DbType.Int16:
                    case DbType.Int32:
                    case DbType.Int64:
                        _RemoteDbParameter.DataType = GrpcDataType.Int;
                        break;
                    // Every other DbType, such as Boolean or Decimal, is stored as Stri.
                    default:
                        _RemoteDbParameter.DataType = GrpcDataType.Stri;
                        break;
                }
            }
        }

        /// <summary>
        /// Direction, IsNullable, SourceColumn, SourceColumnNullMapping, Size and SourceVersion are
        /// kept in plain fields, and nothing in this class writes them into RemoteDbParameter.
        /// </summary>
        private ParameterDirection _Direction;
        public override ParameterDirection Direction
        {
            get => _Direction;
            set => _Direction = value;
        }

        private bool _IsNullable;
        public override bool IsNullable
        {
            get => _IsNullable;
            set => _IsNullable = value;
        }

        /// <summary>
        /// Name and Value pass straight through to RemoteDbParameter, so they are the values the
        /// remote command holds for this parameter.
        /// </summary>
        public override string ParameterName
        {
            get => RemoteDbParameter.Name;
            set => RemoteDbParameter.Name = value;
        }

        private string _SourceColumn;
        public override string SourceColumn
        {
            get => _SourceColumn;
            set => _SourceColumn = value;
        }

        public override object Value
        {
            get => RemoteDbParameter.Value;
            set => RemoteDbParameter.Value = value;
        }

        private bool _SourceColumnNullMapping;
        public override bool SourceColumnNullMapping
        {
            get => _SourceColumnNullMapping;
            set => _SourceColumnNullMapping = value;
        }

        private int _Size;
        public override int Size
        {
            get => _Size;
            set => _Size = value;
        }

        private DataRowVersion _SourceVersion;
        public override DataRowVersion SourceVersion
        {
            get => _SourceVersion;
            set => _SourceVersion = value;
        }
    }
}
