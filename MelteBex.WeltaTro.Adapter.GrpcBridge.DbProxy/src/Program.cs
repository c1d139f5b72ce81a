// Entry point of the DbProxy as a process of its own (the code here has none): ServerStartup starts the
// gRPC bridge on 127.0.0.1 (port: setting DbProxy/GrpcPort, 0 = any free port); runs until SIGINT/SIGTERM.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy;

public static class Program
{
    public static void Main()
    {
        var port = ServerStartup.Instance.BoundPort;
        Console.WriteLine($"GrpcBridge DbProxy listening on 127.0.0.1:{port}");
        using var stop = new ManualResetEventSlim();
        using var sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); });
        using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
        stop.Wait();
    }
}
