namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Profile dependent constant values of names for profile names in the definition adapter.
    /// </summary>
    public static class ProfileName
    {
        /// <summary>
        /// The name of the WeltaTro profile.
        /// </summary>
        public const string UM = "UM";

        /// <summary>
        /// The name of the WeltaTro profile with EA's prefix for which profile it is.
        /// </summary>
        public const string UMCC = "UM::";



        /// <summary>
        /// The element metadata 10.
        /// </summary>
        public const string ElementMetadata10 = "Element Metadata 1.0";

        /// <summary>
        /// The element metadata 10 CC.
        /// </summary>
        public const string ElementMetadata10CC = "Element Metadata 1.0::";



        /// <summary>
        /// The name of the "EA Specifics" profile.
        /// </summary>
        public const string EaSpecifics10 = "EA Specifics 1.0";

        /// <summary>
        /// The prefixed name of the "EA Specifics" profile with EA's prefix for which profile it is.
        /// </summary>
        public const string EaSpecifics10CC = "EA Specifics 1.0::";
    }
}
