/*
 * Declares the protobuf enums that describe database commands sent over gRPC: the kind of command
 * text, the type of a value, and the transaction isolation level. Each member carries
 * OriginalName, which protobuf reflection uses to match it to its name in the proto schema.
 */
namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services
{
    using System;
    using System.Data.Common;
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using Grpc.Core;
    using MelteBex.WeltaTro.Contracts;

    /// <summary>
    /// Nonzero values equal those of System.Data.CommandType (Text 1, StoredProcedure 4,
    /// TableDirect 512), so a cast lines up. Zero has no counterpart there and is what an unset
    /// proto3 field reads as.
    /// </summary>
    public enum CommandType {
      [global::Google.Protobuf.Reflection.OriginalName("ZERO")] Zero = 0,
      [global::Google.Protobuf.Reflection.OriginalName("Text")] Text = 1,
      [global::Google.Protobuf.Reflection.OriginalName("StoredProcedure")] StoredProcedure = 4,
      [global::Google.Protobuf.Reflection.OriginalName("TableDirect")] TableDirect = 512,
    }

    /// <summary>
    /// Undefined is the value an unset proto3 field yields.
    /// </summary>
    public enum GrpcDataType {
      [global::Google.Protobuf.Reflection.OriginalName("Undefined")] Undefined = 0,
      [global::Google.Protobuf.Reflection.OriginalName("Integer")] Integer = 1,
      [global::Google.Protobuf.Reflection.OriginalName("Guid")] Guid = 2,
      [global::Google.Protobuf.Reflection.OriginalName("String")] String = 3,
      [global::Google.Protobuf.Reflection.OriginalName("Binary")] Binary = 4,
      [global::Google.Protobuf.Reflection.OriginalName("DateTime")] DateTime = 5,
      [global::Google.Protobuf.Reflection.OriginalName("Double")] Double = 6,
    }

    /// <summary>
    /// These numbers differ from System.Data.IsolationLevel, where ReadCommitted is 4096, so
    /// converting needs a mapping for each member rather than a cast.
    /// </summary>
    public enum IsolationType {
      [global::Google.Protobuf.Reflection.OriginalName("Unspecified")] Unspecified = 0,
      [global::Google.Protobuf.Reflection.OriginalName("Chaos")] Chaos = 1,
      [global::Google.Protobuf.Reflection.OriginalName("ReadUncommitted")] ReadUncommitted = 2,
      [global::Google.Protobuf.Reflection.OriginalName("ReadCommitted")] ReadCommitted = 3,
      [global::Google.Protobuf.Reflection.OriginalName("RepeatableRead")] RepeatableRead = 4,
      [global::Google.Protobuf.Reflection.OriginalName("Serializable")] Serializable = 5,
      [global::Google.Protobuf.Reflection.OriginalName("Snapshot")] Snapshot = 6,
    }

}
