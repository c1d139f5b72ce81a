using System.Threading;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro;

/// <summary>
/// Implementation of task transactions for WeltaTro write operations.
/// </summary>
public class TaskTransaction : AbstractTaskTransaction
{
	/// <summary>
	/// Creates a new TaskTransaction instance.
	/// </summary>
	/// <param name="writeTasks">Task executor for all write tasks</param>
	/// <param name="token">Cancellation token for the transaction (optional)</param>
	public TaskTransaction(IWriteTaskCollection writeTasks, CancellationToken token = default) : base(writeTasks, token)
	{
	}
}
