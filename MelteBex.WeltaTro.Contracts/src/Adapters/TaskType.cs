namespace MelteBex.WeltaTro.Contracts.Adapters
{
    /// <summary>
    /// Different types of commands for write tasks
    /// </summary>
    public enum TaskType
    {
        /// <summary>
        /// creates the given element
        /// </summary>
        Create,

        /// <summary>
        /// updates the element
        /// </summary>
        Update,

        /// <summary>
        /// deletes the given element
        /// </summary>
        Delete,

        /// <summary>
        ///     Updates the element includingly the force update feature.
        /// </summary>
        ForceUpdate,

        /// <summary>
        /// Element stays unchanged
        /// </summary>
        Unchanged,
    }
}
