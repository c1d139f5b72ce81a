/*
 * Maps a perspective to its counterpart, so callers can switch between the diff and merge views
 * with one call.
 */
namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    /// <summary>
    /// PerspectiveExtension.
    /// </summary>
    public static class PerspectiveExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Others the specified perspective.
        /// </summary>
        /// <param name="perspective">The perspective.</param>
        /// <returns>PerspectiveEnum.</returns>
        public static PerspectiveEnum Other(this PerspectiveEnum perspective)
        {
            switch (perspective)
            {
                case PerspectiveEnum.Diff:
                    return PerspectiveEnum.Merge;
                case PerspectiveEnum.Merge:
                    return PerspectiveEnum.Diff;
                // Any value other than Diff or Merge, including one cast from an undefined number,
                // comes back unchanged, so calling Other twice always returns the starting value.
                default:
                    return perspective;
            }
        }

        #endregion
    }
}
