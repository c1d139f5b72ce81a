using System;
using System.Threading.Channels;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;

/// <summary>
///     Message from server to client
/// </summary>
public sealed class ServerToClient : IMessage<ServerToClient>, IBufferMessage
{
    public const int MessageIdFieldNumber = 1;
    public const int CloseConnectionFieldNumber = 2;
    public const int OpenConnectionFieldNumber = 3;
    public const int ExecuteReaderFieldNumber = 4;
    public const int ExecuteScalarFieldNumber = 5;
    public const int ExecuteNonQueryFieldNumber = 6;
    public const int GetSchemaFieldNumber = 7;
    public const int BeginTransactionFieldNumber = 8;
    public const int CommitTransactionFieldNumber = 9;
    public const int RollbackTransactionFieldNumber = 10;

    private static readonly MessageParser<ServerToClient> _parser = new MessageParser<ServerToClient>(() => new ServerToClient());

    private UnknownFieldSet _unknownFields;
    private long messageId_;
    private object subtype_;
    private SubtypeOneofCase subtypeCase_ = SubtypeOneofCase.None;

    public enum SubtypeOneofCase
    {
        None = 0,
        CloseConnection = 2,
        OpenConnection = 3,
        ExecuteReader = 4,
        ExecuteScalar = 5,
        ExecuteNonQuery = 6,
        GetSchema = 7,
        BeginTransaction = 8,
        CommitTransaction = 9,
        RollbackTransaction = 10,
    }

    public static ServerToClient WithUnboundedResultsChannel()
    {
        var message = new ServerToClient
        {
            Results = Channel.CreateUnbounded<CallResult>(new UnboundedChannelOptions
            {
                /*
                 * this is true since only a single thread handles the subscription for results
                 * read by the grpc client stub and all written to by the database operations.
                 *
                 * See CreateResponder extension method on hci server implementation and
                 * the Execute method for the grpc client implementation.
                 */
                SingleReader = true
            })
        };

        return message;
    }

    public static ServerToClient WithBoundedResultsChannel()
    {
        var message = new ServerToClient
        {
            Results = Channel.CreateBounded<CallResult>(new BoundedChannelOptions(1000)
            {
                FullMode = BoundedChannelFullMode.Wait,
                /*
                 * this is true since only a single thread handles the subscription for results
                 * read by the grpc client stub and all written to by the database operations.
                 *
                 * See CreateResponder extension method on hci server implementation and
                 * the Execute method for the grpc client implementation.
                 */
                SingleReader = true
            })
        };

        return message;
    }

    public Channel<CallResult> Results { get; private set; }

