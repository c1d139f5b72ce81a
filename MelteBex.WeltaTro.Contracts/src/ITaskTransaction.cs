/*
 * Groups an asynchronous task with a cancellation token and a write task collection.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MelteBex.WeltaTro.Contracts;

public interface ITaskTransaction
{
    CancellationToken CancellationToken { get; }
    Task AsyncTask { get; }
    IWriteTaskCollection WriteTasks { get; }
}
