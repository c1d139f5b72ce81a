// DataPoint message of GrpcBridge in protoc's C# form (oneof "data"), written by hand because the generated
// file is not in the code here; Value and RemoteDbParameter.Value map it to and from plain .NET values.
#pragma warning disable 1591, 0612, 3021, 8981
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using pbwkt = global::Google.Protobuf.WellKnownTypes;
namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services {

  public sealed partial class DataPoint : pb::IMessage<DataPoint>, pb::IBufferMessage {
    /// <summary>
    /// Each parse starts from a fresh, empty DataPoint made by this factory lambda.
    /// </summary>
    private static readonly pb::MessageParser<DataPoint> _parser = new pb::MessageParser<DataPoint>(() => new DataPoint());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<DataPoint> Parser => _parser;
    public static pbr::MessageDescriptor Descriptor => GrpcBridgeReflection.Descriptor.MessageTypes[12];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public DataPoint() { }
    /// <summary>
    /// Copies whichever member is set; only the Timestamp is cloned, because it is a mutable
    /// message, while strings and ByteString are immutable and can be shared.
    /// </summary>
    public DataPoint(DataPoint other) : this() {
      switch (other.DataCase) {
        case DataOneofCase.IntValue: IntValue = other.IntValue; break;
        case DataOneofCase.GuidValue: GuidValue = other.GuidValue; break;
        case DataOneofCase.StringValue: StringValue = other.StringValue; break;
        case DataOneofCase.BinaryValue: BinaryValue = other.BinaryValue; break;
        case DataOneofCase.DateTimeValue: DateTimeValue = other.DateTimeValue.Clone(); break;
        case DataOneofCase.DoubleValue: DoubleValue = other.DoubleValue; break;
        case DataOneofCase.DbNull: DbNull = other.DbNull; break;
      }
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    public DataPoint Clone() => new DataPoint(this);

    public const int IntValueFieldNumber = 1;
    public const int GuidValueFieldNumber = 2;
    public const int StringValueFieldNumber = 3;
    public const int BinaryValueFieldNumber = 4;
    public const int DateTimeValueFieldNumber = 5;
    public const int DoubleValueFieldNumber = 6;
    public const int DbNullFieldNumber = 7;

    /// <summary>
    /// Case numbers equal the field numbers, so DataCase also names the field on the wire.
    /// </summary>
    public enum DataOneofCase { None = 0, IntValue = 1, GuidValue = 2, StringValue = 3, BinaryValue = 4, DateTimeValue = 5, DoubleValue = 6, DbNull = 7 }
    /// <summary>
    /// Holds the one set member, boxed for int, double and bool; dataCase_ says which, and Set and
    /// ClearData always change both together.
    /// </summary>
    private object data_;
    private DataOneofCase dataCase_ = DataOneofCase.None;
    public DataOneofCase DataCase => dataCase_;
    public void ClearData() { dataCase_ = DataOneofCase.None; data_ = null; }
    /// <summary>
    /// A null value clears the oneof instead of recording an empty case; only the DateTimeValue
    /// setter can pass null, since the string and bytes setters reject it first.
    /// </summary>
    private void Set(DataOneofCase c, object value) { data_ = value; dataCase_ = value == null ? DataOneofCase.None : c; }

    /// <summary>
    /// Each getter returns its type's default (0, empty text, empty bytes, null, false) when
    /// another member or none is set, so check DataCase before trusting a zero.
    /// </summary>
    public int IntValue { get => dataCase_ == DataOneofCase.IntValue ? (int) data_ : 0; set => Set(DataOneofCase.IntValue, value); }
    public string GuidValue { get => dataCase_ == DataOneofCase.GuidValue ? (string) data_ : ""; set => Set(DataOneofCase.GuidValue, pb::ProtoPreconditions.CheckNotNull(value, "value")); }
    public string StringValue { get => dataCase_ == DataOneofCase.StringValue ? (string) data_ : ""; set => Set(DataOneofCase.StringValue, pb::ProtoPreconditions.CheckNotNull(value, "value")); }
    public pb::ByteString BinaryValue { get => dataCase_ == DataOneofCase.BinaryValue ? (pb::ByteString) data_ : pb::ByteString.Empty; set => Set(DataOneofCase.BinaryValue, pb::ProtoPreconditions.CheckNotNull(value, "value")); }
    public pbwkt::Timestamp DateTimeValue { get => dataCase_ == DataOneofCase.DateTimeValue ? (pbwkt::Timestamp) data_ : null; set => Set(DataOneofCase.DateTimeValue, value); }
    public double DoubleValue { get => dataCase_ == DataOneofCase.DoubleValue ? (double) data_ : 0D; set => Set(DataOneofCase.DoubleValue, value); }
    public bool DbNull { get => dataCase_ == DataOneofCase.DbNull ? (bool) data_ : false; set => Set(DataOneofCase.DbNull, value); }

    /// <summary>
    /// The value as ADO.NET hands it out: DBNull.Value for a database null, null when nothing is set.
    /// Setting picks the member from the value's type; integers must fit in 32 bits.
    /// </summary>
    public object Value {
      get {
        switch (dataCase_) {
          case DataOneofCase.IntValue: return IntValue;
          // Guid.Parse throws FormatException if the sender put text that is no GUID into this
          // field.
          case DataOneofCase.GuidValue: return global::System.Guid.Parse(GuidValue);
          case DataOneofCase.StringValue: return StringValue;
          case DataOneofCase.BinaryValue: return BinaryValue.ToByteArray();
          case DataOneofCase.DateTimeValue: return DateTimeValue.ToDateTime();
          case DataOneofCase.DoubleValue: return DoubleValue;
          case DataOneofCase.DbNull: return global::System.DBNull.Value;
          default: return null;
        }
      }
      set {
        var ci = global::System.Globalization.CultureInfo.InvariantCulture;
        switch (value) {
          // Null and DBNull both become DbNull = true, so a null written here reads back as
          // DBNull.Value, not null.
          case null: case global::System.DBNull _: DbNull = true; break;
          // Booleans travel as integers: true reads back as the int 1, not as a bool.
          case bool b: IntValue = b ? 1 : 0; break;
          case byte _: case sbyte _: case short _: case ushort _: case int _: case uint _: case long _: case ulong _:
            // Convert.ToInt32 throws OverflowException outside the int range, e.g. for a long of
            // 3000000000.
            IntValue = global::System.Convert.ToInt32(value, ci); break;
          // Float and decimal are widened to double, so a decimal with more significant digits
          // than a double holds comes back rounded.
          case float _: case double _: case decimal _: DoubleValue = global::System.Convert.ToDouble(value, ci); break;
          case global::System.Guid g: GuidValue = g.ToString(); break;
          case byte[] bytes: BinaryValue = pb::ByteString.CopyFrom(bytes); break;
          // SpecifyKind only relabels: a local 10:00 is sent as 10:00 UTC with no offset applied,
          // and Timestamp.FromDateTime needs kind Utc or it throws.
          case global::System.DateTime d: DateTimeValue = pbwkt::Timestamp.FromDateTime(global::System.DateTime.SpecifyKind(d, global::System.DateTimeKind.Utc)); break;
          // Any other type, such as char or TimeSpan, goes as invariant-culture text and reads
          // back as a string.
          default: StringValue = global::System.Convert.ToString(value, ci); break;
        }
      }
    }

    public override bool Equals(object other) => Equals(other as DataPoint);
    public bool Equals(DataPoint other) {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;
      if (DataCase != other.DataCase) return false;
      // Doubles are compared bit for bit, so NaN equals NaN while 0.0 and -0.0 differ; GetHashCode
      // uses the same comparer to stay consistent.
      if (DataCase == DataOneofCase.DoubleValue) {
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DoubleValue, other.DoubleValue)) return false;
      } else if (!object.Equals(data_, other.data_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    public override int GetHashCode() {
      int hash = 1;
      if (dataCase_ == DataOneofCase.DoubleValue) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DoubleValue);
      else if (data_ != null) hash ^= data_.GetHashCode();
      // Mixing in the case separates IntValue 0 (1 ^ 0 ^ 1 = 0) from DbNull false (1 ^ 0 ^ 7 = 6).
      hash ^= (int) dataCase_;
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    public void WriteTo(pb::CodedOutputStream output) => output.WriteRawMessage(this);
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      switch (dataCase_) {
        // Each tag is the field number shifted left by three, or-ed with the wire type: 8 = 1<<3|0
        // (varint), 42 = 5<<3|2 (length-delimited), 49 = 6<<3|1 (fixed 64-bit).
        case DataOneofCase.IntValue: output.WriteRawTag(8); output.WriteInt32(IntValue); break;
        case DataOneofCase.GuidValue: output.WriteRawTag(18); output.WriteString(GuidValue); break;
        case DataOneofCase.StringValue: output.WriteRawTag(26); output.WriteString(StringValue); break;
        case DataOneofCase.BinaryValue: output.WriteRawTag(34); output.WriteBytes(BinaryValue); break;
        case DataOneofCase.DateTimeValue: output.WriteRawTag(42); output.WriteMessage(DateTimeValue); break;
        case DataOneofCase.DoubleValue: output.WriteRawTag(49); output.WriteDouble(DoubleValue); break;
        case DataOneofCase.DbNull: output.WriteRawTag(56); output.WriteBool(DbNull); break;
      }
      _unknownFields?.WriteTo(ref output);
    }
    public int CalculateSize() {
      int size = 0;
      switch (dataCase_) {
        // One byte for the tag suffices because every field number is below 16; a double always
        // costs 8 bytes and a bool 1.
        case DataOneofCase.IntValue: size += 1 + pb::CodedOutputStream.ComputeInt32Size(IntValue); break;
        case DataOneofCase.GuidValue: size += 1 + pb::CodedOutputStream.ComputeStringSize(GuidValue); break;
        case DataOneofCase.StringValue: size += 1 + pb::CodedOutputStream.ComputeStringSize(StringValue); break;
        case DataOneofCase.BinaryValue: size += 1 + pb::CodedOutputStream.ComputeBytesSize(BinaryValue); break;
        case DataOneofCase.DateTimeValue: size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateTimeValue); break;
        case DataOneofCase.DoubleValue: size += 1 + 8; break;
        case DataOneofCase.DbNull: size += 1 + 1; break;
      }
      if (_unknownFields != null) size += _unknownFields.CalculateSize();
      return size;
    }
    public void MergeFrom(DataPoint other) {
      if (other == null) return;
      switch (other.DataCase) {
        // Timestamps merge field by field into the present one; if another case is set,
        // DateTimeValue reads as null here, so a fresh Timestamp replaces that member.
        case DataOneofCase.DateTimeValue:
          if (DateTimeValue == null) DateTimeValue = new pbwkt::Timestamp();
          DateTimeValue.MergeFrom(other.DateTimeValue);
          break;
        // An unset source leaves this message's member untouched; every other case overwrites it
        // with the source's value.
        case DataOneofCase.None: break;
        default: Set(other.DataCase, other.data_); break;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    public void MergeFrom(pb::CodedInputStream input) => input.ReadRawMessage(this);
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 ends a group, so parsing stops there when this message is read as a group.
        if ((tag & 7) == 4) return;
        switch (tag) {
          // Unrecognized tags are kept in _unknownFields and written out again after the known
          // field.
          default: _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input); break;
          case 8: IntValue = input.ReadInt32(); break;
          case 18: GuidValue = input.ReadString(); break;
          case 26: StringValue = input.ReadString(); break;
          case 34: BinaryValue = input.ReadBytes(); break;
          case 42: {
            var subBuilder = new pbwkt::Timestamp();
            // A repeated field 5 merges into the Timestamp read before, as protobuf does for
            // message fields; a later scalar field simply replaces it.
            if (dataCase_ == DataOneofCase.DateTimeValue) subBuilder.MergeFrom(DateTimeValue);
            input.ReadMessage(subBuilder);
            DateTimeValue = subBuilder;
            break;
          }
          case 49: DoubleValue = input.ReadDouble(); break;
          case 56: DbNull = input.ReadBool(); break;
        }
      }
    }
  }

  public sealed partial class RemoteDbParameter {
    /// <summary>The parameter value, carried in Data.</summary>
    public object Value {
      // Without Data the value is null, the same as a DataPoint with nothing set.
      get => Data?.Value;
      // Creates Data on first assignment, then lets DataPoint.Value pick the member from the
      // value's type.
      set => (Data ??= new DataPoint()).Value = value;
    }
  }
}
