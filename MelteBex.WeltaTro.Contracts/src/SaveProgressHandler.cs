/*
 * Progress callback with completed and total step counts, plus a connection string.
 */
namespace MelteBex.WeltaTro.Contracts
{
    public delegate void SaveProgressHandler(string connection, long completedSteps, long totalSteps);
}
