/*
 * A protobuf message that pairs a 64-bit message id (field 1) with a nested CallResult (field 2),
 * and keeps any fields it does not recognise. Serialising goes from WriteTo through the library's
 * raw writer into InternalWriteTo. Parsing goes from Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom. A zero id or a null CallResult counts as absent: neither is written, hashed
 * or merged over existing data. The two-argument constructor sets both fields in one step.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services {

    [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class ClientToServer : pb::IMessage<ClientToServer>
        , pb::IBufferMessage
    {
          /// <summary>
          /// Holds fields with unrecognised tags met while parsing, so they are written back out
          /// unchanged. It stays null until the first such field is read.
          /// </summary>
          private pb::UnknownFieldSet _unknownFields;

      /// <summary>Field number for the "message_id" field.</summary>
      public const int MessageIdFieldNumber = 1;

      private long messageId_;

      /// <summary>Field number for the "call_result" field.</summary>
      public const int CallResultFieldNumber = 2;

      private global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CallResult callResult_;

      /// <summary>
      /// Chains to the empty constructor, then assigns through the properties. A null result leaves
      /// field 2 absent on the wire.
      /// </summary>
      public ClientToServer(long messageId, global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CallResult result) : this() {
        MessageId = messageId;
        CallResult = result;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<ClientToServer> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Takes entry 15 of the message types listed by GrpcBridgeReflection, so this index
        // depends on the order of that list.
        get { return global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.GrpcBridgeReflection.Descriptor.MessageTypes[15]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ClientToServer() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ClientToServer(ClientToServer other) : this() {
        messageId_ = other.messageId_;
        // Clones the nested result so that later changes to the copy do not reach the source. A
        // null result stays null.
        callResult_ = other.callResult_ != null ? other.callResult_.Clone() : null;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public ClientToServer Clone() {
        return new ClientToServer(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public long MessageId {
        get { return messageId_; }
        set {
          messageId_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CallResult CallResult {
        get { return callResult_; }
        set {
          callResult_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as ClientToServer);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(ClientToServer other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (MessageId != other.MessageId) return false;
        // The static object.Equals is true when both results are null and false when only one is.
        // Otherwise it defers to CallResult.Equals.
        if (!object.Equals(CallResult, other.CallResult)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // Default values are skipped, so an empty message hashes to 1. Instances that Equals
        // treats as equal therefore hash alike.
        if (MessageId != 0L) hash ^= MessageId.GetHashCode();
        if (callResult_ != null) hash ^= CallResult.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (MessageId != 0L) {
          // Tag 8 is field 1 shifted left by three, combined with wire type 0 (varint).
          output.WriteRawTag(8);
          output.WriteInt64(MessageId);
        }
        if (callResult_ != null) {
          // Tag 18 is field 2 shifted left by three, combined with wire type 2 (length-delimited).
          // WriteMessage writes the length and then the body.
          output.WriteRawTag(18);
          output.WriteMessage(CallResult);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (MessageId != 0L) {
          // One byte for the tag plus the varint length of the id. For example, an id of 300 takes
          // 2 varint bytes, so 3 in total. Any negative id takes 10 varint bytes.
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(MessageId);
        }
        if (callResult_ != null) {
          // The computed message size already includes the length prefix, so only the tag byte is
          // added here.
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(CallResult);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(ClientToServer other) {
        if (other == null) {
          return;
        }
        // A zero id in the source cannot clear a nonzero id here. Only nonzero values overwrite.
        if (other.MessageId != 0L) {
          MessageId = other.MessageId;
        }
        // A present source result is merged field by field into this one instead of replacing it.
        // An empty instance is created first if needed.
        if (other.callResult_ != null) {
          if (callResult_ == null) {
            CallResult = new global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CallResult();
          }
          CallResult.MergeFrom(other.CallResult);
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        // The low three bits of a tag hold the wire type, and 4 means end-group.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
            default:
              // Unrecognised tags are kept in _unknownFields rather than dropped.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              // If field 1 appears more than once, the last value read wins.
              MessageId = input.ReadInt64();
              break;
            }
            case 18: {
              // Repeated occurrences of field 2 merge into the same CallResult instance.
              if (callResult_ == null) {
                CallResult = new global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CallResult();
              }
              input.ReadMessage(CallResult);
              break;
            }
          }
        }
      }

      /// <summary>
      /// Each parse starts from a fresh empty instance made by the default constructor, and then
      /// merges the input into it.
      /// </summary>
      private static readonly pb::MessageParser<ClientToServer> _parser = new pb::MessageParser<ClientToServer>(() => new ClientToServer());

   }
}
