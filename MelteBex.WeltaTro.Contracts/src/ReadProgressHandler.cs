/*
 * Callback that receives progress as completed steps out of total steps.
 */
namespace MelteBex.WeltaTro.Contracts
{
    public delegate void ReadProgressHandler(long completedSteps, long totalSteps);
}
