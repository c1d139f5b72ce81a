/*
 * Holds one connection usage record as a flat bag of values and has no behavior beyond storing and
 * returning them. Every property is a plain get/set pair over its own private field, so nothing is
 * computed, checked or kept in step between properties. Callers fill in whichever values they
 * have, and readers get back exactly what was last assigned. Related elements are carried as
 * Identity values, either singly or as sequences, with strings for names and identifiers and bools
 * for flags. Sequence properties start out empty, so a record that was never filled in can still
 * be enumerated without extra checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
 
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and declares no constructor, so every instance starts from the field
    /// initializers below and is filled in only through the property setters.
    /// </summary>
    public class DtoConnectionUsage :IDtoBase
    {
        /// <summary>
        /// Sequence-valued fields are seeded with Enumerable.Empty, so looping over PartDefinition
        /// on a fresh instance runs zero times instead of throwing. That guarantee holds only until
        /// a caller assigns null through the setter, which this class accepts without complaint.
        /// </summary>
        private IEnumerable<Identity> _partDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> PartDefinition
        {
            get
            {
                // If a lazily built LINQ query was assigned, each enumeration of the returned
                // value runs that query again, so two reads can produce different results when the
                // query's source has changed in between.
                return _partDefinition;
            }
            set
            {
                // The setter keeps the sequence object it is given rather than a copy. For
                // example, if a caller assigns a List<Identity> holding a and b and later adds c
                // to that list, this property then yields a, b and c.
                _partDefinition = value;
            }
        }
        /// <summary>
        /// Boolean flags are initialized explicitly to false, which is also the default for bool.
        /// Each flag is stored on its own, so setting one never changes another.
        /// </summary>
        private bool _mayTimeVary = false;
        public bool MayTimeVary
        {
            get
            {
                return _mayTimeVary;
            }
            set
            {
                _mayTimeVary = value;
            }
        }
        /// <summary>
        /// IsReference is not derived from IsComposite or any other flag in this class. Both can be
        /// true at the same time because no setter reads or writes another field.
        /// </summary>
        private bool _isReference = false;
        public bool IsReference
        {
            get
            {
                return _isReference;
            }
            set
            {
                _isReference = value;
            }
        }
        /// <summary>
        /// The empty default can't be added to, because IEnumerable exposes no add operation. To
        /// put values here, assign a new sequence.
        /// </summary>
        private IEnumerable<Identity> _variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant
        {
            get
            {
                return _variant;
            }
            set
            {
                _variant = value;
            }
        }
        /// <summary>
        /// VariantMembership and Variant are separate sequences, and assigning one leaves the other
        /// untouched. A consumer that expects them to line up must see both assigned by the
        /// producer.
        /// </summary>
        private IEnumerable<Identity> _variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership
        {
            get
            {
                return _variantMembership;
            }
            set
            {
                _variantMembership = value;
            }
        }
        /// <summary>
        /// Single-reference fields like this one have no initializer, so a fresh instance holds the
        /// default value of Identity until the setter is called. Unlike the sequence fields, there
        /// is no empty placeholder to fall back on.
        /// </summary>
        private Identity _owningDefinition;
        public Identity OwningDefinition
        {
            get
            {
                return _owningDefinition;
            }
            set
            {
                _owningDefinition = value;
            }
        }
        /// <summary>
        /// OwningUsage sits beside OwningDefinition, and no rule here chooses between them. A
        /// record may carry either one, both or neither.
        /// </summary>
        private Identity _owningUsage;
        public Identity OwningUsage
        {
            get
            {
                return _owningUsage;
            }
            set
            {
                _owningUsage = value;
            }
        }
        /// <summary>
        /// Definition, PartDefinition, ItemDefinition, OccurrenceDefinition and
        /// ConnectionDefinition each live in their own field, so filling one does not fill the
        /// others. Code that reads only Definition will not see values that were assigned only to
        /// PartDefinition.
        /// </summary>
        private IEnumerable<Identity> _definition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Definition
        {
            get
            {
                return _definition;
            }
            set
            {
                _definition = value;
            }
        }
        /// <summary>
        /// Usage is not assembled from the Nested sequences that follow. An Identity appears here
        /// only if the producer assigned it here as well as in its nested category.
        /// </summary>
        private IEnumerable<Identity> _usage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage
        {
            get
            {
                return _usage;
            }
            set
            {
                _usage = value;
            }
        }
        /// <summary>
        /// DirectedUsage is independent of the Direction property further down. Changing the
        /// direction value neither adds anything to this sequence nor removes anything from it.
        /// </summary>
        private IEnumerable<Identity> _directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage
        {
            get
            {
                return _directedUsage;
            }
            set
            {
                _directedUsage = value;
            }
        }
        /// <summary>
        /// The Nested properties from here through NestedMetadata all follow one pattern. Each
        /// starts as an empty sequence and returns whatever was last assigned, duplicates and order
        /// included, because no set semantics or sorting is applied.
        /// </summary>
        private IEnumerable<Identity> _nestedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUsage
        {
            get
            {
                return _nestedUsage;
            }
            set
            {
                _nestedUsage = value;
            }
        }
        /// <summary>
        /// NestedReference is kept apart from IsReference. An empty NestedReference says nothing
        /// about the IsReference flag, and setting the flag does not alter this list.
        /// </summary>
        private IEnumerable<Identity> _nestedReference = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedReference
        {
            get
            {
                return _nestedReference;
            }
            set
            {
                _nestedReference = value;
            }
        }
        /// <summary>
        /// An Identity can be assigned to NestedAttribute and also to any other Nested sequence. No
        /// setter checks that a value belongs to only one category.
        /// </summary>
        private IEnumerable<Identity> _nestedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAttribute
        {
            get
            {
                return _nestedAttribute;
            }
            set
            {
                _nestedAttribute = value;
            }
        }
        /// <summary>
        /// Reading NestedEnumeration on a record whose producer never set it yields an empty
        /// sequence, not null. An empty result therefore cannot tell "no enumerations" apart from
        /// "not filled in".
        /// </summary>
        private IEnumerable<Identity> _nestedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedEnumeration
        {
            get
            {
                return _nestedEnumeration;
            }
            set
            {
                _nestedEnumeration = value;
            }
        }
        /// <summary>
        /// NestedOccurrence does not collect NestedItem, NestedPart or the other categories. Each
        /// sequence holds only what was assigned to it directly.
        /// </summary>
        private IEnumerable<Identity> _nestedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedOccurrence
        {
            get
            {
                return _nestedOccurrence;
            }
            set
            {
                _nestedOccurrence = value;
            }
        }
        /// <summary>
        /// If the same List instance is assigned to NestedItem and to another property, both
        /// properties share that list. A later change made through either reference then shows up
        /// in both.
        /// </summary>
        private IEnumerable<Identity> _nestedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedItem
        {
            get
            {
                return _nestedItem;
            }
            set
            {
                _nestedItem = value;
            }
        }
        /// <summary>
        /// NestedPart is unrelated to PartDefinition within this class, and neither setter updates
        /// the other.
        /// </summary>
        private IEnumerable<Identity> _nestedPart = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPart
        {
            get
            {
                return _nestedPart;
            }
            set
            {
                _nestedPart = value;
            }
        }
        /// <summary>
        /// NestedPort keeps the assigned sequence's order. For a List that is insertion order; for
        /// a HashSet the order is not defined by the collection.
        /// </summary>
        private IEnumerable<Identity> _nestedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPort
        {
            get
            {
                return _nestedPort;
            }
            set
            {
                _nestedPort = value;
            }
        }
        /// <summary>
        /// The sequence holds Identity values, not DtoConnectionUsage instances. Looking those
        /// identities up as records is left to code outside this class.
        /// </summary>
        private IEnumerable<Identity> _nestedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConnection
        {
            get
            {
                return _nestedConnection;
            }
            set
            {
                _nestedConnection = value;
            }
        }
        /// <summary>
        /// NestedFlow has no link to Source or Target below. Those are separate fields with their
        /// own values.
        /// </summary>
        private IEnumerable<Identity> _nestedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedFlow
        {
            get
            {
                return _nestedFlow;
            }
            set
            {
                _nestedFlow = value;
            }
        }
        /// <summary>
        /// NestedInterface is not merged into NestedConnection. A consumer that wants both kinds of
        /// value has to read both properties.
        /// </summary>
        private IEnumerable<Identity> _nestedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedInterface
        {
            get
            {
                return _nestedInterface;
            }
            set
            {
                _nestedInterface = value;
            }
        }
        /// <summary>
        /// NestedAllocation stays empty until assigned, like the other nested sequences. Assigning
        /// null replaces that empty default, and a later foreach over it would then throw.
        /// </summary>
        private IEnumerable<Identity> _nestedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAllocation
        {
            get
            {
                return _nestedAllocation;
            }
            set
            {
                _nestedAllocation = value;
            }
        }
        /// <summary>
        /// NestedAction is held as assigned, so a caller that passes an array and then overwrites
        /// an element changes what this property yields.
        /// </summary>
        private IEnumerable<Identity> _nestedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAction
        {
            get
            {
                return _nestedAction;
            }
            set
            {
                _nestedAction = value;
            }
        }
        /// <summary>
        /// NestedState and NestedTransition are stored separately, so nothing checks that a listed
        /// transition refers to a listed state.
        /// </summary>
        private IEnumerable<Identity> _nestedState = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedState
        {
            get
            {
                return _nestedState;
            }
            set
            {
                _nestedState = value;
            }
        }
        private IEnumerable<Identity> _nestedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedTransition
        {
            get
            {
                return _nestedTransition;
            }
            set
            {
                _nestedTransition = value;
            }
        }
        /// <summary>
        /// NestedCalculation, NestedConstraint and NestedRequirement may contain the same Identity,
        /// because each setter stores its value without looking at the others.
        /// </summary>
        private IEnumerable<Identity> _nestedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCalculation
        {
            get
            {
                return _nestedCalculation;
            }
            set
            {
                _nestedCalculation = value;
            }
        }
        private IEnumerable<Identity> _nestedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConstraint
        {
            get
            {
                return _nestedConstraint;
            }
            set
            {
                _nestedConstraint = value;
            }
        }
        /// <summary>
        /// Enumerating NestedRequirement does not materialize or cache anything in this class. A
        /// lazy sequence therefore runs again on each read.
        /// </summary>
        private IEnumerable<Identity> _nestedRequirement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRequirement
        {
            get
            {
                return _nestedRequirement;
            }
            set
            {
                _nestedRequirement = value;
            }
        }
        /// <summary>
        /// NestedConcern follows the same pattern as its neighbors: empty by default, replaced
        /// wholesale on set, never merged.
        /// </summary>
        private IEnumerable<Identity> _nestedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConcern
        {
            get
            {
                return _nestedConcern;
            }
            set
            {
                _nestedConcern = value;
            }
        }
        /// <summary>
        /// NestedCase does not gather NestedAnalysisCase, NestedVerificationCase or NestedUseCase.
        /// Those three keep their own fields.
        /// </summary>
        private IEnumerable<Identity> _nestedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCase
        {
            get
            {
                return _nestedCase;
            }
            set
            {
                _nestedCase = value;
            }
        }
        private IEnumerable<Identity> _nestedAnalysisCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAnalysisCase
        {
            get
            {
                return _nestedAnalysisCase;
            }
            set
            {
                _nestedAnalysisCase = value;
            }
        }
        /// <summary>
        /// NestedVerificationCase is returned exactly as assigned. Duplicates appear as many times
        /// as the assigned sequence yields them.
        /// </summary>
        private IEnumerable<Identity> _nestedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedVerificationCase
        {
            get
            {
                return _nestedVerificationCase;
            }
            set
            {
                _nestedVerificationCase = value;
            }
        }
        private IEnumerable<Identity> _nestedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUseCase
        {
            get
            {
                return _nestedUseCase;
            }
            set
            {
                _nestedUseCase = value;
            }
        }
        /// <summary>
        /// NestedView and NestedViewpoint are independent. A view listed here does not need a
        /// matching viewpoint for the record to hold it.
        /// </summary>
        private IEnumerable<Identity> _nestedView = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedView
        {
            get
            {
                return _nestedView;
            }
            set
            {
                _nestedView = value;
            }
        }
        private IEnumerable<Identity> _nestedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedViewpoint
        {
            get
            {
                return _nestedViewpoint;
            }
            set
            {
                _nestedViewpoint = value;
            }
        }
        /// <summary>
        /// NestedRendering is another plain pass-through sequence. An empty default and
        /// last-writer-wins assignment are its only rules.
        /// </summary>
        private IEnumerable<Identity> _nestedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRendering
        {
            get
            {
                return _nestedRendering;
            }
            set
            {
                _nestedRendering = value;
            }
        }
        /// <summary>
        /// NestedMetadata ends the run of Nested properties. A new nested category added later
        /// would need its own field and property in the same shape, since nothing enumerates them
        /// generically.
        /// </summary>
        private IEnumerable<Identity> _nestedMetadata = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedMetadata
        {
            get
            {
                return _nestedMetadata;
            }
            set
            {
                _nestedMetadata = value;
            }
        }
        /// <summary>
        /// IsVariation is independent of Variant and VariantMembership, so a record can be flagged
        /// as a variation while both of those sequences are still empty.
        /// </summary>
        private bool _isVariation = false;
        public bool IsVariation
        {
            get
            {
                return _isVariation;
            }
            set
            {
                _isVariation = value;
            }
        }
        /// <summary>
        /// RelatedFeature, ConnectorEnd, SourceFeature and TargetFeature are stored separately.
        /// Nothing here keeps SourceFeature inside RelatedFeature, so a producer that needs that
        /// relation has to assign both.
        /// </summary>
        private IEnumerable<Identity> _relatedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedFeature
        {
            get
            {
                return _relatedFeature;
            }
            set
            {
                _relatedFeature = value;
            }
        }
        private IEnumerable<Identity> _association = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Association
        {
            get
            {
                return _association;
            }
            set
            {
                _association = value;
            }
        }
        /// <summary>
        /// The order of ConnectorEnd is whatever the assigned sequence yields. A producer that
        /// relies on end positions should therefore assign an ordered collection such as a List or
        /// an array.
        /// </summary>
        private IEnumerable<Identity> _connectorEnd = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ConnectorEnd
        {
            get
            {
                return _connectorEnd;
            }
            set
            {
                _connectorEnd = value;
            }
        }
        /// <summary>
        /// SourceFeature holds one Identity while TargetFeature holds a sequence. A connection with
        /// several targets keeps all of them in TargetFeature, and SourceFeature stays at
        /// Identity's default until it is assigned.
        /// </summary>
        private Identity _sourceFeature;
        public Identity SourceFeature
        {
            get
            {
                return _sourceFeature;
            }
            set
            {
                _sourceFeature = value;
            }
        }
        private IEnumerable<Identity> _targetFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TargetFeature
        {
            get
            {
                return _targetFeature;
            }
            set
            {
                _targetFeature = value;
            }
        }
        /// <summary>
        /// DefaultFeaturingType is not chosen from FeaturingType. It keeps only the value a caller
        /// assigned to it.
        /// </summary>
        private Identity _defaultFeaturingType;
        public Identity DefaultFeaturingType
        {
            get
            {
                return _defaultFeaturingType;
            }
            set
            {
                _defaultFeaturingType = value;
            }
        }
        /// <summary>
        /// OwningType is separate from Owner, OwningNamespace and the other owning slots further
        /// down. Setting one does not fill the rest.
        /// </summary>
        private Identity _owningType;
        public Identity OwningType
        {
            get
            {
                return _owningType;
            }
            set
            {
                _owningType = value;
            }
        }
        /// <summary>
        /// IsUnique and IsOrdered are stored values only, and they don't change how this class's
        /// sequences behave. Those sequences keep duplicates and use the assigned order whatever
        /// these flags say.
        /// </summary>
        private bool _isUnique = false;
        public bool IsUnique
        {
            get
            {
                return _isUnique;
            }
            set
            {
                _isUnique = value;
            }
        }
        private bool _isOrdered = false;
        public bool IsOrdered
        {
            get
            {
                return _isOrdered;
            }
            set
            {
                _isOrdered = value;
            }
        }
        /// <summary>
        /// Because this property is named Type, a bare Type in an expression inside this class
        /// refers to the property. System.Type must be written out in full there.
        /// </summary>
        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// OwnedRedefinition and OwnedSubsetting are separate sequences. A value placed in one is
        /// not seen when the other is read.
        /// </summary>
        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition
        {
            get
            {
                return _ownedRedefinition;
            }
            set
            {
                _ownedRedefinition = value;
            }
        }
        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting
        {
            get
            {
                return _ownedSubsetting;
            }
            set
            {
                _ownedSubsetting = value;
            }
        }
        /// <summary>
        /// OwningFeatureMembership is a single Identity and is not looked up in FeatureMembership
        /// or OwnedFeatureMembership. It can hold a value that appears in neither.
        /// </summary>
        private Identity _owningFeatureMembership;
        public Identity OwningFeatureMembership
        {
            get
            {
                return _owningFeatureMembership;
            }
            set
            {
                _owningFeatureMembership = value;
            }
        }
        /// <summary>
        /// IsComposite starts false, so a record built without touching it reports a non-composite
        /// usage even when the source data never stated that.
        /// </summary>
        private bool _isComposite = false;
        public bool IsComposite
        {
            get
            {
                return _isComposite;
            }
            set
            {
                _isComposite = value;
            }
        }
        /// <summary>
        /// IsEnd and EndOwningType are not linked. EndOwningType can hold a value while IsEnd is
        /// false, and clearing IsEnd leaves EndOwningType as it was.
        /// </summary>
        private bool _isEnd = false;
        public bool IsEnd
        {
            get
            {
                return _isEnd;
            }
            set
            {
                _isEnd = value;
            }
        }
        private Identity _endOwningType;
        public Identity EndOwningType
        {
            get
            {
                return _endOwningType;
            }
            set
            {
                _endOwningType = value;
            }
        }
        /// <summary>
        /// OwnedTyping is kept apart from Type. Filling OwnedTyping does not add anything to Type,
        /// and reading Type after setting only OwnedTyping yields an empty sequence.
        /// </summary>
        private IEnumerable<Identity> _ownedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping
        {
            get
            {
                return _ownedTyping;
            }
            set
            {
                _ownedTyping = value;
            }
        }
        /// <summary>
        /// FeaturingType and OwnedTypeFeaturing are independent fields. No setter checks that the
        /// two agree in count or content.
        /// </summary>
        private IEnumerable<Identity> _featuringType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType
        {
            get
            {
                return _featuringType;
            }
            set
            {
                _featuringType = value;
            }
        }
        private IEnumerable<Identity> _ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing
        {
            get
            {
                return _ownedTypeFeaturing;
            }
            set
            {
                _ownedTypeFeaturing = value;
            }
        }
        /// <summary>
        /// IsDerived is a stored flag. Nothing in this class produces any of its values from other
        /// fields, whatever this flag is set to.
        /// </summary>
        private bool _isDerived = false;
        public bool IsDerived
        {
            get
            {
                return _isDerived;
            }
            set
            {
                _isDerived = value;
            }
        }
        /// <summary>
        /// ChainingFeature is returned in the order the assigned sequence yields. For example, a
        /// List holding a then b reads back as a, b, while a HashSet gives no ordering guarantee.
        /// </summary>
        private IEnumerable<Identity> _chainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature
        {
            get
            {
                return _chainingFeature;
            }
            set
            {
                _chainingFeature = value;
            }
        }
        /// <summary>
        /// OwnedFeatureInverting and OwnedFeatureChaining are replaced wholesale on assignment.
        /// Appending one entry means assigning a new sequence that includes the old entries.
        /// </summary>
        private IEnumerable<Identity> _ownedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting
        {
            get
            {
                return _ownedFeatureInverting;
            }
            set
            {
                _ownedFeatureInverting = value;
            }
        }
        private IEnumerable<Identity> _ownedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining
        {
            get
            {
                return _ownedFeatureChaining;
            }
            set
            {
                _ownedFeatureChaining = value;
            }
        }
        /// <summary>
        /// IsPortion and PortionKind are set separately. PortionKind keeps its zero value even when
        /// IsPortion is true, unless a caller assigns it.
        /// </summary>
        private bool _isPortion = false;
        public bool IsPortion
        {
            get
            {
                return _isPortion;
            }
            set
            {
                _isPortion = value;
            }
        }
        /// <summary>
        /// IsVariable and IsConstant can both be true, because each setter writes only its own
        /// field.
        /// </summary>
        private bool _isVariable = false;
        public bool IsVariable
        {
            get
            {
                return _isVariable;
            }
            set
            {
                _isVariable = value;
            }
        }
        private bool _isConstant = false;
        public bool IsConstant
        {
            get
            {
                return _isConstant;
            }
            set
            {
                _isConstant = value;
            }
        }
        /// <summary>
        /// Held as a single Identity beside the OwnedSubsetting sequence. Assigning it does not add
        /// the value to OwnedSubsetting.
        /// </summary>
        private Identity _ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting
        {
            get
            {
                return _ownedReferenceSubsetting;
            }
            set
            {
                _ownedReferenceSubsetting = value;
            }
        }
        /// <summary>
        /// FeatureTarget starts at Identity's default and is never filled from ChainingFeature or
        /// any other field.
        /// </summary>
        private Identity _featureTarget;
        public Identity FeatureTarget
        {
            get
            {
                return _featureTarget;
            }
            set
            {
                _featureTarget = value;
            }
        }
        /// <summary>
        /// CrossFeature and OwnedCrossSubsetting are separate single values. Setting one leaves the
        /// other at whatever it held before.
        /// </summary>
        private Identity _crossFeature;
        public Identity CrossFeature
        {
            get
            {
                return _crossFeature;
            }
            set
            {
                _crossFeature = value;
            }
        }
        /// <summary>
        /// Direction starts as the FeatureDirectionKind value zero because of default. If that enum
        /// has no member with value zero, a fresh record reports an unnamed value, so readers
        /// should not take it as a direction that was deliberately set.
        /// </summary>
        private FeatureDirectionKind _direction = default;
        public FeatureDirectionKind Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
            }
        }
        private Identity _ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting
        {
            get
            {
                return _ownedCrossSubsetting;
            }
            set
            {
                _ownedCrossSubsetting = value;
            }
        }
        /// <summary>
        /// OwnedSpecialization is not built from OwnedSubsetting, OwnedTyping or OwnedRedefinition.
        /// Each of those keeps its own values.
        /// </summary>
        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization
        {
            get
            {
                return _ownedSpecialization;
            }
            set
            {
                _ownedSpecialization = value;
            }
        }
        /// <summary>
        /// OwnedFeatureMembership and FeatureMembership further down are distinct sequences, and
        /// assigning one does not touch the other.
        /// </summary>
        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get
            {
                return _ownedFeatureMembership;
            }
            set
            {
                _ownedFeatureMembership = value;
            }
        }
        /// <summary>
        /// Feature and OwnedFeature are separate fields, so OwnedFeature is not guaranteed to be a
        /// subset of Feature. A value assigned only to OwnedFeature will not appear when Feature is
        /// read.
        /// </summary>
        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature
        {
            get
            {
                return _feature;
            }
            set
            {
                _feature = value;
            }
        }
        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature
        {
            get
            {
                return _ownedFeature;
            }
            set
            {
                _ownedFeature = value;
            }
        }
        /// <summary>
        /// An Identity may appear in both Input and Output, since neither setter checks the other
        /// list.
        /// </summary>
        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input
        {
            get
            {
                return _input;
            }
            set
            {
                _input = value;
            }
        }
        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output
        {
            get
            {
                return _output;
            }
            set
            {
                _output = value;
            }
        }
        /// <summary>
        /// IsAbstract defaults to false, so a record is reported as concrete unless a producer sets
        /// the flag.
        /// </summary>
        private bool _isAbstract = false;
        public bool IsAbstract
        {
            get
            {
                return _isAbstract;
            }
            set
            {
                _isAbstract = value;
            }
        }
        /// <summary>
        /// InheritedMembership is stored, not worked out from Membership and OwnedMembership. It
        /// stays empty until assigned.
        /// </summary>
        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership
        {
            get
            {
                return _inheritedMembership;
            }
            set
            {
                _inheritedMembership = value;
            }
        }
        /// <summary>
        /// EndFeature and OwnedEndFeature are independent. Their values are not compared against
        /// ConnectorEnd or against the IsEnd flag.
        /// </summary>
        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature
        {
            get
            {
                return _endFeature;
            }
            set
            {
                _endFeature = value;
            }
        }
        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
        {
            get
            {
                return _ownedEndFeature;
            }
            set
            {
                _ownedEndFeature = value;
            }
        }
        /// <summary>
        /// IsSufficient is a plain stored flag with no effect on any other property of this class.
        /// </summary>
        private bool _isSufficient = false;
        public bool IsSufficient
        {
            get
            {
                return _isSufficient;
            }
            set
            {
                _isSufficient = value;
            }
        }
        /// <summary>
        /// OwnedConjugator is a single Identity and can be set while IsConjugated stays false.
        /// </summary>
        private Identity _ownedConjugator;
        public Identity OwnedConjugator
        {
            get
            {
                return _ownedConjugator;
            }
            set
            {
                _ownedConjugator = value;
            }
        }
        /// <summary>
        /// IsConjugated is stored, not computed from OwnedConjugator, so the flag can be false
        /// while a conjugator is present, or true while none is.
        /// </summary>
        private bool _isConjugated = false;
        public bool IsConjugated
        {
            get
            {
                return _isConjugated;
            }
            set
            {
                _isConjugated = value;
            }
        }
        /// <summary>
        /// InheritedFeature is not a union of Feature and anything else. It returns only the
        /// sequence that was assigned to it.
        /// </summary>
        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature
        {
            get
            {
                return _inheritedFeature;
            }
            set
            {
                _inheritedFeature = value;
            }
        }
        /// <summary>
        /// Multiplicity holds one Identity and stays at Identity's default until a producer assigns
        /// one.
        /// </summary>
        private Identity _multiplicity;
        public Identity Multiplicity
        {
            get
            {
                return _multiplicity;
            }
            set
            {
                _multiplicity = value;
            }
        }
        /// <summary>
        /// UnioningType and OwnedUnioning, IntersectingType and OwnedIntersecting, and
        /// DifferencingType and OwnedDifferencing each come as two separate fields. Filling one
        /// member of a pair leaves its partner empty.
        /// </summary>
        private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType
        {
            get
            {
                return _unioningType;
            }
            set
            {
                _unioningType = value;
            }
        }
        private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting
        {
            get
            {
                return _ownedIntersecting;
            }
            set
            {
                _ownedIntersecting = value;
            }
        }
        private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType
        {
            get
            {
                return _intersectingType;
            }
            set
            {
                _intersectingType = value;
            }
        }
        private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
        {
            get
            {
                return _ownedUnioning;
            }
            set
            {
                _ownedUnioning = value;
            }
        }
        /// <summary>
        /// OwnedDisjoining has no partner sequence in this class. It is read and written on its
        /// own.
        /// </summary>
        private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining
        {
            get
            {
                return _ownedDisjoining;
            }
            set
            {
                _ownedDisjoining = value;
            }
        }
        /// <summary>
        /// FeatureMembership is not filtered from Membership. It returns exactly what was assigned,
        /// or an empty sequence if nothing was.
        /// </summary>
        private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership
        {
            get
            {
                return _featureMembership;
            }
            set
            {
                _featureMembership = value;
            }
        }
        private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType
        {
            get
            {
                return _differencingType;
            }
            set
            {
                _differencingType = value;
            }
        }
        private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
        {
            get
            {
                return _ownedDifferencing;
            }
            set
            {
                _ownedDifferencing = value;
            }
        }
        /// <summary>
        /// DirectedFeature is independent of Input and Output, so a value listed in either of those
        /// is not added here.
        /// </summary>
        private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature
        {
            get
            {
                return _directedFeature;
            }
            set
            {
                _directedFeature = value;
            }
        }
        /// <summary>
        /// Membership and Member are filled separately by the producer. Nothing here pairs their
        /// elements by index or checks that their counts match.
        /// </summary>
        private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership
        {
            get
            {
                return _membership;
            }
            set
            {
                _membership = value;
            }
        }
        /// <summary>
        /// OwnedImport and ImportedMembership are unrelated fields. One can be non-empty while the
        /// other is empty.
        /// </summary>
        private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
        {
            get
            {
                return _ownedImport;
            }
            set
            {
                _ownedImport = value;
            }
        }
        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member
        {
            get
            {
                return _member;
            }
            set
            {
                _member = value;
            }
        }
        /// <summary>
        /// OwnedMember and OwnedMembership are stored separately. Reading one after assigning only
        /// the other yields an empty sequence.
        /// </summary>
        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
        {
            get
            {
                return _ownedMember;
            }
            set
            {
                _ownedMember = value;
            }
        }
        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
        {
            get
            {
                return _ownedMembership;
            }
            set
            {
                _ownedMembership = value;
            }
        }
        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
        {
            get
            {
                return _importedMembership;
            }
            set
            {
                _importedMembership = value;
            }
        }
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
        /// slots. Setting Owner does not fill the others, so code that walks ownership must read
        /// whichever slot the producer actually set.
        /// </summary>
        private Identity _owningMembership;
        public Identity OwningMembership
        {
            get
            {
                return _owningMembership;
            }
            set
            {
                _owningMembership = value;
            }
        }
        private Identity _owningRelationship;
        public Identity OwningRelationship
        {
            get
            {
                return _owningRelationship;
            }
            set
            {
                _owningRelationship = value;
            }
        }
        private Identity _owningNamespace;
        public Identity OwningNamespace
        {
            get
            {
                return _owningNamespace;
            }
            set
            {
                _owningNamespace = value;
            }
        }
        /// <summary>
        /// ElementId is a plain string with no initializer, so it is null until assigned. Empty or
        /// duplicate identifiers are accepted because the setter does no checking. The class
        /// doesn't override Equals or GetHashCode, so two records with the same ElementId still
        /// compare unequal by reference.
        /// </summary>
        private string _elementId;
        public string ElementId
        {
            get
            {
                return _elementId;
            }
            set
            {
                _elementId = value;
            }
        }
        /// <summary>
        /// OwnedRelationship is not kept in step with OwnedElement or OwnedRelatedElement. Each
        /// sequence reflects only its own last assignment.
        /// </summary>
        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return _ownedRelationship;
            }
            set
            {
                _ownedRelationship = value;
            }
        }
        private Identity _owner;
        public Identity Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }
        /// <summary>
        /// OwnedElement is independent of the Owner field on other records. Nothing here checks
        /// that a listed element points back to this one.
        /// </summary>
        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement
        {
            get
            {
                return _ownedElement;
            }
            set
            {
                _ownedElement = value;
            }
        }
        /// <summary>
        /// Documentation and OwnedAnnotation are separate sequences, and neither includes the
        /// other's values automatically.
        /// </summary>
        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
        {
            get
            {
                return _documentation;
            }
            set
            {
                _documentation = value;
            }
        }
        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return _ownedAnnotation;
            }
            set
            {
                _ownedAnnotation = value;
            }
        }
        /// <summary>
        /// TextualRepresentation holds Identity values, not text. The representations themselves
        /// are not stored in this class.
        /// </summary>
        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return _textualRepresentation;
            }
            set
            {
                _textualRepresentation = value;
            }
        }
        /// <summary>
        /// AliasIds holds raw strings rather than Identity values and starts empty. Nothing removes
        /// duplicates or checks the values against ElementId.
        /// </summary>
        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds
        {
            get
            {
                return _aliasIds;
            }
            set
            {
                _aliasIds = value;
            }
        }
        /// <summary>
        /// DeclaredShortName and ShortName are both stored as given and both start as null.
        /// ShortName is not filled in from DeclaredShortName.
        /// </summary>
        private string _declaredShortName;
        public string DeclaredShortName
        {
            get
            {
                return _declaredShortName;
            }
            set
            {
                _declaredShortName = value;
            }
        }
        /// <summary>
        /// DeclaredName and Name are independent. Setting DeclaredName leaves Name null until it is
        /// assigned too.
        /// </summary>
        private string _declaredName;
        public string DeclaredName
        {
            get
            {
                return _declaredName;
            }
            set
            {
                _declaredName = value;
            }
        }
        private string _shortName;
        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                _shortName = value;
            }
        }
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// QualifiedName is not rebuilt when Name or OwningNamespace change. It keeps whatever
        /// string was last assigned, so a renamed record can carry an outdated qualified name until
        /// the producer sets it again.
        /// </summary>
        private string _qualifiedName;
        public string QualifiedName
        {
            get
            {
                return _qualifiedName;
            }
            set
            {
                _qualifiedName = value;
            }
        }
        /// <summary>
        /// IsImpliedIncluded and IsImplied are separate flags, and neither setter reads or writes
        /// the other.
        /// </summary>
        private bool _isImpliedIncluded = false;
        public bool IsImpliedIncluded
        {
            get
            {
                return _isImpliedIncluded;
            }
            set
            {
                _isImpliedIncluded = value;
            }
        }
        /// <summary>
        /// IsLibraryElement defaults to false and does not affect whether any other property may be
        /// set.
        /// </summary>
        private bool _isLibraryElement = false;
        public bool IsLibraryElement
        {
            get
            {
                return _isLibraryElement;
            }
            set
            {
                _isLibraryElement = value;
            }
        }
        /// <summary>
        /// RelatedElement is not the union of Source and Target. All three are assigned
        /// independently, so a value may appear in one and be absent from the others.
        /// </summary>
        private IEnumerable<Identity> _relatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> RelatedElement
        {
            get
            {
                return _relatedElement;
            }
            set
            {
                _relatedElement = value;
            }
        }
        private IEnumerable<Identity> _target = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }
        private IEnumerable<Identity> _source = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }
        /// <summary>
        /// OwningRelatedElement is a single Identity and is not checked against RelatedElement or
        /// OwnedRelatedElement.
        /// </summary>
        private Identity _owningRelatedElement;
        public Identity OwningRelatedElement
        {
            get
            {
                return _owningRelatedElement;
            }
            set
            {
                _owningRelatedElement = value;
            }
        }
        private IEnumerable<Identity> _ownedRelatedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelatedElement
        {
            get
            {
                return _ownedRelatedElement;
            }
            set
            {
                _ownedRelatedElement = value;
            }
        }
        private bool _isImplied = false;
        public bool IsImplied
        {
            get
            {
                return _isImplied;
            }
            set
            {
                _isImplied = value;
            }
        }
        /// <summary>
        /// ItemDefinition and OccurrenceDefinition are two more definition sequences alongside
        /// PartDefinition and Definition, each filled only by its own setter.
        /// </summary>
        private IEnumerable<Identity> _itemDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ItemDefinition
        {
            get
            {
                return _itemDefinition;
            }
            set
            {
                _itemDefinition = value;
            }
        }
        private IEnumerable<Identity> _occurrenceDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OccurrenceDefinition
        {
            get
            {
                return _occurrenceDefinition;
            }
            set
            {
                _occurrenceDefinition = value;
            }
        }
        /// <summary>
        /// IndividualDefinition is single-valued and is stored without reference to IsIndividual.
        /// Either can be set while the other keeps its default.
        /// </summary>
        private Identity _individualDefinition;
        public Identity IndividualDefinition
        {
            get
            {
                return _individualDefinition;
            }
            set
            {
                _individualDefinition = value;
            }
        }
        private bool _isIndividual = false;
        public bool IsIndividual
        {
            get
            {
                return _isIndividual;
            }
            set
            {
                _isIndividual = value;
            }
        }
        /// <summary>
        /// The property shares its name with its enum type. C# still resolves PortionKind.Member
        /// inside this class to the enum member when such a member exists, so both uses can sit
        /// side by side.
        /// </summary>
        private PortionKind _portionKind = default;
        public PortionKind PortionKind
        {
            get
            {
                return _portionKind;
            }
            set
            {
                _portionKind = value;
            }
        }
        /// <summary>
        /// ConnectionDefinition is the last definition sequence. Like the rest, it starts empty and
        /// is replaced wholesale whenever its setter runs.
        /// </summary>
        private IEnumerable<Identity> _connectionDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ConnectionDefinition
        {
            get
            {
                return _connectionDefinition;
            }
            set
            {
                _connectionDefinition = value;
            }
        }
    }
}
