namespace MelteBex.WeltaTro.Facade
{
    /// <summary>Tag names the facade maintains on model objects.</summary>
    internal static class CauldronMetaInfo
    {
        /// <summary>Last change stamp (round-trip UTC time), as EA's ModifiedDate.</summary>
        public const string LastChanged = "ModifiedDate";
    }
}
