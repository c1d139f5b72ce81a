namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Reference group names of the default profile that DefaultReferenceConstraints keys its
    /// built-in constraints by. As elsewhere in this code (UmlReferenceConstraints), a group name is
    /// the name of the member that stands for it.
    /// </summary>
    internal static class DefaultProfile
    {
        public const string US_AGGREGATION = nameof(US_AGGREGATION), US_ALLOC = nameof(US_ALLOC), US_ANCHOR = nameof(US_ANCHOR),
            US_ANCHOR_OPTIONAL = nameof(US_ANCHOR_OPTIONAL), US_AP_GROUP = nameof(US_AP_GROUP), US_COMPOSITION = nameof(US_COMPOSITION),
            US_CONTROLS = nameof(US_CONTROLS), US_DERIVED_FROM = nameof(US_DERIVED_FROM), US_INVOLVED_IN = nameof(US_INVOLVED_IN),
            US_INVOLVES = nameof(US_INVOLVES), US_IS_OWNED_BY = nameof(US_IS_OWNED_BY), US_OWNED = nameof(US_OWNED), US_OWNS = nameof(US_OWNS),
            US_RELATED = nameof(US_RELATED), US_REQUIRES = nameof(US_REQUIRES), US_UL_GROUP = nameof(US_UL_GROUP), US_UL_USE = nameof(US_UL_USE),
            US_UL_USE_INVERSE = nameof(US_UL_USE_INVERSE), US_UTILIZES = nameof(US_UTILIZES), US_MODEL_UTILIZES = nameof(US_MODEL_UTILIZES),
            US_REF_UTILIZES = nameof(US_REF_UTILIZES), US_IMPLEMENTS = nameof(US_IMPLEMENTS), US_MODEL_IMPLEMENTS = nameof(US_MODEL_IMPLEMENTS),
            US_AP_IMPLEMENTS = nameof(US_AP_IMPLEMENTS), US_AP_UTILIZES = nameof(US_AP_UTILIZES), US_AP_CONTAINS = nameof(US_AP_CONTAINS),
            US_AP_INVOLVES = nameof(US_AP_INVOLVES);
    }
}
