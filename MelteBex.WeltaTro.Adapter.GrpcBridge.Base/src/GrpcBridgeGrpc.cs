// GrpcBridgeService stubs in Grpc.Tools' C# form, written by hand because the generated file is not in the
// code here: the DbProxy (030) serves it, the worker process that runs the database calls is its client.
#pragma warning disable 0414, 1591, 8981, 0612
using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
namespace MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services {
  public static partial class GrpcBridgeService
  {
    /// <summary>
    /// Declares the GrpcBridgeService call contract for the gRPC runtime and binds a server
    /// implementation to it. The runtime encodes and decodes messages through one marshaller per
    /// message type. It looks calls up through the three method descriptors and routes each call to
    /// the override that BindService pairs with that descriptor. InitiateCommunication takes one
    /// InitiateMessage and streams ServerToClient messages back. ReportResult and
    /// ReportResultsStream each read a stream of ClientToServer messages and answer once with
    /// Empty.
    /// </summary>
    static readonly string __ServiceName = "GrpcBridgeService";

    /// <summary>
    /// Encoding copies the whole message into a new byte array; decoding hands the received bytes
    /// to the type's static Parser.
    /// </summary>
    static grpc::Marshaller<T> __Marshaller<T>(pb::MessageParser<T> parser) where T : pb::IMessage<T>
      => grpc::Marshallers.Create(message => pb::MessageExtensions.ToByteArray(message), parser.ParseFrom);

    /// <summary>
    /// Static readonly fields initialize in textual order, so these must stay above the descriptors
    /// that use them; moved below, the descriptors would be built with null marshallers.
    /// </summary>
    static readonly grpc::Marshaller<InitiateMessage> __Marshaller_InitiateMessage = __Marshaller(InitiateMessage.Parser);
    static readonly grpc::Marshaller<ServerToClient> __Marshaller_ServerToClient = __Marshaller(ServerToClient.Parser);
    static readonly grpc::Marshaller<ClientToServer> __Marshaller_ClientToServer = __Marshaller(ClientToServer.Parser);
    static readonly grpc::Marshaller<Empty> __Marshaller_Empty = __Marshaller(Empty.Parser);

    /// <summary>
    /// The runtime matches calls by the path /GrpcBridgeService/InitiateCommunication, so the
    /// service and method strings must equal the ones the client calls.
    /// </summary>
    static readonly grpc::Method<InitiateMessage, ServerToClient> __Method_InitiateCommunication = new grpc::Method<InitiateMessage, ServerToClient>(
        grpc::MethodType.ServerStreaming, __ServiceName, "InitiateCommunication", __Marshaller_InitiateMessage, __Marshaller_ServerToClient);
    static readonly grpc::Method<ClientToServer, Empty> __Method_ReportResult = new grpc::Method<ClientToServer, Empty>(
        grpc::MethodType.ClientStreaming, __ServiceName, "ReportResult", __Marshaller_ClientToServer, __Marshaller_Empty);
    /// <summary>
    /// Same message types and streaming kind as ReportResult, so only the method name tells the two
    /// apart on the wire.
    /// </summary>
    static readonly grpc::Method<ClientToServer, Empty> __Method_ReportResultsStream = new grpc::Method<ClientToServer, Empty>(
        grpc::MethodType.ClientStreaming, __ServiceName, "ReportResultsStream", __Marshaller_ClientToServer, __Marshaller_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor => GrpcBridgeReflection.Descriptor.Services[0];

    /// <summary>Base class for server-side implementations of GrpcBridgeService</summary>
    [grpc::BindServiceMethod(typeof(GrpcBridgeService), "BindService")]
    public abstract partial class GrpcBridgeServiceBase
    {
      /// <summary>
      /// Each default throws RpcException with status Unimplemented as soon as it is called, so any
      /// call a subclass does not override fails with that status.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task InitiateCommunication(InitiateMessage request, grpc::IServerStreamWriter<ServerToClient> responseStream, grpc::ServerCallContext context)
        => throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      public virtual global::System.Threading.Tasks.Task<Empty> ReportResult(grpc::IAsyncStreamReader<ClientToServer> requestStream, grpc::ServerCallContext context)
        => throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      public virtual global::System.Threading.Tasks.Task<Empty> ReportResultsStream(grpc::IAsyncStreamReader<ClientToServer> requestStream, grpc::ServerCallContext context)
        => throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    public static grpc::ServerServiceDefinition BindService(GrpcBridgeServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_InitiateCommunication, serviceImpl.InitiateCommunication)
          .AddMethod(__Method_ReportResult, serviceImpl.ReportResult)
          .AddMethod(__Method_ReportResultsStream, serviceImpl.ReportResultsStream).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GrpcBridgeServiceBase serviceImpl)
    {
      // With serviceImpl null, all three descriptors are still added, each with a null handler.
      serviceBinder.AddMethod(__Method_InitiateCommunication, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<InitiateMessage, ServerToClient>(serviceImpl.InitiateCommunication));
      serviceBinder.AddMethod(__Method_ReportResult, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<ClientToServer, Empty>(serviceImpl.ReportResult));
      serviceBinder.AddMethod(__Method_ReportResultsStream, serviceImpl == null ? null : new grpc::ClientStreamingServerMethod<ClientToServer, Empty>(serviceImpl.ReportResultsStream));
    }
  }
}
