using System;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// The reference constraints variable that indicates what rules of constraints should be applied.
    /// </summary>
    [Flags]
    [Serializable]
    public enum ReferenceConstraints : int
    {
        /// <summary>
        /// The default reference constraints.
        /// </summary>
        Default = IndependentExistence,
        /// <summary>
        /// The independent references.
        /// </summary>
        IndependentExistence = 0,
        /// <summary>
        /// The existential existence.
        /// </summary>
        ExistentialExistence = 1,
        /// <summary>
        /// The reverse existential existence.
        /// </summary>
        ReverseExistentialExistence = 2,
        /// <summary>
        /// The entangled existence.
        /// </summary>
        EntangledExistence = 3,
        /// <summary>
        /// The update.
        /// </summary>
        Update = 4,
        /// <summary>
        /// The reverse update.
        /// </summary>
        ReverseUpdate = 8,
        /// <summary>
        /// The entangled update.
        /// </summary>
        EntangledUpdate = 12,
        /// <summary>
        /// The single reference.
        /// </summary>
        SingleReference = 16,
        /// <summary>
        /// The integral feature.
        /// </summary>
        IntegralFeature = 32,
        /// <summary>
        /// The reverse integral feature.
        /// </summary>
        ReverseIntegralFeature = 64,
        /// <summary>
        /// The entangled integral feature.
        /// </summary>
        EntangledIntegralFeature = 96,
        /// <summary>
        /// The impact.
        /// </summary>
        Impact = 128,
        /// <summary>
        /// The reverse impact.
        /// </summary>
        ReverseImpact = 256,
        /// <summary>
        /// Forced update during syncing
        /// </summary>
        RequiredForUpdate = 512,

        // Names used by the WeltaTro core (016) for the flags above.
        None = IndependentExistence,
        IsChildOfSource = ExistentialExistence,
        IsParentOfTarget = ReverseExistentialExistence,
        SingleTarget = SingleReference,
        Containment = IsParentOfTarget,
        Imported = IsChildOfSource,
        AllConstraints = 1023,
        NoDependants = AllConstraints & ~(ReverseExistentialExistence | ReverseUpdate | ReverseIntegralFeature | ReverseImpact),
        NoHarvestingAndNoDependants = NoDependants & ~IntegralFeature,
        Unique = SingleReference,
        Aggregation = IntegralFeature,
        Composition = ExistentialExistence,
        IsAggregation = Aggregation,

        // Names used by the MMS JSON writer (076): owned = the source is owned by the target
        // (owner references); shallow/unordered follow no further references.
        Owned = IsChildOfSource,
        Shallow = None,
        Unordered = None,

        // Names used by the EA database writer (021) for its diff views: all references, and the
        // outgoing (containment) and incoming (imported) ones.
        All = AllConstraints,
        Public = Containment,
        Private = Imported,

        // Names used by the diff and merge engine (027): strong = the source needs the target,
        // cascade = the target needs the source, weak = a source update needs the target;
        // association members and directed relations are the feature and impact links. The engine
        // tests Cascade | Entangled as "one of", so Entangled (both flags) is named by the flag a
        // merely strong reference (the owner link) lacks.
        Strong = ExistentialExistence,
        Cascade = ReverseExistentialExistence,
        Entangled = ReverseExistentialExistence,
        Weak = Update,
        AssociationMember = IntegralFeature,
        DirectedRelation = Impact,
    }
}
