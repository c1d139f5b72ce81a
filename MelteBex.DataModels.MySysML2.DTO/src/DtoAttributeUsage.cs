/*
 * Holds the data of one attribute usage as a flat set of properties: flags, single Identity
 * references, sequences of Identity values, a direction value and several strings. Each property
 * is backed by one private field that its getter returns and its setter overwrites. No accessor
 * computes, validates or updates another, so related fields, such as a name and its declared form
 * or an owned sequence and its wider counterpart, agree only if the code that fills the object
 * makes them agree. Every sequence starts empty and every flag starts false, while the single
 * Identity, string and direction fields start at their type's default. Calls may come in any
 * order, and the only state shared with other objects is the sequence instances handed to the
 * setters, which are kept by reference.
 */
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and declares no constructor, so instances come from the implicit public
    /// parameterless constructor. That constructor runs every field initializer below before any
    /// object-initializer assignments, so a caller can set any subset of properties and leave the
    /// rest at their starting values. The class has no static fields, so separate instances share
    /// nothing except sequence objects a caller assigns to more than one of them.
    /// </summary>
    public class DtoAttributeUsage : IDtoBase
    {
        /// <summary>
        /// Explicitly initialized to false, which equals the value a bool field would get anyway.
        /// </summary>
        private bool mayTimeVary = false;
        /// <summary>
        /// Independent of IsVariable and IsConstant: no setter here reads or changes another flag,
        /// so all three may be true at once, and any rule tying them together has to be kept by the
        /// code that fills this object.
        /// </summary>
        public bool MayTimeVary
        {
            // Each getter in this class only returns its backing field, with no computation,
            // caching or side effect, so reading a property repeatedly is cheap and yields the
            // last value stored.
            get 
            { 
                return this.mayTimeVary;
            }
            // Each setter in this class only overwrites its backing field, with no validation,
            // null check or change notification, so code that watches for updates must learn of
            // them some other way.
            set 
            { 
                this.mayTimeVary = value;
            }
        }

        /// <summary>
        /// Starting empty means a fresh instance can be enumerated without a null check; for
        /// example, Variant.Count() on a new object gives 0 and Variant.Any() gives false.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Variant
        {
            get 
            { 
                return this.variant;
            }
            set 
            { 
                // Keeps the reference it is given rather than a copy, so if a caller assigns a
                // List<Identity> and later adds to that list, Variant shows the added item too.
                // Assigning null replaces the empty default, and the getter then returns null.
                this.variant = value;
            }
        }

        /// <summary>
        /// Held separately from Variant with nothing pairing them: the two sequences may differ in
        /// length and order, and no position in one is known to match a position in the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership
        {
            get 
            { 
                return this.variantMembership;
            }
            set 
            { 
                this.variantMembership = value;
            }
        }

        /// <summary>
        /// Has no initializer, so until set it holds default(Identity), which is null if Identity
        /// is a reference type; consumers must handle that unset value themselves because nothing
        /// here substitutes one.
        /// </summary>
        private Identity owningDefinition;
        public Identity OwningDefinition
        {
            get 
            { 
                return this.owningDefinition;
            }
            set 
            { 
                this.owningDefinition = value;
            }
        }

        /// <summary>
        /// OwningUsage and OwningDefinition are stored side by side with no check between them, so
        /// both, one or neither may be set.
        /// </summary>
        private Identity owningUsage;
        public Identity OwningUsage
        {
            get 
            { 
                return this.owningUsage;
            }
            set 
            { 
                this.owningUsage = value;
            }
        }

        /// <summary>
        /// Returns items exactly as the assigned sequence yields them, with no sorting, filtering
        /// or removal of duplicates, so an input holding the same Identity twice comes back with it
        /// twice.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Definition
        {
            get 
            { 
                return this.definition;
            }
            set 
            { 
                this.definition = value;
            }
        }

        /// <summary>
        /// Usage is not computed from the nested sequences that follow; if a caller wants it to
        /// contain their items, it must assign that combined sequence itself.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Usage
        {
            get 
            { 
                return this.usage;
            }
            set 
            { 
                this.usage = value;
            }
        }

        /// <summary>
        /// Not filtered from Usage by the Direction property: changing Direction leaves this
        /// sequence untouched, and an entry can appear here whatever direction value is stored.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage
        {
            get 
            { 
                return this.directedUsage;
            }
            set 
            { 
                this.directedUsage = value;
            }
        }

        /// <summary>
        /// Each nested sequence from here on sits in its own field, and none is derived from
        /// NestedUsage or from another, so an Identity may appear in several of them or in none.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUsage
        {
            get 
            { 
                return this.nestedUsage;
            }
            set 
            { 
                this.nestedUsage = value;
            }
        }

        /// <summary>
        /// Setting IsReference neither adds to nor clears NestedReference; the flag and this
        /// sequence are written only by their own setters.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedReference
        {
            get 
            { 
                return this.nestedReference;
            }
            set 
            { 
                this.nestedReference = value;
            }
        }

        /// <summary>
        /// NestedAttribute and AttributeDefinition are unrelated fields here; filling one leaves
        /// the other at whatever it held before.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAttribute
        {
            get 
            { 
                return this.nestedAttribute;
            }
            set 
            { 
                this.nestedAttribute = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration
        {
            get 
            { 
                return this.nestedEnumeration;
            }
            set 
            { 
                this.nestedEnumeration = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence
        {
            get 
            { 
                return this.nestedOccurrence;
            }
            set 
            { 
                this.nestedOccurrence = value;
            }
        }

        /// <summary>
        /// Because the property type is IEnumerable, items cannot be added through it. To extend
        /// it, a caller assigns a new sequence, e.g. NestedItem = NestedItem.Append(id), which
        /// builds a deferred wrapper over the old one, so after three such assignments enumeration
        /// walks three nested wrappers.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedItem
        {
            get 
            { 
                return this.nestedItem;
            }
            set 
            { 
                this.nestedItem = value;
            }
        }

        /// <summary>
        /// If a caller assigns a deferred LINQ query, the field holds the query itself, so every
        /// enumeration of NestedPart runs it again against its source as that source stands at that
        /// moment. Calling ToList() before assigning freezes the contents.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPart
        {
            get 
            { 
                return this.nestedPart;
            }
            set 
            { 
                this.nestedPart = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPort
        {
            get 
            { 
                return this.nestedPort;
            }
            set 
            { 
                this.nestedPort = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConnection
        {
            get 
            { 
                return this.nestedConnection;
            }
            set 
            { 
                this.nestedConnection = value;
            }
        }

        /// <summary>
        /// A holder of this object cannot tell from the property whether the sequence is a list, an
        /// array or a query; casting it back to List&lt;Identity&gt; succeeds only when a
        /// List&lt;Identity&gt; was what got assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedFlow
        {
            get 
            { 
                return this.nestedFlow;
            }
            set 
            { 
                this.nestedFlow = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedInterface
        {
            get 
            { 
                return this.nestedInterface;
            }
            set 
            { 
                this.nestedInterface = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAllocation
        {
            get 
            { 
                return this.nestedAllocation;
            }
            set 
            { 
                this.nestedAllocation = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAction
        {
            get 
            { 
                return this.nestedAction;
            }
            set 
            { 
                this.nestedAction = value;
            }
        }

        /// <summary>
        /// NestedState and NestedTransition are separate fields, and nothing checks a transition
        /// listed in one against the states listed in the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedState
        {
            get 
            { 
                return this.nestedState;
            }
            set 
            { 
                this.nestedState = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedTransition
        {
            get 
            { 
                return this.nestedTransition;
            }
            set 
            { 
                this.nestedTransition = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCalculation
        {
            get 
            { 
                return this.nestedCalculation;
            }
            set 
            { 
                this.nestedCalculation = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConstraint
        {
            get 
            { 
                return this.nestedConstraint;
            }
            set 
            { 
                this.nestedConstraint = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRequirement
        {
            get 
            { 
                return this.nestedRequirement;
            }
            set 
            { 
                this.nestedRequirement = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConcern
        {
            get 
            { 
                return this.nestedConcern;
            }
            set 
            { 
                this.nestedConcern = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCase
        {
            get 
            { 
                return this.nestedCase;
            }
            set 
            { 
                this.nestedCase = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase
        {
            get 
            { 
                return this.nestedAnalysisCase;
            }
            set 
            { 
                this.nestedAnalysisCase = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase
        {
            get 
            { 
                return this.nestedVerificationCase;
            }
            set 
            { 
                this.nestedVerificationCase = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUseCase
        {
            get 
            { 
                return this.nestedUseCase;
            }
            set 
            { 
                this.nestedUseCase = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedView
        {
            get 
            { 
                return this.nestedView;
            }
            set 
            { 
                this.nestedView = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint
        {
            get 
            { 
                return this.nestedViewpoint;
            }
            set 
            { 
                this.nestedViewpoint = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRendering
        {
            get 
            { 
                return this.nestedRendering;
            }
            set 
            { 
                this.nestedRendering = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedMetadata
        {
            get 
            { 
                return this.nestedMetadata;
            }
            set 
            { 
                this.nestedMetadata = value;
            }
        }

        /// <summary>
        /// IsVariation is not set from Variant being non-empty: a caller can leave the flag false
        /// while Variant holds items, or set it true while Variant is empty.
        /// </summary>
        private bool isVariation = false;
        public bool IsVariation
        {
            get 
            { 
                return this.isVariation;
            }
            set 
            { 
                this.isVariation = value;
            }
        }

        /// <summary>
        /// OwningType, OwningDefinition and OwningUsage are three separate fields, and setting one
        /// never fills the others.
        /// </summary>
        private Identity owningType;
        public Identity OwningType
        {
            get 
            { 
                return this.owningType;
            }
            set 
            { 
                this.owningType = value;
            }
        }

        /// <summary>
        /// Unlike most flags here, isUnique and isOrdered have no initializer, yet they still start
        /// false because that is the default for a bool field; removing the other flags'
        /// initializers would not change any starting value.
        /// </summary>
        private bool isUnique;
        public bool IsUnique
        {
            get 
            { 
                return this.isUnique;
            }
            set 
            { 
                this.isUnique = value;
            }
        }

        private bool isOrdered;
        public bool IsOrdered
        {
            get 
            { 
                return this.isOrdered;
            }
            set 
            { 
                this.isOrdered = value;
            }
        }

        /// <summary>
        /// Type holds a sequence rather than a single value and is not rebuilt from OwnedTyping or
        /// Definition; each of these is filled on its own.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get 
            { 
                return this.type;
            }
            set 
            { 
                this.type = value;
            }
        }

        /// <summary>
        /// OwnedRedefinition and OwnedSubsetting are stored separately and are not merged into
        /// OwnedSpecialization, which has its own field further down.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get 
            { 
                return this.ownedRedefinition;
            }
            set 
            { 
                this.ownedRedefinition = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get 
            { 
                return this.ownedSubsetting;
            }
            set 
            { 
                this.ownedSubsetting = value;
            }
        }

        /// <summary>
        /// OwningFeatureMembership is a single Identity, while FeatureMembership and
        /// OwnedFeatureMembership are sequences; nothing checks that the single value appears in
        /// either sequence.
        /// </summary>
        private Identity owningFeatureMembership;
        public Identity OwningFeatureMembership
        {
            get 
            { 
                return this.owningFeatureMembership;
            }
            set 
            { 
                this.owningFeatureMembership = value;
            }
        }

        /// <summary>
        /// IsComposite and IsReference are separate flags with no rule between them here, so both
        /// can be true, or both false, at the same time.
        /// </summary>
        private bool isComposite = false;
        public bool IsComposite
        {
            get 
            { 
                return this.isComposite;
            }
            set 
            { 
                this.isComposite = value;
            }
        }

        /// <summary>
        /// Setting IsEnd to true neither requires nor sets EndOwningType, and EndOwningType may
        /// hold a value while IsEnd is false.
        /// </summary>
        private bool isEnd = false;
        public bool IsEnd
        {
            get 
            { 
                return this.isEnd;
            }
            set 
            { 
                this.isEnd = value;
            }
        }

        private Identity endOwningType;
        public Identity EndOwningType
        {
            get 
            { 
                return this.endOwningType;
            }
            set 
            { 
                this.endOwningType = value;
            }
        }

        /// <summary>
        /// Nothing checks that entries in OwnedTyping also appear in Type, so an Identity may be
        /// listed here alone.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get 
            { 
                return this.ownedTyping;
            }
            set 
            { 
                this.ownedTyping = value;
            }
        }

        /// <summary>
        /// FeaturingType and OwnedTypeFeaturing are independent sequences, so the count of one says
        /// nothing about the count of the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get 
            { 
                return this.featuringType;
            }
            set 
            { 
                this.featuringType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get 
            { 
                return this.ownedTypeFeaturing;
            }
            set 
            { 
                this.ownedTypeFeaturing = value;
            }
        }

        /// <summary>
        /// IsDerived is only a stored flag; no property here is computed from it or recalculated
        /// when it changes.
        /// </summary>
        private bool isDerived = false;
        public bool IsDerived
        {
            get 
            { 
                return this.isDerived;
            }
            set 
            { 
                this.isDerived = value;
            }
        }

        /// <summary>
        /// Keeps the order in which the assigned sequence yields its items; the object never
        /// reorders them, so the order the producer used is the order every consumer sees.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get 
            { 
                return this.chainingFeature;
            }
            set 
            { 
                this.chainingFeature = value;
            }
        }

        /// <summary>
        /// OwnedFeatureInverting and OwnedFeatureChaining are separate fields, and neither is
        /// derived from ChainingFeature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get 
            { 
                return this.ownedFeatureInverting;
            }
            set 
            { 
                this.ownedFeatureInverting = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get 
            { 
                return this.ownedFeatureChaining;
            }
            set 
            { 
                this.ownedFeatureChaining = value;
            }
        }

        private bool isPortion = false;
        public bool IsPortion
        {
            get 
            { 
                return this.isPortion;
            }
            set 
            { 
                this.isPortion = value;
            }
        }

        private bool isVariable = false;
        public bool IsVariable
        {
            get 
            { 
                return this.isVariable;
            }
            set 
            { 
                this.isVariable = value;
            }
        }

        private bool isConstant = false;
        public bool IsConstant
        {
            get 
            { 
                return this.isConstant;
            }
            set 
            { 
                this.isConstant = value;
            }
        }

        /// <summary>
        /// OwnedReferenceSubsetting is a single Identity rather than a sequence and is not checked
        /// against OwnedSubsetting, so it may name something absent from that sequence.
        /// </summary>
        private Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting
        {
            get 
            { 
                return this.ownedReferenceSubsetting;
            }
            set 
            { 
                this.ownedReferenceSubsetting = value;
            }
        }

        /// <summary>
        /// FeatureTarget stays at default(Identity) until assigned; reading it never falls back to
        /// this object or to any other field.
        /// </summary>
        private Identity featureTarget;
        public Identity FeatureTarget
        {
            get 
            { 
                return this.featureTarget;
            }
            set 
            { 
                this.featureTarget = value;
            }
        }

        /// <summary>
        /// CrossFeature and OwnedCrossSubsetting are set independently, so assigning one leaves the
        /// other at its default.
        /// </summary>
        private Identity crossFeature;
        public Identity CrossFeature
        {
            get 
            { 
                return this.crossFeature;
            }
            set 
            { 
                this.crossFeature = value;
            }
        }

        /// <summary>
        /// Has no initializer, so it starts at default(FeatureDirectionKind); a reader cannot tell
        /// an unset direction from one explicitly set to that same default value.
        /// </summary>
        private FeatureDirectionKind direction;
        public FeatureDirectionKind Direction
        {
            get 
            { 
                return this.direction;
            }
            set 
            { 
                this.direction = value;
            }
        }

        private Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting
        {
            get 
            { 
                return this.ownedCrossSubsetting;
            }
            set 
            { 
                this.ownedCrossSubsetting = value;
            }
        }

        /// <summary>
        /// OwnedSpecialization is not built from OwnedSubsetting, OwnedRedefinition or OwnedTyping;
        /// a caller that wants their entries included must place them in this sequence too.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get 
            { 
                return this.ownedSpecialization;
            }
            set 
            { 
                this.ownedSpecialization = value;
            }
        }

        /// <summary>
        /// OwnedFeatureMembership and FeatureMembership are separate, and nothing here merges the
        /// owned entries into the wider one.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get 
            { 
                return this.ownedFeatureMembership;
            }
            set 
            { 
                this.ownedFeatureMembership = value;
            }
        }

        /// <summary>
        /// Feature and OwnedFeature are independent sequences, so OwnedFeature may hold items that
        /// Feature lacks; any subset rule between them is left to the producer.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get 
            { 
                return this.feature;
            }
            set 
            { 
                this.feature = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get 
            { 
                return this.ownedFeature;
            }
            set 
            { 
                this.ownedFeature = value;
            }
        }

        /// <summary>
        /// Input and Output are not filtered from DirectedFeature or chosen by Direction; each
        /// holds exactly what was last assigned to it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get 
            { 
                return this.input;
            }
            set 
            { 
                this.input = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get 
            { 
                return this.output;
            }
            set 
            { 
                this.output = value;
            }
        }

        /// <summary>
        /// Because IsAbstract starts false, an instance built without setting it reads as not
        /// abstract even when the source data never carried the value.
        /// </summary>
        private bool isAbstract = false;
        public bool IsAbstract
        {
            get 
            { 
                return this.isAbstract;
            }
            set 
            { 
                this.isAbstract = value;
            }
        }

        /// <summary>
        /// InheritedMembership and InheritedFeature are stored, not computed by walking any
        /// specialization, so they are only as current as their last assignment.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get 
            { 
                return this.inheritedMembership;
            }
            set 
            { 
                this.inheritedMembership = value;
            }
        }

        /// <summary>
        /// EndFeature and OwnedEndFeature are not filled from the IsEnd flag of anything; a caller
        /// must assign them directly.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get 
            { 
                return this.endFeature;
            }
            set 
            { 
                this.endFeature = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get 
            { 
                return this.ownedEndFeature;
            }
            set 
            { 
                this.ownedEndFeature = value;
            }
        }

        private bool isSufficient = false;
        public bool IsSufficient
        {
            get 
            { 
                return this.isSufficient;
            }
            set 
            { 
                this.isSufficient = value;
            }
        }

        /// <summary>
        /// OwnedConjugator is a single Identity and IsConjugated is a separate flag; setting the
        /// conjugator does not make IsConjugated true, so a reader must not infer one from the
        /// other.
        /// </summary>
        private Identity ownedConjugator;
        public Identity OwnedConjugator
        {
            get 
            { 
                return this.ownedConjugator;
            }
            set 
            { 
                this.ownedConjugator = value;
            }
        }

        private bool isConjugated = false;
        public bool IsConjugated
        {
            get 
            { 
                return this.isConjugated;
            }
            set 
            { 
                this.isConjugated = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get 
            { 
                return this.inheritedFeature;
            }
            set 
            { 
                this.inheritedFeature = value;
            }
        }

        private Identity multiplicity;
        public Identity Multiplicity
        {
            get 
            { 
                return this.multiplicity;
            }
            set 
            { 
                this.multiplicity = value;
            }
        }

        /// <summary>
        /// UnioningType and OwnedUnioning, IntersectingType and OwnedIntersecting, and
        /// DifferencingType and OwnedDifferencing are kept as six separate fields, and neither
        /// member of any pair is derived from the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get 
            { 
                return this.unioningType;
            }
            set 
            { 
                this.unioningType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get 
            { 
                return this.ownedIntersecting;
            }
            set 
            { 
                this.ownedIntersecting = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get 
            { 
                return this.intersectingType;
            }
            set 
            { 
                this.intersectingType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get 
            { 
                return this.ownedUnioning;
            }
            set 
            { 
                this.ownedUnioning = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get 
            { 
                return this.ownedDisjoining;
            }
            set 
            { 
                this.ownedDisjoining = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get 
            { 
                return this.featureMembership;
            }
            set 
            { 
                this.featureMembership = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get 
            { 
                return this.differencingType;
            }
            set 
            { 
                this.differencingType = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get 
            { 
                return this.ownedDifferencing;
            }
            set 
            { 
                this.ownedDifferencing = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get 
            { 
                return this.directedFeature;
            }
            set 
            { 
                this.directedFeature = value;
            }
        }

        /// <summary>
        /// Membership is not the union of OwnedMembership, ImportedMembership and
        /// InheritedMembership; each of the four fields is filled on its own, so they can disagree.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get 
            { 
                return this.membership;
            }
            set 
            { 
                this.membership = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get 
            { 
                return this.ownedImport;
            }
            set 
            { 
                this.ownedImport = value;
            }
        }

        /// <summary>
        /// Member and OwnedMember are independent; for example, assigning three items to
        /// OwnedMember leaves Member.Count() at 0 until Member is assigned too.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get 
            { 
                return this.member;
            }
            set 
            { 
                this.member = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get 
            { 
                return this.ownedMember;
            }
            set 
            { 
                this.ownedMember = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get 
            { 
                return this.ownedMembership;
            }
            set 
            { 
                this.ownedMembership = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get 
            { 
                return this.importedMembership;
            }
            set 
            { 
                this.importedMembership = value;
            }
        }

        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four single-value
        /// fields with no link between them; each starts at default(Identity) and changes only
        /// through its own setter.
        /// </summary>
        private Identity owningMembership;
        public Identity OwningMembership
        {
            get 
            { 
                return this.owningMembership;
            }
            set 
            { 
                this.owningMembership = value;
            }
        }

        private Identity owningRelationship;
        public Identity OwningRelationship
        {
            get 
            { 
                return this.owningRelationship;
            }
            set 
            { 
                this.owningRelationship = value;
            }
        }

        private Identity owningNamespace;
        public Identity OwningNamespace
        {
            get 
            { 
                return this.owningNamespace;
            }
            set 
            { 
                this.owningNamespace = value;
            }
        }

        /// <summary>
        /// ElementId is a plain string that starts null, and nothing checks its format or
        /// uniqueness. Two instances with the same ElementId are still unequal under Equals,
        /// because the class does not override it and keeps object's reference comparison.
        /// </summary>
        private string elementId;
        public string ElementId
        {
            get 
            { 
                return this.elementId;
            }
            set 
            { 
                this.elementId = value;
            }
        }

        /// <summary>
        /// OwnedRelationship and OwnedElement are stored separately, so assigning a new sequence to
        /// one does not change the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get 
            { 
                return this.ownedRelationship;
            }
            set 
            { 
                this.ownedRelationship = value;
            }
        }

        private Identity owner;
        public Identity Owner
        {
            get 
            { 
                return this.owner;
            }
            set 
            { 
                this.owner = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get 
            { 
                return this.ownedElement;
            }
            set 
            { 
                this.ownedElement = value;
            }
        }

        /// <summary>
        /// Documentation is not drawn from OwnedAnnotation; the two may overlap or differ as the
        /// producer chose.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get 
            { 
                return this.documentation;
            }
            set 
            { 
                this.documentation = value;
            }
        }

        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get 
            { 
                return this.ownedAnnotation;
            }
            set 
            { 
                this.ownedAnnotation = value;
            }
        }

        /// <summary>
        /// TextualRepresentation holds Identity values, not strings, so no text is stored in this
        /// object under that name.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get 
            { 
                return this.textualRepresentation;
            }
            set 
            { 
                this.textualRepresentation = value;
            }
        }

        /// <summary>
        /// AliasIds is the only sequence of strings here; it follows the same rules as the Identity
        /// sequences for stored references and for null.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get 
            { 
                return this.aliasIds;
            }
            set 
            { 
                this.aliasIds = value;
            }
        }

        /// <summary>
        /// DeclaredShortName starts null and is not copied into ShortName; a reader that wants a
        /// short name must check whichever of the two the producer filled.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName
        {
            get 
            { 
                return this.declaredShortName;
            }
            set 
            { 
                this.declaredShortName = value;
            }
        }

        /// <summary>
        /// DeclaredName and Name are separate fields; for example, setting DeclaredName = "mass"
        /// leaves Name null until Name is assigned too.
        /// </summary>
        private string declaredName;
        public string DeclaredName
        {
            get 
            { 
                return this.declaredName;
            }
            set 
            { 
                this.declaredName = value;
            }
        }

        private string shortName;
        public string ShortName
        {
            get 
            { 
                return this.shortName;
            }
            set 
            { 
                this.shortName = value;
            }
        }

        private string name;
        public string Name
        {
            get 
            { 
                return this.name;
            }
            set 
            { 
                this.name = value;
            }
        }

        /// <summary>
        /// QualifiedName is not built from OwningNamespace and Name; it stays null until assigned,
        /// even when both of those are set.
        /// </summary>
        private string qualifiedName;
        public string QualifiedName
        {
            get 
            { 
                return this.qualifiedName;
            }
            set 
            { 
                this.qualifiedName = value;
            }
        }

        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement start false and are set only by their own
        /// setters, and no other property reads them.
        /// </summary>
        private bool isImpliedIncluded = false;
        public bool IsImpliedIncluded
        {
            get 
            { 
                return this.isImpliedIncluded;
            }
            set 
            { 
                this.isImpliedIncluded = value;
            }
        }

        private bool isLibraryElement = false;
        public bool IsLibraryElement
        {
            get 
            { 
                return this.isLibraryElement;
            }
            set 
            { 
                this.isLibraryElement = value;
            }
        }

        /// <summary>
        /// AttributeDefinition and Definition are filled separately: setting Definition leaves
        /// AttributeDefinition empty, and the reverse.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> attributeDefinition = Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> AttributeDefinition
        {
            get 
            { 
                return this.attributeDefinition;
            }
            set 
            { 
                this.attributeDefinition = value;
            }
        }

        /// <summary>
        /// The class defines nothing beyond property accessors, so any behavior beyond storing and
        /// returning these values comes from the code that uses the object.
        /// </summary>
        private bool isReference = false;
        public bool IsReference
        {
            get 
            { 
                return this.isReference;
            }
            set 
            { 
                this.isReference = value;
            }
        }

    }
}
