/*
 * Runs a delegate on a new single-threaded apartment thread and blocks the caller until it
 * finishes.
 */
using System.Threading;

namespace AlraNex.Backend.Implementation.Utils;

public class ThreadUtil
{
    public static void RunOnSTAThread(ThreadStart threadStart)
    {
        Thread t = new Thread(() =>
        {
            try
            {
                threadStart();
            }
            catch
            {
                // Not passed back to the caller, as documented above.
            }
        });
        // The apartment state has to be set before Start, or .NET throws.
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        // Join makes the call synchronous.
        t.Join();
    }
}
