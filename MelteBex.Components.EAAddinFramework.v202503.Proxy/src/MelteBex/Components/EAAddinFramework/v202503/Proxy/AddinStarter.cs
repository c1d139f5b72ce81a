using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Pipe;
using MelteBex.Components.Messaging.v202503;
using MelteBex.Components.Messaging.v202503.Contracts.Pipe;

namespace MelteBex.Components.EAAddinFramework.v202503.Proxy
{
   /// <summary>
   /// Used to start the EA addin test framework, and connect to it.
   /// </summary>
   public static class AddinStarter
   {
      /// <summary>
      /// Start the EA addin, and wait until it returns connection information.
      /// </summary>
      public static async Task<EAEventSender> StartAndConnect(Func<Process, bool> processStarter, string addinExe, ProxyLog log, bool createWindow = false)
      {
         // Checking first gives a clear FileNotFoundException instead of a failure from
         // Process.Start.
         if (!System.IO.File.Exists(addinExe))
         {
            throw new FileNotFoundException("Could not find DLL" + addinExe);
         }

         var process = new Process
         {
            StartInfo = new ProcessStartInfo()
            {
               FileName = addinExe,
               WorkingDirectory = Path.GetDirectoryName(addinExe),
               CreateNoWindow = !createWindow,
               UseShellExecute = false,
               RedirectStandardOutput = true
            },
         };

         // A custom starter lets the host start the process itself and must return whether it
         // started; otherwise Process.Start is used.
         var hasStarted = processStarter != null
            ? processStarter(process)
            : process.Start();

         if (!hasStarted)
            log.Info.Enqueue($@"Failed to start '{addinExe}', error {process.ExitCode}");
         else if (process.HasExited)
            log.Info.Enqueue($@"Failed to start '{addinExe}', error {process.ExitCode}");
         else
            log.Info.Enqueue($@"Started '{addinExe}'..");

         // Only the first backend response counts; the TrySet calls ignore any later lines.
         var firstReceivedConnectionString
            = new TaskCompletionSource<string>();
         // Attached before BeginOutputReadLine, so no output line is raised before a handler
         // exists.
         process.OutputDataReceived += (sender, args) =>
         {
            // Null arrives when standard output closes before a response line; that faults the task.
            if (args.Data == null)
               firstReceivedConnectionString.TrySetException(new Exception("Did not receive expected response " + Constants.AddinBackendResponse));
            if (string.IsNullOrEmpty(args.Data)) return;
            var data = args.Data;

            log.Info.Enqueue($"Addin output: " + data);

            // Lines without the response prefix are only logged and never complete the task.
            if (!data.StartsWith(Constants.AddinBackendResponse))
               return;

            // Replace removes every occurrence of the prefix, not just the leading one, before
            // trimming.
            var response = data.Replace(Constants.AddinBackendResponse, "").Trim();
            if (string.IsNullOrWhiteSpace(response))
            {
               log.Info.Enqueue("Didn't receive anything?");
               // A prefix with nothing after it faults the task, so the awaiting caller gets an
               // exception instead of an empty address.
               firstReceivedConnectionString.TrySetException(new Exception("Did not receive expected response " + Constants.AddinBackendResponse));
               return;
            }

            firstReceivedConnectionString.TrySetResult(response);
         };
         // Standard output is buffered in the redirected stream until reading begins here, so
         // startup lines are still delivered.
         process.BeginOutputReadLine();

         var task = firstReceivedConnectionString.Task;
         // False means the continuation does not resume on the captured context, so a test
         // runner's main thread is not needed to finish the await.
         const bool doNotInvokeOnThisContextEspeciallyInTestEnvironmentsToAllowReusingUnitTestMainThread = false;
         // There is no timeout: this completes only when a prefixed line arrives or the handler
         // faults the task.
         var address = await task.ConfigureAwait(doNotInvokeOnThisContextEspeciallyInTestEnvironmentsToAllowReusingUnitTestMainThread);

         // The process id is passed so the sender is tied to the launched backend.
         return StartEventSender(address, process.Id);
      }

      /// <summary>
      /// Start a client that is able to send events to the EA addin.
      /// </summary>
      /// <param name="address">The address of the pipe that the addin is listening on.</param>
      /// <param name="addinProcessId">The process id of the EA addin. If you started it inside a process using<see cref="StartAndConnect"/>, the process id will automatically be added.</param>
      public static EAEventSender StartEventSender(string address, int addinProcessId = -1)
      {
         // The address is the pipe name printed by the backend; -1 as process id means no process
         // is known.
         var backend = new MessageRequester(address);
         return new EAEventSender(backend, addinProcessId);
      }
   }
}
