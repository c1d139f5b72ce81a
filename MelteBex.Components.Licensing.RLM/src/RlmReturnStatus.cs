namespace MelteBex.Components.Licensing.RLM
{
    /// <summary> RLM return status of the native calls; RLM errors are negative. </summary>
    internal enum RlmReturnStatus
    {
        RLM_SUCCESS = 0,
    }
}