    public string CommandName => SubtypeCase switch
    {
        SubtypeOneofCase.ExecuteScalar => nameof(ExecuteScalar),
        SubtypeOneofCase.ExecuteNonQuery => nameof(ExecuteNonQuery),
        SubtypeOneofCase.ExecuteReader => nameof(ExecuteReader),
        SubtypeOneofCase.OpenConnection => nameof(OpenConnection),
        SubtypeOneofCase.CloseConnection => nameof(CloseConnection),
        SubtypeOneofCase.BeginTransaction => nameof(BeginTransaction),
        SubtypeOneofCase.CommitTransaction => nameof(CommitTransaction),
        SubtypeOneofCase.RollbackTransaction => nameof(RollbackTransaction),
        _ => "Unknown"
    };

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<ServerToClient> Parser => _parser;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[11];

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerToClient()
    {
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerToClient(ServerToClient other) : this()
    {
        messageId_ = other.messageId_;
        switch (other.SubtypeCase)
        {
            case SubtypeOneofCase.CloseConnection:
                CloseConnection = other.CloseConnection.Clone();
                break;
            case SubtypeOneofCase.OpenConnection:
                OpenConnection = other.OpenConnection.Clone();
                break;
            case SubtypeOneofCase.ExecuteReader:
                ExecuteReader = other.ExecuteReader.Clone();
                break;
            case SubtypeOneofCase.ExecuteScalar:
                ExecuteScalar = other.ExecuteScalar.Clone();
                break;
            case SubtypeOneofCase.ExecuteNonQuery:
                ExecuteNonQuery = other.ExecuteNonQuery.Clone();
                break;
            case SubtypeOneofCase.GetSchema:
                GetSchema = other.GetSchema.Clone();
                break;
            case SubtypeOneofCase.BeginTransaction:
                BeginTransaction = other.BeginTransaction.Clone();
                break;
            case SubtypeOneofCase.CommitTransaction:
                CommitTransaction = other.CommitTransaction.Clone();
                break;
            case SubtypeOneofCase.RollbackTransaction:
                RollbackTransaction = other.RollbackTransaction.Clone();
                break;
        }

        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerToClient Clone()
    {
        return new ServerToClient(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long MessageId
    {
        get => messageId_;
        set => messageId_ = value;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CloseConnection CloseConnection
    {
        get => subtypeCase_ == SubtypeOneofCase.CloseConnection ? (CloseConnection)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.CloseConnection;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OpenConnection OpenConnection
    {
        get => subtypeCase_ == SubtypeOneofCase.OpenConnection ? (OpenConnection)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.OpenConnection;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ExecuteReader ExecuteReader
    {
        get => subtypeCase_ == SubtypeOneofCase.ExecuteReader ? (ExecuteReader)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.ExecuteReader;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ExecuteScalar ExecuteScalar
    {
        get => subtypeCase_ == SubtypeOneofCase.ExecuteScalar ? (ExecuteScalar)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.ExecuteScalar;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ExecuteNonQuery ExecuteNonQuery
    {
        get => subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery ? (ExecuteNonQuery)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.ExecuteNonQuery;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetSchema GetSchema
    {
        get => subtypeCase_ == SubtypeOneofCase.GetSchema ? (GetSchema)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.GetSchema;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BeginTransaction BeginTransaction
    {
        get => subtypeCase_ == SubtypeOneofCase.BeginTransaction ? (BeginTransaction)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.BeginTransaction;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Empty CommitTransaction
    {
        get => subtypeCase_ == SubtypeOneofCase.CommitTransaction ? (Empty)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.CommitTransaction;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Empty RollbackTransaction
    {
        get => subtypeCase_ == SubtypeOneofCase.RollbackTransaction ? (Empty)subtype_ : null;
        set
        {
            subtype_ = value;
            subtypeCase_ = value == null ? SubtypeOneofCase.None : SubtypeOneofCase.RollbackTransaction;
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SubtypeOneofCase SubtypeCase => subtypeCase_;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSubtype()
    {
        subtypeCase_ = SubtypeOneofCase.None;
        subtype_ = null;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as ServerToClient);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ServerToClient other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (MessageId != other.MessageId) return false;
        if (!object.Equals(CloseConnection, other.CloseConnection)) return false;
        if (!object.Equals(OpenConnection, other.OpenConnection)) return false;
        if (!object.Equals(ExecuteReader, other.ExecuteReader)) return false;
        if (!object.Equals(ExecuteScalar, other.ExecuteScalar)) return false;
        if (!object.Equals(ExecuteNonQuery, other.ExecuteNonQuery)) return false;
        if (!object.Equals(GetSchema, other.GetSchema)) return false;
        if (!object.Equals(BeginTransaction, other.BeginTransaction)) return false;
        if (!object.Equals(CommitTransaction, other.CommitTransaction)) return false;
        if (!object.Equals(RollbackTransaction, other.RollbackTransaction)) return false;
        if (SubtypeCase != other.SubtypeCase) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (MessageId != 0L) hash ^= MessageId.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.CloseConnection) hash ^= CloseConnection.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.OpenConnection) hash ^= OpenConnection.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.ExecuteReader) hash ^= ExecuteReader.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar) hash ^= ExecuteScalar.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery) hash ^= ExecuteNonQuery.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.GetSchema) hash ^= GetSchema.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.BeginTransaction) hash ^= BeginTransaction.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.CommitTransaction) hash ^= CommitTransaction.GetHashCode();
        if (subtypeCase_ == SubtypeOneofCase.RollbackTransaction) hash ^= RollbackTransaction.GetHashCode();
        hash ^= (int)subtypeCase_;
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (MessageId != 0L)
        {
            output.WriteRawTag(8);
            output.WriteInt64(MessageId);
        }
        if (subtypeCase_ == SubtypeOneofCase.CloseConnection)
        {
            output.WriteRawTag(18);
            output.WriteMessage(CloseConnection);
        }
        if (subtypeCase_ == SubtypeOneofCase.OpenConnection)
        {
            output.WriteRawTag(26);
            output.WriteMessage(OpenConnection);
        }
        if (subtypeCase_ == SubtypeOneofCase.ExecuteReader)
        {
            output.WriteRawTag(34);
            output.WriteMessage(ExecuteReader);
        }
        if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar)
        {
            output.WriteRawTag(42);
            output.WriteMessage(ExecuteScalar);
        }
        if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery)
        {
            output.WriteRawTag(50);
            output.WriteMessage(ExecuteNonQuery);
        }
        if (subtypeCase_ == SubtypeOneofCase.GetSchema)
        {
            output.WriteRawTag(58);
            output.WriteMessage(GetSchema);
        }
        if (subtypeCase_ == SubtypeOneofCase.BeginTransaction)
        {
            output.WriteRawTag(66);
            output.WriteMessage(BeginTransaction);
        }
        if (subtypeCase_ == SubtypeOneofCase.CommitTransaction)
        {
            output.WriteRawTag(74);
            output.WriteMessage(CommitTransaction);
        }
        if (subtypeCase_ == SubtypeOneofCase.RollbackTransaction)
        {
            output.WriteRawTag(82);
            output.WriteMessage(RollbackTransaction);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (MessageId != 0L)
        {
            size += 1 + CodedOutputStream.ComputeInt64Size(MessageId);
        }
        if (subtypeCase_ == SubtypeOneofCase.CloseConnection)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(CloseConnection);
        }
        if (subtypeCase_ == SubtypeOneofCase.OpenConnection)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(OpenConnection);
        }
        if (subtypeCase_ == SubtypeOneofCase.ExecuteReader)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(ExecuteReader);
        }
        if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(ExecuteScalar);
        }
        if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(ExecuteNonQuery);
        }
        if (subtypeCase_ == SubtypeOneofCase.GetSchema)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(GetSchema);
        }
        if (subtypeCase_ == SubtypeOneofCase.BeginTransaction)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(BeginTransaction);
        }
        if (subtypeCase_ == SubtypeOneofCase.CommitTransaction)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(CommitTransaction);
        }
        if (subtypeCase_ == SubtypeOneofCase.RollbackTransaction)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(RollbackTransaction);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ServerToClient other)
    {
        if (other == null)
        {
            return;
        }
        if (other.MessageId != 0L)
        {
            MessageId = other.MessageId;
        }
        switch (other.SubtypeCase)
        {
            case SubtypeOneofCase.CloseConnection:
                if (CloseConnection == null)
                {
                    CloseConnection = new CloseConnection();
                }
                CloseConnection.MergeFrom(other.CloseConnection);
                break;
            case SubtypeOneofCase.OpenConnection:
                if (OpenConnection == null)
                {
                    OpenConnection = new OpenConnection();
                }
                OpenConnection.MergeFrom(other.OpenConnection);
                break;
            case SubtypeOneofCase.ExecuteReader:
                if (ExecuteReader == null)
                {
                    ExecuteReader = new ExecuteReader();
                }
                ExecuteReader.MergeFrom(other.ExecuteReader);
                break;
            case SubtypeOneofCase.ExecuteScalar:
                if (ExecuteScalar == null)
                {
                    ExecuteScalar = new ExecuteScalar();
                }
                ExecuteScalar.MergeFrom(other.ExecuteScalar);
                break;
            case SubtypeOneofCase.ExecuteNonQuery:
                if (ExecuteNonQuery == null)
                {
                    ExecuteNonQuery = new ExecuteNonQuery();
                }
                ExecuteNonQuery.MergeFrom(other.ExecuteNonQuery);
                break;
            case SubtypeOneofCase.GetSchema:
                if (GetSchema == null)
                {
                    GetSchema = new GetSchema();
                }
                GetSchema.MergeFrom(other.GetSchema);
                break;
            case SubtypeOneofCase.BeginTransaction:
                if (BeginTransaction == null)
                {
                    BeginTransaction = new BeginTransaction();
                }
                BeginTransaction.MergeFrom(other.BeginTransaction);
                break;
            case SubtypeOneofCase.CommitTransaction:
                if (CommitTransaction == null)
                {
                    CommitTransaction = new Empty();
                }
                CommitTransaction.MergeFrom(other.CommitTransaction);
                break;
            case SubtypeOneofCase.RollbackTransaction:
                if (RollbackTransaction == null)
                {
                    RollbackTransaction = new Empty();
                }
                RollbackTransaction.MergeFrom(other.RollbackTransaction);
                break;
        }

        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8:
                    MessageId = input.ReadInt64();
                    break;
                case 18:
                {
                    var subBuilder = new CloseConnection();
                    if (subtypeCase_ == SubtypeOneofCase.CloseConnection)
                    {
                        subBuilder.MergeFrom(CloseConnection);
                    }
                    input.ReadMessage(subBuilder);
                    CloseConnection = subBuilder;
                    break;
                }
                case 26:
                {
                    var subBuilder = new OpenConnection();
                    if (subtypeCase_ == SubtypeOneofCase.OpenConnection)
                    {
                        subBuilder.MergeFrom(OpenConnection);
                    }
                    input.ReadMessage(subBuilder);
                    OpenConnection = subBuilder;
                    break;
                }
                case 34:
                {
                    var subBuilder = new ExecuteReader();
                    if (subtypeCase_ == SubtypeOneofCase.ExecuteReader)
                    {
                        subBuilder.MergeFrom(ExecuteReader);
                    }
                    input.ReadMessage(subBuilder);
                    ExecuteReader = subBuilder;
                    break;
                }
                case 42:
                {
                    var subBuilder = new ExecuteScalar();
                    if (subtypeCase_ == SubtypeOneofCase.ExecuteScalar)
                    {
                        subBuilder.MergeFrom(ExecuteScalar);
                    }
                    input.ReadMessage(subBuilder);
                    ExecuteScalar = subBuilder;
                    break;
                }
                case 50:
                {
                    var subBuilder = new ExecuteNonQuery();
                    if (subtypeCase_ == SubtypeOneofCase.ExecuteNonQuery)
                    {
                        subBuilder.MergeFrom(ExecuteNonQuery);
                    }
                    input.ReadMessage(subBuilder);
                    ExecuteNonQuery = subBuilder;
                    break;
                }
                case 58:
                {
                    var subBuilder = new GetSchema();
                    if (subtypeCase_ == SubtypeOneofCase.GetSchema)
                    {
                        subBuilder.MergeFrom(GetSchema);
                    }
                    input.ReadMessage(subBuilder);
                    GetSchema = subBuilder;
                    break;
                }
                case 66:
                {
                    var subBuilder = new BeginTransaction();
                    if (subtypeCase_ == SubtypeOneofCase.BeginTransaction)
                    {
                        subBuilder.MergeFrom(BeginTransaction);
                    }
                    input.ReadMessage(subBuilder);
                    BeginTransaction = subBuilder;
                    break;
                }
                case 74:
                {
                    var subBuilder = new Empty();
                    if (subtypeCase_ == SubtypeOneofCase.CommitTransaction)
                    {
                        subBuilder.MergeFrom(CommitTransaction);
                    }
                    input.ReadMessage(subBuilder);
                    CommitTransaction = subBuilder;
                    break;
                }
                case 82:
                {
                    var subBuilder = new Empty();
                    if (subtypeCase_ == SubtypeOneofCase.RollbackTransaction)
                    {
                        subBuilder.MergeFrom(RollbackTransaction);
                    }
                    input.ReadMessage(subBuilder);
                    RollbackTransaction = subBuilder;
                    break;
                }
            }
        }
    }
}
