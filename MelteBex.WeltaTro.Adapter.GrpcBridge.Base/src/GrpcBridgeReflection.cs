#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services {

  /// <summary>Holder for reflection information</summary>
  public static class GrpcBridgeReflection {

    #region Descriptor
    /// <summary>File descriptor</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property is what triggers the static constructor, so it never returns an
      // unbuilt descriptor. If that constructor threw, each access throws
      // TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor and never reassigned, so every caller shares one
    /// descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the first use of the class. An exception from Base64
    /// decoding or from descriptor building leaves the class unusable for the rest of the process,
    /// because later accesses rethrow as TypeInitializationException.
    /// </summary>
    static GrpcBridgeReflection() {
      // The pieces are concatenated in the order listed, and only the joined string has to be
      // valid Base64. A single piece need not have a length that is a multiple of four.
      // Reordering, dropping or inserting a piece therefore either makes FromBase64String throw
      // FormatException or yields different bytes that fail to parse as a descriptor. Some keys
      // appear more than once, such as 27205 and 28319, so the same piece is deliberately placed
      // at several positions.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            ResourceStrings.GetString(28017), ResourceStrings.GetString(27954), ResourceStrings.GetString(28145),
            ResourceStrings.GetString(28108), ResourceStrings.GetString(28043), ResourceStrings.GetString(28230),
            ResourceStrings.GetString(28165), ResourceStrings.GetString(28352), ResourceStrings.GetString(28319),
            ResourceStrings.GetString(28506), ResourceStrings.GetString(28441), ResourceStrings.GetString(28628),
            ResourceStrings.GetString(28575), ResourceStrings.GetString(28319), ResourceStrings.GetString(26688),
            ResourceStrings.GetString(26655), ResourceStrings.GetString(26842), ResourceStrings.GetString(26777),
            ResourceStrings.GetString(26964), ResourceStrings.GetString(27100), ResourceStrings.GetString(27035),
            ResourceStrings.GetString(27205), ResourceStrings.GetString(27380), ResourceStrings.GetString(27305),
            ResourceStrings.GetString(27492), ResourceStrings.GetString(27427), ResourceStrings.GetString(27646),
            ResourceStrings.GetString(27581), ResourceStrings.GetString(25720), ResourceStrings.GetString(25655),
            ResourceStrings.GetString(25842), ResourceStrings.GetString(27205), ResourceStrings.GetString(25777),
            ResourceStrings.GetString(25740), ResourceStrings.GetString(25931), ResourceStrings.GetString(25862),
            ResourceStrings.GetString(26053), ResourceStrings.GetString(25984), ResourceStrings.GetString(26207),
            ResourceStrings.GetString(26138), ResourceStrings.GetString(26329), ResourceStrings.GetString(26260),
            ResourceStrings.GetString(26451), ResourceStrings.GetString(26414), ResourceStrings.GetString(26605),
            ResourceStrings.GetString(26536), ResourceStrings.GetString(24679), ResourceStrings.GetString(24610),
            ResourceStrings.GetString(24801), ResourceStrings.GetString(24764), ResourceStrings.GetString(24955),
            ResourceStrings.GetString(24886), ResourceStrings.GetString(25077), ResourceStrings.GetString(25008),
            ResourceStrings.GetString(24975), ResourceStrings.GetString(25162), ResourceStrings.GetString(25097),
            ResourceStrings.GetString(25284), ResourceStrings.GetString(27205), ResourceStrings.GetString(25219),
            ResourceStrings.GetString(25438), ResourceStrings.GetString(25373), ResourceStrings.GetString(25560),
            ResourceStrings.GetString(25495), ResourceStrings.GetString(31826), ResourceStrings.GetString(31761),
            ResourceStrings.GetString(31980), ResourceStrings.GetString(31915), ResourceStrings.GetString(32102),
            ResourceStrings.GetString(32037), ResourceStrings.GetString(32224), ResourceStrings.GetString(32191),
            ResourceStrings.GetString(32378), ResourceStrings.GetString(32313), ResourceStrings.GetString(32500),
            ResourceStrings.GetString(32435), ResourceStrings.GetString(32398), ResourceStrings.GetString(32589),
            ResourceStrings.GetString(32520), ResourceStrings.GetString(32711), ResourceStrings.GetString(32642)));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CommandType), typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.IsolationType), typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.GrpcDataType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.Empty), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.Empty.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.InitiateMessage), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.InitiateMessage.Parser, new[]{ ResourceStrings.GetString(30813) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CloseConnection), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CloseConnection.Parser, new[]{ ResourceStrings.GetString(30792) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ExecuteNonQuery.Parser, new[]{ ResourceStrings.GetString(30771) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ExecuteReader), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ExecuteReader.Parser, new[]{ ResourceStrings.GetString(30771) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ExecuteScalar), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ExecuteScalar.Parser, new[]{ ResourceStrings.GetString(30771) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.BeginTransaction), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.BeginTransaction.Parser, new[]{ ResourceStrings.GetString(30781) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.OpenConnection), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.OpenConnection.Parser, new[]{ ResourceStrings.GetString(30759) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.GetSchema), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.GetSchema.Parser, new[]{ ResourceStrings.GetString(30742), ResourceStrings.GetString(30727) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.RemoteDbCommand), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.RemoteDbCommand.Parser, new[]{ ResourceStrings.GetString(30969), ResourceStrings.GetString(30949), ResourceStrings.GetString(30930), ResourceStrings.GetString(30942) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.RemoteDbParameter), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.RemoteDbParameter.Parser, new[]{ ResourceStrings.GetString(30923), ResourceStrings.GetString(30926), ResourceStrings.GetString(30905) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ServerToClient), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ServerToClient.Parser, new[]{ ResourceStrings.GetString(30908), ResourceStrings.GetString(30886), ResourceStrings.GetString(30870), ResourceStrings.GetString(30855), ResourceStrings.GetString(31093), ResourceStrings.GetString(31075), ResourceStrings.GetString(31059), ResourceStrings.GetString(31069), ResourceStrings.GetString(31052), ResourceStrings.GetString(31038) }, new[]{ ResourceStrings.GetString(30994) }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.DataPoint), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.DataPoint.Parser, new[]{ ResourceStrings.GetString(31002), ResourceStrings.GetString(30982), ResourceStrings.GetString(30989), ResourceStrings.GetString(31218), ResourceStrings.GetString(31230), ResourceStrings.GetString(31210), ResourceStrings.GetString(31189) }, new[]{ ResourceStrings.GetString(30905) }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.DataRow), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.DataRow.Parser, new[]{ ResourceStrings.GetString(31171) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CallResult), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CallResult.Parser, new[]{ ResourceStrings.GetString(31179), ResourceStrings.GetString(31155), ResourceStrings.GetString(30905), ResourceStrings.GetString(31166) }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ClientToServer), global::MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.ClientToServer.Parser, new[]{ ResourceStrings.GetString(30908), ResourceStrings.GetString(31141) }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
