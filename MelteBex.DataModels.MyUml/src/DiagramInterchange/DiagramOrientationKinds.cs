namespace MelteBex.DataModels.MyUml.DiagramInterchange
{
    /// <summary>
    /// DiagramOrientationKinds enumeration
    /// </summary>
    public enum DiagramOrientationKinds
    {
        /// <summary>
        /// None Value
        /// </summary>
        None,

        /// <summary>
        /// Portrait Value
        /// </summary>
        Portrait,

        /// <summary>
        /// Landscape Value
        /// </summary>
        Landscape,

    }
}
