/*
 * Declares a Protobuf enum of seven isolation levels numbered 0 to 6, where each OriginalName
 * attribute gives the name Protobuf reflection uses for that value.
 */
#pragma warning disable 1591, 0612, 3016, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services {

  #region Messages
  public enum IsolationType {
    /// <summary>
    /// Zero is the default for any C# enum, so an unassigned value reads as Unspecified.
    /// </summary>
    [pbr::OriginalName("Unspecified")] Unspecified = 0,
    [pbr::OriginalName("Chaos")] Chaos = 1,
    [pbr::OriginalName("ReadUncommitted")] ReadUncommitted = 2,
    [pbr::OriginalName("ReadCommitted")] ReadCommitted = 3,
    [pbr::OriginalName("RepeatableRead")] RepeatableRead = 4,
    [pbr::OriginalName("Serializable")] Serializable = 5,
    [pbr::OriginalName("Snapshot")] Snapshot = 6,
  }

  #endregion

}

#endregion Designer generated code
