namespace MelteBex.DataModels.MyUml.ProfilesApplication
{
    /// <summary>
    /// TaggedValueAvailabilityTypes enumeration
    /// </summary>
    public enum TaggedValueAvailabilityTypes
    {
        /// <summary>
        /// No status
        /// </summary>
        No,

        /// <summary>
        /// Once status
        /// </summary>
        Once,

        /// <summary>
        /// MultipleTimes status
        /// </summary>
        MultipleTimes,

    }
}
