// Message classes of GrpcBridge in protoc's C# form, written by hand because the generated file is not
// in the code here. Field numbers and types are taken from how the DbProxy (030) uses each message.
#pragma warning disable 1591, 0612, 3021, 8981
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services {

  public sealed partial class Empty : pb::IMessage<Empty>, pb::IBufferMessage {
    /// <summary>
    /// Holds the protobuf messages exchanged over the bridge and codes each one to and from the
    /// protobuf wire format. Writing goes from WriteTo through the library's WriteRawMessage to
    /// InternalWriteTo, which emits only fields that differ from their default. Reading goes from
    /// Parser or MergeFrom(CodedInputStream) through ReadRawMessage to InternalMergeFrom, which
    /// dispatches on each tag and keeps unrecognized fields in _unknownFields. Messages nest:
    /// ExecuteNonQuery, ExecuteReader and ExecuteScalar each carry one RemoteDbCommand, which
    /// carries a list of RemoteDbParameter. CallResult carries a DataPoint and a list of DataRow,
    /// each a list of DataPoint. The static Parser of each type is what the service marshallers use
    /// to decode incoming bytes.
    /// </summary>
    private static readonly pb::MessageParser<Empty> _parser = new pb::MessageParser<Empty>(() => new Empty());
    /// <summary>
    /// Fields read from the wire whose tags this class does not handle are collected here and
    /// written back out, so a message passing through keeps data it does not understand; it stays
    /// null until such a field arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<Empty> Parser => _parser;
    /// <summary>
    /// The descriptor is found by position in the bridge's file descriptor, so this index has to
    /// match where the message is declared there; a wrong index would give ToString's JSON
    /// formatting and any reflection the wrong field layout.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[0];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public Empty() { }
    /// <summary>
    /// Copy constructor behind Clone; with no declared fields, only the unknown-field set is
    /// copied.
    /// </summary>
    public Empty(Empty other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public Empty Clone() => new Empty(this);
    public override bool Equals(object other) => Equals(other as Empty);
    /// <summary>
    /// Two Empty messages are equal when they carry the same unknown fields, or when neither
    /// carries any and both sets are null.
    /// </summary>
    public bool Equals(Empty other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      return Equals(_unknownFields, other._unknownFields);
    }
    /// <summary>
    /// Starting at 1 and XORing in only what is present keeps the hash equal for any two messages
    /// that Equals treats as equal.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    /// <summary>
    /// The library routes this through the IBufferMessage implementation below, so InternalWriteTo
    /// holds the actual encoding.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      _unknownFields?.WriteTo(ref output);
    }
    /// <summary>
    /// The result must equal the number of bytes InternalWriteTo produces, because an enclosing
    /// message writes it as the length prefix; with no unknown fields it is 0.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    /// <summary>
    /// Merging null does nothing; otherwise the other message's unknown fields are merged into this
    /// one's set.
    /// </summary>
    public void MergeFrom(Empty other) {
      if (other == null) return;
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the current message's bytes, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group; reading stops there and returns so the enclosing
        // reader can match the closing tag itself.
        if ((tag & 7) == 4) return;
        switch (tag) {
          // Every tag lands in the unknown-field set, since Empty defines no fields.
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
        }
      }
    }
  }

  public sealed partial class InitiateMessage : pb::IMessage<InitiateMessage>, pb::IBufferMessage {
    private static readonly pb::MessageParser<InitiateMessage> _parser = new pb::MessageParser<InitiateMessage>(() => new InitiateMessage());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<InitiateMessage> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[1];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public InitiateMessage() { }
    public const int ConnectionIdFieldNumber = 1;
    private string connectionId_ = "";
    /// <summary>
    /// Null is refused with an ArgumentNullException; the empty string is the default and is
    /// treated by the writer as unset.
    /// </summary>
    public string ConnectionId { get => connectionId_; set => connectionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
    public InitiateMessage(InitiateMessage other) : this() {
      connectionId_ = other.connectionId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public InitiateMessage Clone() => new InitiateMessage(this);
    public override bool Equals(object other) => Equals(other as InitiateMessage);
    public bool Equals(InitiateMessage other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      // C# strings compare by value with !=, so two separately parsed messages with the same
      // ConnectionId are equal.
      if (ConnectionId != other.ConnectionId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (ConnectionId.Length != 0) hash ^= ConnectionId.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10. An empty
      // ConnectionId writes nothing, so a receiver cannot tell an empty id from an absent one.
      if (ConnectionId.Length != 0) { output.WriteRawTag(10); output.WriteString(ConnectionId); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      // One tag byte plus the string's length prefix and UTF-8 bytes; for "abc" that is 1 + 1 + 3
      // = 5 bytes.
      if (ConnectionId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionId);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(InitiateMessage other) {
      if (other == null) return;
      // An empty ConnectionId in the source leaves this one unchanged, so merging can set the
      // field but never clear it.
      if (other.ConnectionId.Length != 0) ConnectionId = other.ConnectionId;
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // If field 1 appears more than once in the input, the last value wins; the position of
          // default in the switch does not affect which case matches.
          case 10: ConnectionId = input.ReadString(); break;
        }
      }
    }
  }

  public sealed partial class CloseConnection : pb::IMessage<CloseConnection>, pb::IBufferMessage {
    private static readonly pb::MessageParser<CloseConnection> _parser = new pb::MessageParser<CloseConnection>(() => new CloseConnection());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CloseConnection> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[2];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public CloseConnection() { }
    public const int ShutdownFieldNumber = 1;
    private bool shutdown_;
    /// <summary>
    /// Plain bool with no null check; false is the default and is never written.
    /// </summary>
    public bool Shutdown { get => shutdown_; set => shutdown_ = value; }
    public CloseConnection(CloseConnection other) : this() {
      shutdown_ = other.shutdown_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public CloseConnection Clone() => new CloseConnection(this);
    public override bool Equals(object other) => Equals(other as CloseConnection);
    public bool Equals(CloseConnection other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (Shutdown != other.Shutdown) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      // Only true contributes to the hash, matching Equals, which treats an unset field and false
      // as the same value.
      if (Shutdown != false) hash ^= Shutdown.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0 = 8. With Shutdown true the whole
      // message is the two bytes 0x08 0x01.
      if (Shutdown != false) { output.WriteRawTag(8); output.WriteBool(Shutdown); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      // One tag byte plus one byte for the encoded true; false adds nothing, matching the writer.
      if (Shutdown != false) size += 1 + 1;
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(CloseConnection other) {
      if (other == null) return;
      // A false Shutdown in the source cannot reset a true one here.
      if (other.Shutdown != false) Shutdown = other.Shutdown;
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // ReadBool treats any nonzero varint as true.
          case 8: Shutdown = input.ReadBool(); break;
        }
      }
    }
  }

  public sealed partial class ExecuteNonQuery : pb::IMessage<ExecuteNonQuery>, pb::IBufferMessage {
    private static readonly pb::MessageParser<ExecuteNonQuery> _parser = new pb::MessageParser<ExecuteNonQuery>(() => new ExecuteNonQuery());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ExecuteNonQuery> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[3];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public ExecuteNonQuery() { }
    public const int DbCommandFieldNumber = 1;
    private RemoteDbCommand dbCommand_;
    /// <summary>
    /// The nested command may be null, meaning the field is absent; the setter stores the given
    /// instance without copying it, so later changes to that RemoteDbCommand show through this
    /// message.
    /// </summary>
    public RemoteDbCommand DbCommand { get => dbCommand_; set => dbCommand_ = value; }
    public ExecuteNonQuery(ExecuteNonQuery other) : this() {
      // Clone copies the nested command as well, so the copy and the source can be changed
      // independently.
      dbCommand_ = other.dbCommand_ != null ? other.dbCommand_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public ExecuteNonQuery Clone() => new ExecuteNonQuery(this);
    public override bool Equals(object other) => Equals(other as ExecuteNonQuery);
    public bool Equals(ExecuteNonQuery other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      // object.Equals handles the null cases and otherwise calls RemoteDbCommand.Equals, which
      // compares the commands field by field.
      if (!object.Equals(DbCommand, other.DbCommand)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (dbCommand_ != null) hash ^= DbCommand.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1, length-delimited; WriteMessage writes the command's CalculateSize
      // result as a length prefix before its bytes. A non-null but empty command is still written
      // as 0x0A 0x00, so it arrives as a non-null DbCommand.
      if (dbCommand_ != null) { output.WriteRawTag(10); output.WriteMessage(DbCommand); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      // For a command of 20 bytes this adds 1 tag byte, 1 length byte and 20, giving 22.
      if (dbCommand_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(DbCommand);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(ExecuteNonQuery other) {
      if (other == null) return;
      // Nested messages merge recursively instead of being replaced: a missing local command is
      // created first, then the source's fields are merged into it.
      if (other.dbCommand_ != null) { if (dbCommand_ == null) DbCommand = new RemoteDbCommand(); DbCommand.MergeFrom(other.DbCommand); }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // If the command field appears more than once in the input, the later occurrence is
          // merged into the existing command rather than replacing it, as protobuf requires for
          // message fields.
          case 10: if (dbCommand_ == null) DbCommand = new RemoteDbCommand(); input.ReadMessage(DbCommand); break;
        }
      }
    }
  }

  public sealed partial class ExecuteReader : pb::IMessage<ExecuteReader>, pb::IBufferMessage {
    private static readonly pb::MessageParser<ExecuteReader> _parser = new pb::MessageParser<ExecuteReader>(() => new ExecuteReader());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ExecuteReader> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[4];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public ExecuteReader() { }
    public const int DbCommandFieldNumber = 1;
    private RemoteDbCommand dbCommand_;
    /// <summary>
    /// Same field layout as ExecuteNonQuery, so an ExecuteReader and an ExecuteNonQuery holding the
    /// same command encode to identical bytes; only the message type in use distinguishes them.
    /// </summary>
    public RemoteDbCommand DbCommand { get => dbCommand_; set => dbCommand_ = value; }
    public ExecuteReader(ExecuteReader other) : this() {
      dbCommand_ = other.dbCommand_ != null ? other.dbCommand_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public ExecuteReader Clone() => new ExecuteReader(this);
    public override bool Equals(object other) => Equals(other as ExecuteReader);
    public bool Equals(ExecuteReader other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (!object.Equals(DbCommand, other.DbCommand)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (dbCommand_ != null) hash ^= DbCommand.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (dbCommand_ != null) { output.WriteRawTag(10); output.WriteMessage(DbCommand); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      if (dbCommand_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(DbCommand);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(ExecuteReader other) {
      if (other == null) return;
      if (other.dbCommand_ != null) { if (dbCommand_ == null) DbCommand = new RemoteDbCommand(); DbCommand.MergeFrom(other.DbCommand); }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // Reading reuses an existing DbCommand, so parsing into a message that already holds a
          // command merges into it instead of starting fresh.
          case 10: if (dbCommand_ == null) DbCommand = new RemoteDbCommand(); input.ReadMessage(DbCommand); break;
        }
      }
    }
  }

  public sealed partial class ExecuteScalar : pb::IMessage<ExecuteScalar>, pb::IBufferMessage {
    private static readonly pb::MessageParser<ExecuteScalar> _parser = new pb::MessageParser<ExecuteScalar>(() => new ExecuteScalar());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<ExecuteScalar> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[5];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public ExecuteScalar() { }
    public const int DbCommandFieldNumber = 1;
    private RemoteDbCommand dbCommand_;
    /// <summary>
    /// Same layout as ExecuteNonQuery and ExecuteReader, so all three encode identical bytes for
    /// the same command.
    /// </summary>
    public RemoteDbCommand DbCommand { get => dbCommand_; set => dbCommand_ = value; }
    public ExecuteScalar(ExecuteScalar other) : this() {
      dbCommand_ = other.dbCommand_ != null ? other.dbCommand_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public ExecuteScalar Clone() => new ExecuteScalar(this);
    public override bool Equals(object other) => Equals(other as ExecuteScalar);
    public bool Equals(ExecuteScalar other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (!object.Equals(DbCommand, other.DbCommand)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      // An absent command adds nothing to the hash; a present one adds its own hash, which covers
      // text, timeout, type and parameters.
      if (dbCommand_ != null) hash ^= DbCommand.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (dbCommand_ != null) { output.WriteRawTag(10); output.WriteMessage(DbCommand); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      if (dbCommand_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(DbCommand);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(ExecuteScalar other) {
      if (other == null) return;
      if (other.dbCommand_ != null) { if (dbCommand_ == null) DbCommand = new RemoteDbCommand(); DbCommand.MergeFrom(other.DbCommand); }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // As in the other two command messages, a repeated field 1 is merged into the command
          // already read.
          case 10: if (dbCommand_ == null) DbCommand = new RemoteDbCommand(); input.ReadMessage(DbCommand); break;
        }
      }
    }
  }

  public sealed partial class BeginTransaction : pb::IMessage<BeginTransaction>, pb::IBufferMessage {
    private static readonly pb::MessageParser<BeginTransaction> _parser = new pb::MessageParser<BeginTransaction>(() => new BeginTransaction());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<BeginTransaction> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[6];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public BeginTransaction() { }
    public const int IsolationFieldNumber = 1;
    private IsolationType isolation_;
    /// <summary>
    /// The enum setter accepts any value, including numbers that name no IsolationType member; such
    /// values are written and read back as plain integers.
    /// </summary>
    public IsolationType Isolation { get => isolation_; set => isolation_ = value; }
    public BeginTransaction(BeginTransaction other) : this() {
      isolation_ = other.isolation_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public BeginTransaction Clone() => new BeginTransaction(this);
    public override bool Equals(object other) => Equals(other as BeginTransaction);
    public bool Equals(BeginTransaction other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (Isolation != other.Isolation) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      // Isolation != 0 tests the numeric value, so the member numbered 0 is treated as unset and
      // left out of the hash, like a missing field.
      if (Isolation != 0) hash ^= Isolation.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1, varint. The member numbered 0 is never written, so a receiver reads it
      // as the default; a negative enum value would take 10 bytes as a varint.
      if (Isolation != 0) { output.WriteRawTag(8); output.WriteEnum((int) Isolation); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      if (Isolation != 0) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Isolation);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(BeginTransaction other) {
      if (other == null) return;
      // Merging a source whose Isolation is the 0 member leaves this message's Isolation as it
      // was.
      if (other.Isolation != 0) Isolation = other.Isolation;
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // ReadEnum returns the raw int, and the cast keeps it even when IsolationType has no
          // member with that number.
          case 8: Isolation = (IsolationType) input.ReadEnum(); break;
        }
      }
    }
  }

  public sealed partial class OpenConnection : pb::IMessage<OpenConnection>, pb::IBufferMessage {
    private static readonly pb::MessageParser<OpenConnection> _parser = new pb::MessageParser<OpenConnection>(() => new OpenConnection());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<OpenConnection> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[7];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public OpenConnection() { }
    public const int ConnectionStringFieldNumber = 1;
    private string connectionString_ = "";
    /// <summary>
    /// The string is carried as it is; nothing here parses or checks it beyond refusing null.
    /// </summary>
    public string ConnectionString { get => connectionString_; set => connectionString_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
    public OpenConnection(OpenConnection other) : this() {
      connectionString_ = other.connectionString_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public OpenConnection Clone() => new OpenConnection(this);
    public override bool Equals(object other) => Equals(other as OpenConnection);
    public bool Equals(OpenConnection other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (ConnectionString != other.ConnectionString) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (ConnectionString.Length != 0) hash ^= ConnectionString.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1, length-delimited, as in InitiateMessage; an empty connection string is
      // not sent.
      if (ConnectionString.Length != 0) { output.WriteRawTag(10); output.WriteString(ConnectionString); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      if (ConnectionString.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionString);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(OpenConnection other) {
      if (other == null) return;
      // An empty source string keeps the current connection string, so merging cannot blank it.
      if (other.ConnectionString.Length != 0) ConnectionString = other.ConnectionString;
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // The string is read as UTF-8, and a repeated field 1 replaces the earlier value.
          case 10: ConnectionString = input.ReadString(); break;
        }
      }
    }
  }

  public sealed partial class GetSchema : pb::IMessage<GetSchema>, pb::IBufferMessage {
    private static readonly pb::MessageParser<GetSchema> _parser = new pb::MessageParser<GetSchema>(() => new GetSchema());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<GetSchema> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[8];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public GetSchema() { }
    public const int CollectionNameFieldNumber = 1;
    private string collectionName_ = "";
    public string CollectionName { get => collectionName_; set => collectionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
    public const int RestrictionValuesFieldNumber = 2;
    /// <summary>
    /// Codec for the list elements: each string goes under tag 18, which is field 2
    /// length-delimited, (2 &lt;&lt; 3) | 2 = 18.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_restrictionValues_codec = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> restrictionValues_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// Read-only property: the list is changed in place through Add, Clear and similar calls and is
    /// never replaced or null; adding a null string throws.
    /// </summary>
    public pbc::RepeatedField<string> RestrictionValues => restrictionValues_;
    public GetSchema(GetSchema other) : this() {
      collectionName_ = other.collectionName_;
      // The list is cloned, not shared, so editing the copy's restrictions leaves the source
      // unchanged.
      restrictionValues_ = other.restrictionValues_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public GetSchema Clone() => new GetSchema(this);
    public override bool Equals(object other) => Equals(other as GetSchema);
    public bool Equals(GetSchema other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (CollectionName != other.CollectionName) return false;
      // RepeatedField equality compares element by element in order, so ["a","b"] and ["b","a"]
      // differ.
      if (!restrictionValues_.Equals(other.restrictionValues_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (CollectionName.Length != 0) hash ^= CollectionName.GetHashCode();
      // The list's hash is folded in even when the list is empty; this stays consistent because
      // two empty lists hash alike.
      hash ^= restrictionValues_.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (CollectionName.Length != 0) { output.WriteRawTag(10); output.WriteString(CollectionName); }
      // Strings are not packed: each element is written as its own tag 18 plus length and bytes,
      // empty strings included, and list order is kept on the wire.
      restrictionValues_.WriteTo(ref output, _repeated_restrictionValues_codec);
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      if (CollectionName.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(CollectionName);
      // For ["a",""] the list adds (1 + 1 + 1) + (1 + 1 + 0) = 5 bytes.
      size += restrictionValues_.CalculateSize(_repeated_restrictionValues_codec);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(GetSchema other) {
      if (other == null) return;
      if (other.CollectionName.Length != 0) CollectionName = other.CollectionName;
      // Lists merge by appending, so merging ["x"] into ["a"] gives ["a","x"].
      restrictionValues_.Add(other.restrictionValues_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // Fields may arrive in any order; each case handles only its own tag.
          case 10: CollectionName = input.ReadString(); break;
          // Each tag 18 entry is appended, so repeated occurrences accumulate in wire order
          // instead of overwriting.
          case 18: restrictionValues_.AddEntriesFrom(ref input, _repeated_restrictionValues_codec); break;
        }
      }
    }
  }

  public sealed partial class RemoteDbCommand : pb::IMessage<RemoteDbCommand>, pb::IBufferMessage {
    private static readonly pb::MessageParser<RemoteDbCommand> _parser = new pb::MessageParser<RemoteDbCommand>(() => new RemoteDbCommand());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<RemoteDbCommand> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[9];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public RemoteDbCommand() { }
    public const int CommandTextFieldNumber = 1;
    private string commandText_ = "";
    /// <summary>
    /// CommandText is never null; the empty string is its unset value and is not written.
    /// </summary>
    public string CommandText { get => commandText_; set => commandText_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
    public const int CommandTimeoutFieldNumber = 2;
    private int commandTimeout_;
    /// <summary>
    /// Signed int32 with 0 as its unset value; a timeout of 0 cannot be told apart from no timeout
    /// sent.
    /// </summary>
    public int CommandTimeout { get => commandTimeout_; set => commandTimeout_ = value; }
    public const int CommandTypeFieldNumber = 3;
    private CommandType commandType_;
    /// <summary>
    /// Sent as field 3; the member with value 0 is not sent and comes back as the default.
    /// </summary>
    public CommandType CommandType { get => commandType_; set => commandType_ = value; }
    public const int ParametersFieldNumber = 4;
    /// <summary>
    /// Each parameter is written under tag 34, which is field 4 length-delimited, (4 &lt;&lt; 3) |
    /// 2 = 34, followed by its own length and bytes.
    /// </summary>
    private static readonly pb::FieldCodec<RemoteDbParameter> _repeated_parameters_codec = pb::FieldCodec.ForMessage(34, RemoteDbParameter.Parser);
    private readonly pbc::RepeatedField<RemoteDbParameter> parameters_ = new pbc::RepeatedField<RemoteDbParameter>();
    public pbc::RepeatedField<RemoteDbParameter> Parameters => parameters_;
    public RemoteDbCommand(RemoteDbCommand other) : this() {
      commandText_ = other.commandText_;
      commandTimeout_ = other.commandTimeout_;
      commandType_ = other.commandType_;
      // Cloning a list of messages also clones each RemoteDbParameter, so the copy shares no
      // parameter objects with the source.
      parameters_ = other.parameters_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public RemoteDbCommand Clone() => new RemoteDbCommand(this);
    public override bool Equals(object other) => Equals(other as RemoteDbCommand);
    public bool Equals(RemoteDbCommand other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (CommandText != other.CommandText) return false;
      if (CommandTimeout != other.CommandTimeout) return false;
      if (CommandType != other.CommandType) return false;
      if (!parameters_.Equals(other.parameters_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (CommandText.Length != 0) hash ^= CommandText.GetHashCode();
      if (CommandTimeout != 0) hash ^= CommandTimeout.GetHashCode();
      if (CommandType != 0) hash ^= CommandType.GetHashCode();
      hash ^= parameters_.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (CommandText.Length != 0) { output.WriteRawTag(10); output.WriteString(CommandText); }
      // Tag 16 is field 2, varint. A timeout of 30 takes 1 + 1 = 2 bytes and 300 takes 1 + 2 = 3;
      // any negative value takes 1 + 10, because int32 is sign-extended to 64 bits.
      if (CommandTimeout != 0) { output.WriteRawTag(16); output.WriteInt32(CommandTimeout); }
      // Tag 24 is field 3, varint.
      if (CommandType != 0) { output.WriteRawTag(24); output.WriteEnum((int) CommandType); }
      // Parameters are written after the scalar fields, in list order. An empty list writes
      // nothing, and an all-default parameter is still written with a zero length.
      parameters_.WriteTo(ref output, _repeated_parameters_codec);
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      if (CommandText.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(CommandText);
      if (CommandTimeout != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(CommandTimeout);
      if (CommandType != 0) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CommandType);
      // Sums, for each parameter, 1 tag byte, its length prefix and its CalculateSize; this must
      // agree with the writer, or the enclosing message's length prefix will not match its bytes.
      size += parameters_.CalculateSize(_repeated_parameters_codec);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(RemoteDbCommand other) {
      if (other == null) return;
      if (other.CommandText.Length != 0) CommandText = other.CommandText;
      if (other.CommandTimeout != 0) CommandTimeout = other.CommandTimeout;
      if (other.CommandType != 0) CommandType = other.CommandType;
      // Parameter lists append, and the source's RemoteDbParameter objects are added by reference
      // rather than cloned, so later changes to them show in both messages.
      parameters_.Add(other.parameters_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          case 10: CommandText = input.ReadString(); break;
          // ReadInt32 reads a varint and keeps its low 32 bits, which undoes the sign extension
          // used when writing negatives.
          case 16: CommandTimeout = input.ReadInt32(); break;
          case 24: CommandType = (CommandType) input.ReadEnum(); break;
          // Each tag 34 occurrence parses one parameter and appends it.
          case 34: parameters_.AddEntriesFrom(ref input, _repeated_parameters_codec); break;
        }
      }
    }
  }

  public sealed partial class RemoteDbParameter : pb::IMessage<RemoteDbParameter>, pb::IBufferMessage {
    private static readonly pb::MessageParser<RemoteDbParameter> _parser = new pb::MessageParser<RemoteDbParameter>(() => new RemoteDbParameter());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<RemoteDbParameter> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[10];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public RemoteDbParameter() { }
    public const int NameFieldNumber = 1;
    private string name_ = "";
    /// <summary>
    /// Name is sent as given, with no checks; empty is unset and is not written.
    /// </summary>
    public string Name { get => name_; set => name_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
    public const int DataTypeFieldNumber = 2;
    private GrpcDataType dataType_;
    /// <summary>
    /// GrpcDataType enum on field 2; its 0 member is the unset value, so a receiver that reads no
    /// field 2 gets that member.
    /// </summary>
    public GrpcDataType DataType { get => dataType_; set => dataType_ = value; }
    public const int DataFieldNumber = 3;
    private DataPoint data_;
    /// <summary>
    /// Null means no value and leaves field 3 out. A DataPoint with nothing set is still written as
    /// tag 26 and a zero length, so the two cases stay distinct after the trip.
    /// </summary>
    public DataPoint Data { get => data_; set => data_ = value; }
    public RemoteDbParameter(RemoteDbParameter other) : this() {
      name_ = other.name_;
      dataType_ = other.dataType_;
      // The DataPoint is cloned, so the copy does not share it with the source.
      data_ = other.data_ != null ? other.data_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public RemoteDbParameter Clone() => new RemoteDbParameter(this);
    public override bool Equals(object other) => Equals(other as RemoteDbParameter);
    public bool Equals(RemoteDbParameter other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (Name != other.Name) return false;
      if (DataType != other.DataType) return false;
      if (!object.Equals(Data, other.Data)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (DataType != 0) hash ^= DataType.GetHashCode();
      if (data_ != null) hash ^= Data.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Name.Length != 0) { output.WriteRawTag(10); output.WriteString(Name); }
      if (DataType != 0) { output.WriteRawTag(16); output.WriteEnum((int) DataType); }
      // Tag 26 is field 3, length-delimited: (3 << 3) | 2 = 26.
      if (data_ != null) { output.WriteRawTag(26); output.WriteMessage(Data); }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      if (Name.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      if (DataType != 0) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataType);
      if (data_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(RemoteDbParameter other) {
      if (other == null) return;
      if (other.Name.Length != 0) Name = other.Name;
      if (other.DataType != 0) DataType = other.DataType;
      // A missing local DataPoint is created before merging, so this parameter never takes over
      // the source's DataPoint instance itself.
      if (other.data_ != null) { if (data_ == null) Data = new DataPoint(); Data.MergeFrom(other.Data); }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          case 10: Name = input.ReadString(); break;
          case 16: DataType = (GrpcDataType) input.ReadEnum(); break;
          // Several field 3 entries in the input merge into one DataPoint.
          case 26: if (data_ == null) Data = new DataPoint(); input.ReadMessage(Data); break;
        }
      }
    }
  }

  public sealed partial class DataRow : pb::IMessage<DataRow>, pb::IBufferMessage {
    private static readonly pb::MessageParser<DataRow> _parser = new pb::MessageParser<DataRow>(() => new DataRow());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<DataRow> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[13];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public DataRow() { }
    public const int ColumnsFieldNumber = 1;
    /// <summary>
    /// Each column value is written under tag 10, field 1 length-delimited, as its own DataPoint.
    /// </summary>
    private static readonly pb::FieldCodec<DataPoint> _repeated_columns_codec = pb::FieldCodec.ForMessage(10, DataPoint.Parser);
    private readonly pbc::RepeatedField<DataPoint> columns_ = new pbc::RepeatedField<DataPoint>();
    /// <summary>
    /// Columns are identified only by their position in this list; no names travel with a row, so
    /// sender and receiver must agree on column order.
    /// </summary>
    public pbc::RepeatedField<DataPoint> Columns => columns_;
    public DataRow(DataRow other) : this() {
      columns_ = other.columns_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public DataRow Clone() => new DataRow(this);
    public override bool Equals(object other) => Equals(other as DataRow);
    public bool Equals(DataRow other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (!columns_.Equals(other.columns_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      hash ^= columns_.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A row with no columns writes no bytes; inside CallResult it still appears as tag 34 and a
      // zero length, so empty rows keep their place.
      columns_.WriteTo(ref output, _repeated_columns_codec);
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      // For two columns of 3 and 0 payload bytes the row is (1 + 1 + 3) + (1 + 1 + 0) = 7 bytes.
      size += columns_.CalculateSize(_repeated_columns_codec);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(DataRow other) {
      if (other == null) return;
      // Merging appends the source's columns after this row's, so merging two rows of 2 columns
      // gives a row of 4.
      columns_.Add(other.columns_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          // Columns are appended in the order they arrive, which is the order the sender wrote
          // them.
          case 10: columns_.AddEntriesFrom(ref input, _repeated_columns_codec); break;
        }
      }
    }
  }

  public sealed partial class CallResult : pb::IMessage<CallResult>, pb::IBufferMessage {
    private static readonly pb::MessageParser<CallResult> _parser = new pb::MessageParser<CallResult>(() => new CallResult());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<CallResult> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[14];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public CallResult() { }
    public const int IsErrorFieldNumber = 1;
    private bool isError_;
    /// <summary>
    /// False unless set; a receiver that gets no field 1 sees false.
    /// </summary>
    public bool IsError { get => isError_; set => isError_ = value; }
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    /// <summary>
    /// Error text; empty means none was sent.
    /// </summary>
    public string ErrorMessage { get => errorMessage_; set => errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
    public const int DataFieldNumber = 3;
    private DataPoint data_;
    /// <summary>
    /// Single result value, null when field 3 was absent.
    /// </summary>
    public DataPoint Data { get => data_; set => data_ = value; }
    public const int RowsFieldNumber = 4;
    private static readonly pb::FieldCodec<DataRow> _repeated_rows_codec = pb::FieldCodec.ForMessage(34, DataRow.Parser);
    private readonly pbc::RepeatedField<DataRow> rows_ = new pbc::RepeatedField<DataRow>();
    /// <summary>
    /// Row results in order; each DataRow is a list of column values.
    /// </summary>
    public pbc::RepeatedField<DataRow> Rows => rows_;
    public CallResult(CallResult other) : this() {
      isError_ = other.isError_;
      errorMessage_ = other.errorMessage_;
      data_ = other.data_ != null ? other.data_.Clone() : null;
      // Clone copies the list and each row in it, so the copy shares no DataRow with the source.
      rows_ = other.rows_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public CallResult Clone() => new CallResult(this);
    public override bool Equals(object other) => Equals(other as CallResult);
    public bool Equals(CallResult other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (IsError != other.IsError) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (!object.Equals(Data, other.Data)) return false;
      if (!rows_.Equals(other.rows_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (IsError != false) hash ^= IsError.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (data_ != null) hash ^= Data.GetHashCode();
      hash ^= rows_.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in number order: IsError (tag 8), ErrorMessage (tag 18), Data (tag 26),
      // then each row (tag 34). A result with no error, no text, no data and no rows encodes to
      // zero bytes.
      if (IsError != false) { output.WriteRawTag(8); output.WriteBool(IsError); }
      if (ErrorMessage.Length != 0) { output.WriteRawTag(18); output.WriteString(ErrorMessage); }
      if (data_ != null) { output.WriteRawTag(26); output.WriteMessage(Data); }
      rows_.WriteTo(ref output, _repeated_rows_codec);
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      // For IsError true, ErrorMessage "boom" and nothing else: (1 + 1) + (1 + 1 + 4) = 8 bytes.
      if (IsError != false) size += 1 + 1;
      if (ErrorMessage.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      if (data_ != null) size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      size += rows_.CalculateSize(_repeated_rows_codec);
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(CallResult other) {
      if (other == null) return;
      // Merging cannot clear an error: a source with IsError false leaves a true flag in place,
      // and an empty source ErrorMessage keeps the current text.
      if (other.IsError != false) IsError = other.IsError;
      if (other.ErrorMessage.Length != 0) ErrorMessage = other.ErrorMessage;
      if (other.data_ != null) { if (data_ == null) Data = new DataPoint(); Data.MergeFrom(other.Data); }
      // Rows append and the source's DataRow objects are added as they are, so merging several
      // results concatenates their rows in the order merged.
      rows_.Add(other.rows_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) return;
        switch (tag) {
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          case 8: IsError = input.ReadBool(); break;
          case 18: ErrorMessage = input.ReadString(); break;
          case 26: if (data_ == null) Data = new DataPoint(); input.ReadMessage(Data); break;
          // Each tag 34 entry is a whole row, parsed and appended, so rows come back in the order
          // they were written.
          case 34: rows_.AddEntriesFrom(ref input, _repeated_rows_codec); break;
        }
      }
    }
  }
}
