namespace MelteBex.DataModels.MyUml.DiagramInterchange
{
    /// <summary>
    /// DiagramTypes enumeration
    /// </summary>
    public enum DiagramTypes
    {
        /// <summary>
        /// None status
        /// </summary>
        None,

        /// <summary>
        /// Activity status
        /// </summary>
        Activity,

        /// <summary>
        /// Analysis status
        /// </summary>
        Analysis,

        /// <summary>
        /// Collaboration status
        /// </summary>
        Collaboration,

        /// <summary>
        /// Component status
        /// </summary>
        Component,

        /// <summary>
        /// CompositeStructure status
        /// </summary>
        CompositeStructure,

        /// <summary>
        /// Custom status
        /// </summary>
        Custom,

        /// <summary>
        /// Deployment status
        /// </summary>
        Deployment,

        /// <summary>
        /// InteractionOverview status
        /// </summary>
        InteractionOverview,

        /// <summary>
        /// Logical status
        /// </summary>
        Logical,

        /// <summary>
        /// Object status
        /// </summary>
        Object,

        /// <summary>
        /// Package status
        /// </summary>
        Package,

        /// <summary>
        /// Sequence status
        /// </summary>
        Sequence,

        /// <summary>
        /// Statechart status
        /// </summary>
        Statechart,

        /// <summary>
        /// Timing status
        /// </summary>
        Timing,

        /// <summary>
        /// UseCase status
        /// </summary>
        UseCase,

    }
}
