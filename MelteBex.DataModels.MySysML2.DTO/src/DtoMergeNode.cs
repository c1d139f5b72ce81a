/*
 * Holds one node's values as plain data: sequences of Identity references, single Identity
 * references, flags, strings and two further typed values, each kept in a private field behind a
 * get/set property. Every getter returns its field unchanged and every setter stores the given
 * value as is, with no validation, copying, conversion or change notice, so there is no call order
 * to respect and no state shared between instances. Sequence fields start as empty sequences,
 * Identity and string fields start as null, and the remaining fields start at their type's
 * default. No property is computed from another, so related values agree only if whoever fills the
 * object makes them agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so an instance starts with every field at
    /// its initial value and is filled afterwards through setters, for example with an object
    /// initializer.
    /// </summary>
    public class DtoMergeNode : IDtoBase
    {
        /// <summary>
        /// Starts as an empty sequence rather than null, so a consumer can enumerate
        /// ActionDefinition on a fresh instance without a null check; that holds only until a
        /// setter stores null.
        /// </summary>
        private IEnumerable<Identity> actionDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ActionDefinition
        {
            get
            {
                return actionDefinition;
            }
            set
            {
                // Keeps the caller's reference without copying: assigning a List<Identity> holding
                // a and b, then adding c to that same list, makes this getter yield a, b, c.
                actionDefinition = value;
            }
        }

        /// <summary>
        /// Independent of ActionDefinition and Definition; setting any one of them leaves the
        /// others untouched, so any overlap between them depends on the filler.
        /// </summary>
        private IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Behavior
        {
            get
            {
                return behavior;
            }
            set
            {
                behavior = value;
            }
        }

        /// <summary>
        /// Accepts any order and any duplicates: a sequence of x, x, y is returned exactly as x, x,
        /// y.
        /// </summary>
        private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter
        {
            get
            {
                return parameter;
            }
            set
            {
                // If a deferred LINQ query is assigned here, it runs again on each enumeration of
                // Parameter, so two reads can differ when the query's source changes in between.
                parameter = value;
            }
        }

        /// <summary>
        /// Kept apart from the single IndividualDefinition reference below; nothing here requires
        /// that reference to appear in this sequence.
        /// </summary>
        private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OccurrenceDefinition
        {
            get
            {
                return occurrenceDefinition;
            }
            set
            {
                occurrenceDefinition = value;
            }
        }

        /// <summary>
        /// Has no initializer, so it reads null until set; null then means either never set or
        /// deliberately cleared, and a reader cannot tell which.
        /// </summary>
        private Identity individualDefinition;
        public Identity IndividualDefinition
        {
            get
            {
                return individualDefinition;
            }
            set
            {
                individualDefinition = value;
            }
        }

        /// <summary>
        /// Not linked to IndividualDefinition: the flag can be true while that reference is null,
        /// or false while it is set.
        /// </summary>
        private bool isIndividual;
        public bool IsIndividual
        {
            get
            {
                return isIndividual;
            }
            set
            {
                isIndividual = value;
            }
        }

        /// <summary>
        /// Has no initializer, so a fresh instance holds the default of the PortionKind type, and
        /// that same value is returned whether it was assigned or not.
        /// </summary>
        private PortionKind portionKind;
        public PortionKind PortionKind
        {
            get
            {
                return portionKind;
            }
            set
            {
                portionKind = value;
            }
        }

        /// <summary>
        /// Stored apart from Owner, OwningNamespace and the other owning references further down;
        /// setting one updates none of the others.
        /// </summary>
        private Identity owningType;
        public Identity OwningType
        {
            get
            {
                return owningType;
            }
            set
            {
                owningType = value;
            }
        }

        /// <summary>
        /// Only recorded: it has no effect on storage, so setting it true removes no duplicates
        /// from Type or from any other sequence here.
        /// </summary>
        private bool isUnique;
        public bool IsUnique
        {
            get
            {
                return isUnique;
            }
            set
            {
                isUnique = value;
            }
        }

        /// <summary>
        /// Likewise only recorded; every sequence keeps the order its source had, whether this flag
        /// is true or false.
        /// </summary>
        private bool isOrdered;
        public bool IsOrdered
        {
            get
            {
                return isOrdered;
            }
            set
            {
                isOrdered = value;
            }
        }

        /// <summary>
        /// Separate from OwnedTyping; filling one does not fill the other, so a consumer reading
        /// both may see different contents.
        /// </summary>
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Empty by default; a consumer cannot tell this default from an explicitly assigned empty
        /// list, since both enumerate to nothing.
        /// </summary>
        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition
        {
            get
            {
                return ownedRedefinition;
            }
            set
            {
                ownedRedefinition = value;
            }
        }

        /// <summary>
        /// Held apart from the single-valued OwnedReferenceSubsetting and OwnedCrossSubsetting;
        /// neither of those is added to this sequence automatically.
        /// </summary>
        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting
        {
            get
            {
                return ownedSubsetting;
            }
            set
            {
                ownedSubsetting = value;
            }
        }

        /// <summary>
        /// Null until assigned; unlike the sequence fields it gets no empty placeholder, so readers
        /// of this value need a null check.
        /// </summary>
        private Identity owningFeatureMembership;
        public Identity OwningFeatureMembership
        {
            get
            {
                return owningFeatureMembership;
            }
            set
            {
                owningFeatureMembership = value;
            }
        }

        /// <summary>
        /// Defaults to false, so an instance filled without this flag reads the same as one where
        /// it was set to false.
        /// </summary>
        private bool isComposite;
        public bool IsComposite
        {
            get
            {
                return isComposite;
            }
            set
            {
                isComposite = value;
            }
        }

        /// <summary>
        /// Not tied to EndOwningType: true with a null EndOwningType, or false with one set, are
        /// both accepted as they are.
        /// </summary>
        private bool isEnd;
        public bool IsEnd
        {
            get
            {
                return isEnd;
            }
            set
            {
                isEnd = value;
            }
        }

        /// <summary>
        /// May hold the same Identity as OwningType or a different one; nothing here compares the
        /// two.
        /// </summary>
        private Identity endOwningType;
        public Identity EndOwningType
        {
            get
            {
                return endOwningType;
            }
            set
            {
                endOwningType = value;
            }
        }

        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTyping
        {
            get
            {
                return ownedTyping;
            }
            set
            {
                ownedTyping = value;
            }
        }

        /// <summary>
        /// Independent of OwnedTypeFeaturing below; each sequence is stored exactly as given and
        /// neither is derived from the other.
        /// </summary>
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeaturingType
        {
            get
            {
                return featuringType;
            }
            set
            {
                featuringType = value;
            }
        }

        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTypeFeaturing
        {
            get
            {
                return ownedTypeFeaturing;
            }
            set
            {
                ownedTypeFeaturing = value;
            }
        }

        /// <summary>
        /// A stored flag only; setting it true does not make any property of this class computed
        /// from others.
        /// </summary>
        private bool isDerived;
        public bool IsDerived
        {
            get
            {
                return isDerived;
            }
            set
            {
                isDerived = value;
            }
        }

        /// <summary>
        /// The given order is kept, so a sequence a, b reads back as a, b and never as b, a.
        /// </summary>
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ChainingFeature
        {
            get
            {
                return chainingFeature;
            }
            set
            {
                chainingFeature = value;
            }
        }

        /// <summary>
        /// Empty by default and replaced wholesale by the setter; there is no way here to add a
        /// single item to the current sequence.
        /// </summary>
        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureInverting
        {
            get
            {
                return ownedFeatureInverting;
            }
            set
            {
                ownedFeatureInverting = value;
            }
        }

        /// <summary>
        /// Not kept in step with ChainingFeature; the two sequences are filled separately and may
        /// hold different items.
        /// </summary>
        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureChaining
        {
            get
            {
                return ownedFeatureChaining;
            }
            set
            {
                ownedFeatureChaining = value;
            }
        }

        /// <summary>
        /// Independent of PortionKind: the flag can be false while PortionKind holds any value, and
        /// true while PortionKind still has its default.
        /// </summary>
        private bool isPortion;
        public bool IsPortion
        {
            get
            {
                return isPortion;
            }
            set
            {
                isPortion = value;
            }
        }

        /// <summary>
        /// Can be true together with IsConstant below; nothing here rejects that combination or
        /// clears one flag when the other is set.
        /// </summary>
        private bool isVariable;
        public bool IsVariable
        {
            get
            {
                return isVariable;
            }
            set
            {
                isVariable = value;
            }
        }

        /// <summary>
        /// Stored on its own; setting it changes neither IsVariable nor MayTimeVary.
        /// </summary>
        private bool isConstant;
        public bool IsConstant
        {
            get
            {
                return isConstant;
            }
            set
            {
                isConstant = value;
            }
        }

        /// <summary>
        /// A single reference, null by default; it is not mirrored into OwnedSubsetting.
        /// </summary>
        private Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting
        {
            get
            {
                return ownedReferenceSubsetting;
            }
            set
            {
                ownedReferenceSubsetting = value;
            }
        }

        /// <summary>
        /// Null until set; no check ties it to ChainingFeature or to any other sequence.
        /// </summary>
        private Identity featureTarget;
        public Identity FeatureTarget
        {
            get
            {
                return featureTarget;
            }
            set
            {
                featureTarget = value;
            }
        }

        /// <summary>
        /// Null until set; assigning it leaves OwnedCrossSubsetting unchanged.
        /// </summary>
        private Identity crossFeature;
        public Identity CrossFeature
        {
            get
            {
                return crossFeature;
            }
            set
            {
                crossFeature = value;
            }
        }

        /// <summary>
        /// Holds the default of FeatureDirectionKind until set, so a reader cannot tell an unset
        /// direction from one explicitly set to that default.
        /// </summary>
        private FeatureDirectionKind direction;
        public FeatureDirectionKind Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// A single reference, separate from CrossFeature and from the OwnedSubsetting sequence.
        /// </summary>
        private Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting
        {
            get
            {
                return ownedCrossSubsetting;
            }
            set
            {
                ownedCrossSubsetting = value;
            }
        }

        /// <summary>
        /// Empty by default; duplicates and order are kept as supplied by the setter.
        /// </summary>
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization
        {
            get
            {
                return ownedSpecialization;
            }
            set
            {
                ownedSpecialization = value;
            }
        }

        /// <summary>
        /// Not checked against FeatureMembership or Membership; an Identity here need not appear in
        /// either.
        /// </summary>
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get
            {
                return ownedFeatureMembership;
            }
            set
            {
                ownedFeatureMembership = value;
            }
        }

        /// <summary>
        /// Not computed from OwnedFeature and InheritedFeature; each of the three sequences is
        /// stored separately.
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature
        {
            get
            {
                return feature;
            }
            set
            {
                feature = value;
            }
        }

        /// <summary>
        /// Filling this sequence does not add its items to Feature or to OwnedMember.
        /// </summary>
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature
        {
            get
            {
                return ownedFeature;
            }
            set
            {
                ownedFeature = value;
            }
        }

        /// <summary>
        /// An Identity may appear in both Input and Output; the two are stored separately and never
        /// compared.
        /// </summary>
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input
        {
            get
            {
                return input;
            }
            set
            {
                input = value;
            }
        }

        /// <summary>
        /// Empty by default; replaced as a whole by each assignment, not merged with the previous
        /// sequence.
        /// </summary>
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output
        {
            get
            {
                return output;
            }
            set
            {
                output = value;
            }
        }

        /// <summary>
        /// Defaults to false; setting it has no effect on any other field of this object.
        /// </summary>
        private bool isAbstract;
        public bool IsAbstract
        {
            get
            {
                return isAbstract;
            }
            set
            {
                isAbstract = value;
            }
        }

        /// <summary>
        /// Independent of Membership and OwnedMembership; nothing here removes overlap between
        /// them.
        /// </summary>
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership
        {
            get
            {
                return inheritedMembership;
            }
            set
            {
                inheritedMembership = value;
            }
        }

        /// <summary>
        /// Not derived from OwnedEndFeature; both start empty and are set separately.
        /// </summary>
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature
        {
            get
            {
                return endFeature;
            }
            set
            {
                endFeature = value;
            }
        }

        /// <summary>
        /// Stored as given, with no check that its items are also in EndFeature or OwnedFeature.
        /// </summary>
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
        {
            get
            {
                return ownedEndFeature;
            }
            set
            {
                ownedEndFeature = value;
            }
        }

        /// <summary>
        /// Defaults to false and is only stored; nothing here reads it.
        /// </summary>
        private bool isSufficient;
        public bool IsSufficient
        {
            get
            {
                return isSufficient;
            }
            set
            {
                isSufficient = value;
            }
        }

        /// <summary>
        /// Null until set; not tied to IsConjugated, so the flag and this reference can disagree.
        /// </summary>
        private Identity ownedConjugator;
        public Identity OwnedConjugator
        {
            get
            {
                return ownedConjugator;
            }
            set
            {
                ownedConjugator = value;
            }
        }

        /// <summary>
        /// A stored flag that is true only if a caller set it; it is not computed from
        /// OwnedConjugator.
        /// </summary>
        private bool isConjugated;
        public bool IsConjugated
        {
            get
            {
                return isConjugated;
            }
            set
            {
                isConjugated = value;
            }
        }

        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature
        {
            get
            {
                return inheritedFeature;
            }
            set
            {
                inheritedFeature = value;
            }
        }

        /// <summary>
        /// A single reference, null by default, unlike the sequence fields that start empty.
        /// </summary>
        private Identity multiplicity;
        public Identity Multiplicity
        {
            get
            {
                return multiplicity;
            }
            set
            {
                multiplicity = value;
            }
        }

        /// <summary>
        /// Kept separately from OwnedUnioning; neither sequence is built from the other.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType
        {
            get
            {
                return unioningType;
            }
            set
            {
                unioningType = value;
            }
        }

        /// <summary>
        /// Independent of IntersectingType; both start empty and are assigned separately.
        /// </summary>
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting
        {
            get
            {
                return ownedIntersecting;
            }
            set
            {
                ownedIntersecting = value;
            }
        }

        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType
        {
            get
            {
                return intersectingType;
            }
            set
            {
                intersectingType = value;
            }
        }

        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
        {
            get
            {
                return ownedUnioning;
            }
            set
            {
                ownedUnioning = value;
            }
        }

        /// <summary>
        /// Empty by default; the setter accepts null too, after which enumerating this property
        /// directly would throw.
        /// </summary>
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining
        {
            get
            {
                return ownedDisjoining;
            }
            set
            {
                ownedDisjoining = value;
            }
        }

        /// <summary>
        /// Not computed from OwnedFeatureMembership; a consumer needing both must read both.
        /// </summary>
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership
        {
            get
            {
                return featureMembership;
            }
            set
            {
                featureMembership = value;
            }
        }

        /// <summary>
        /// Stored apart from OwnedDifferencing; neither is derived from the other.
        /// </summary>
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType
        {
            get
            {
                return differencingType;
            }
            set
            {
                differencingType = value;
            }
        }

        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
        {
            get
            {
                return ownedDifferencing;
            }
            set
            {
                ownedDifferencing = value;
            }
        }

        /// <summary>
        /// Not built from Input and Output; an Identity placed in Input is not added here.
        /// </summary>
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature
        {
            get
            {
                return directedFeature;
            }
            set
            {
                directedFeature = value;
            }
        }

        /// <summary>
        /// Holds whatever was assigned; OwnedMembership, ImportedMembership and InheritedMembership
        /// do not feed into it.
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership
        {
            get
            {
                return membership;
            }
            set
            {
                membership = value;
            }
        }

        /// <summary>
        /// Empty by default and stored as given; its items are not turned into ImportedMembership
        /// entries here.
        /// </summary>
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
        {
            get
            {
                return ownedImport;
            }
            set
            {
                ownedImport = value;
            }
        }

        /// <summary>
        /// Separate from OwnedMember; items in OwnedMember are not copied into Member.
        /// </summary>
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member
        {
            get
            {
                return member;
            }
            set
            {
                member = value;
            }
        }

        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
        {
            get
            {
                return ownedMember;
            }
            set
            {
                ownedMember = value;
            }
        }

        /// <summary>
        /// Stored apart from OwnedRelationship; each is filled on its own.
        /// </summary>
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
        {
            get
            {
                return ownedMembership;
            }
            set
            {
                ownedMembership = value;
            }
        }

        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
        {
            get
            {
                return importedMembership;
            }
            set
            {
                importedMembership = value;
            }
        }

        /// <summary>
        /// The explicit null initializer gives the same start value as the Identity fields above
        /// that have none.
        /// </summary>
        private Identity owningMembership = null;
        public Identity OwningMembership
        {
            get
            {
                return owningMembership;
            }
            set
            {
                owningMembership = value;
            }
        }

        /// <summary>
        /// Null until set; independent of OwningMembership and Owner, so all three can differ.
        /// </summary>
        private Identity owningRelationship = null;
        public Identity OwningRelationship
        {
            get
            {
                return owningRelationship;
            }
            set
            {
                owningRelationship = value;
            }
        }

        /// <summary>
        /// Null until set; it does not change QualifiedName or any other string here.
        /// </summary>
        private Identity owningNamespace = null;
        public Identity OwningNamespace
        {
            get
            {
                return owningNamespace;
            }
            set
            {
                owningNamespace = value;
            }
        }

        /// <summary>
        /// Null until set, and any string is accepted, including an empty one or one equal to
        /// another instance's id; no uniqueness or format is checked here.
        /// </summary>
        private string elementId = null;
        public string ElementId
        {
            get
            {
                return elementId;
            }
            set
            {
                elementId = value;
            }
        }

        /// <summary>
        /// Not kept in step with OwnedElement; both sequences are set separately.
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return ownedRelationship;
            }
            set
            {
                ownedRelationship = value;
            }
        }

        /// <summary>
        /// Null until set; it is not computed from OwningRelationship or OwningNamespace.
        /// </summary>
        private Identity owner = null;
        public Identity Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }

        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement
        {
            get
            {
                return ownedElement;
            }
            set
            {
                ownedElement = value;
            }
        }

        /// <summary>
        /// Empty by default; items here are not also added to OwnedAnnotation.
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
        {
            get
            {
                return documentation;
            }
            set
            {
                documentation = value;
            }
        }

        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return ownedAnnotation;
            }
            set
            {
                ownedAnnotation = value;
            }
        }

        /// <summary>
        /// Stored as given, independent of OwnedAnnotation and Documentation.
        /// </summary>
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return textualRepresentation;
            }
            set
            {
                textualRepresentation = value;
            }
        }

        /// <summary>
        /// Holds strings rather than Identity references; starts empty and keeps duplicates, so two
        /// equal aliases both come back.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds
        {
            get
            {
                return aliasIds;
            }
            set
            {
                aliasIds = value;
            }
        }

        /// <summary>
        /// Separate from ShortName; setting this leaves ShortName as it was.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName
        {
            get
            {
                return declaredShortName;
            }
            set
            {
                declaredShortName = value;
            }
        }

        /// <summary>
        /// Separate from Name; setting this leaves Name unchanged, and both may be null.
        /// </summary>
        private string declaredName;
        public string DeclaredName
        {
            get
            {
                return declaredName;
            }
            set
            {
                declaredName = value;
            }
        }

        private string shortName;
        public string ShortName
        {
            get
            {
                return shortName;
            }
            set
            {
                shortName = value;
            }
        }

        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Stored, not built from Name and OwningNamespace, so changing either leaves this value as
        /// it was.
        /// </summary>
        private string qualifiedName;
        public string QualifiedName
        {
            get
            {
                return qualifiedName;
            }
            set
            {
                qualifiedName = value;
            }
        }

        /// <summary>
        /// Defaults to false and is only stored, with no effect on other fields.
        /// </summary>
        private bool isImpliedIncluded;
        public bool IsImpliedIncluded
        {
            get
            {
                return isImpliedIncluded;
            }
            set
            {
                isImpliedIncluded = value;
            }
        }

        /// <summary>
        /// Defaults to false; nothing here sets it from another value.
        /// </summary>
        private bool isLibraryElement;
        public bool IsLibraryElement
        {
            get
            {
                return isLibraryElement;
            }
            set
            {
                isLibraryElement = value;
            }
        }

        /// <summary>
        /// Independent of IsConstant and IsVariable; all three can hold any combination.
        /// </summary>
        private bool mayTimeVary;
        public bool MayTimeVary
        {
            get
            {
                return mayTimeVary;
            }
            set
            {
                mayTimeVary = value;
            }
        }

        /// <summary>
        /// Defaults to false; not tied to OwnedReferenceSubsetting or NestedReference.
        /// </summary>
        private bool isReference;
        public bool IsReference
        {
            get
            {
                return isReference;
            }
            set
            {
                isReference = value;
            }
        }

        /// <summary>
        /// Stored apart from VariantMembership and IsVariation; an empty Variant is accepted while
        /// IsVariation is true.
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant
        {
            get
            {
                return variant;
            }
            set
            {
                variant = value;
            }
        }

        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership
        {
            get
            {
                return variantMembership;
            }
            set
            {
                variantMembership = value;
            }
        }

        /// <summary>
        /// Null until set; can be set together with OwningUsage, since nothing here makes them
        /// exclusive.
        /// </summary>
        private Identity owningDefinition = null;
        public Identity OwningDefinition
        {
            get
            {
                return owningDefinition;
            }
            set
            {
                owningDefinition = value;
            }
        }

        private Identity owningUsage = null;
        public Identity OwningUsage
        {
            get
            {
                return owningUsage;
            }
            set
            {
                owningUsage = value;
            }
        }

        /// <summary>
        /// Separate from Usage and ActionDefinition; each sequence holds only what was assigned to
        /// it.
        /// </summary>
        private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Definition
        {
            get
            {
                return definition;
            }
            set
            {
                definition = value;
            }
        }

        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage
        {
            get
            {
                return usage;
            }
            set
            {
                usage = value;
            }
        }

        /// <summary>
        /// Not built from DirectedFeature or Usage; it starts empty and changes only through its
        /// setter.
        /// </summary>
        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage
        {
            get
            {
                return directedUsage;
            }
            set
            {
                directedUsage = value;
            }
        }

        /// <summary>
        /// Each Nested sequence is its own field: an Identity put into NestedPart is not also put
        /// into NestedUsage, or the reverse.
        /// </summary>
        private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUsage
        {
            get
            {
                return nestedUsage;
            }
            set
            {
                nestedUsage = value;
            }
        }

        private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedReference
        {
            get
            {
                return nestedReference;
            }
            set
            {
                nestedReference = value;
            }
        }

        private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAttribute
        {
            get
            {
                return nestedAttribute;
            }
            set
            {
                nestedAttribute = value;
            }
        }

        private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedEnumeration
        {
            get
            {
                return nestedEnumeration;
            }
            set
            {
                nestedEnumeration = value;
            }
        }

        private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedOccurrence
        {
            get
            {
                return nestedOccurrence;
            }
            set
            {
                nestedOccurrence = value;
            }
        }

        private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedItem
        {
            get
            {
                return nestedItem;
            }
            set
            {
                nestedItem = value;
            }
        }

        /// <summary>
        /// Empty by default; the same Identity may appear here and in NestedItem, as nothing
        /// compares them.
        /// </summary>
        private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPart
        {
            get
            {
                return nestedPart;
            }
            set
            {
                nestedPart = value;
            }
        }

        private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedPort
        {
            get
            {
                return nestedPort;
            }
            set
            {
                nestedPort = value;
            }
        }

        private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConnection
        {
            get
            {
                return nestedConnection;
            }
            set
            {
                nestedConnection = value;
            }
        }

        private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedFlow
        {
            get
            {
                return nestedFlow;
            }
            set
            {
                nestedFlow = value;
            }
        }

        private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedInterface
        {
            get
            {
                return nestedInterface;
            }
            set
            {
                nestedInterface = value;
            }
        }

        private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAllocation
        {
            get
            {
                return nestedAllocation;
            }
            set
            {
                nestedAllocation = value;
            }
        }

        /// <summary>
        /// Independent of NestedState, NestedCalculation and the other behaviour-like Nested
        /// sequences; each is assigned on its own.
        /// </summary>
        private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAction
        {
            get
            {
                return nestedAction;
            }
            set
            {
                nestedAction = value;
            }
        }

        private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedState
        {
            get
            {
                return nestedState;
            }
            set
            {
                nestedState = value;
            }
        }

        private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedTransition
        {
            get
            {
                return nestedTransition;
            }
            set
            {
                nestedTransition = value;
            }
        }

        private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCalculation
        {
            get
            {
                return nestedCalculation;
            }
            set
            {
                nestedCalculation = value;
            }
        }

        private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConstraint
        {
            get
            {
                return nestedConstraint;
            }
            set
            {
                nestedConstraint = value;
            }
        }

        /// <summary>
        /// Starts empty; not kept in step with NestedConcern or NestedConstraint.
        /// </summary>
        private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRequirement
        {
            get
            {
                return nestedRequirement;
            }
            set
            {
                nestedRequirement = value;
            }
        }

        private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedConcern
        {
            get
            {
                return nestedConcern;
            }
            set
            {
                nestedConcern = value;
            }
        }

        /// <summary>
        /// Separate from NestedAnalysisCase, NestedVerificationCase and NestedUseCase, which are
        /// not merged into it.
        /// </summary>
        private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedCase
        {
            get
            {
                return nestedCase;
            }
            set
            {
                nestedCase = value;
            }
        }

        private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedAnalysisCase
        {
            get
            {
                return nestedAnalysisCase;
            }
            set
            {
                nestedAnalysisCase = value;
            }
        }

        private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedVerificationCase
        {
            get
            {
                return nestedVerificationCase;
            }
            set
            {
                nestedVerificationCase = value;
            }
        }

        private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedUseCase
        {
            get
            {
                return nestedUseCase;
            }
            set
            {
                nestedUseCase = value;
            }
        }

        private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedView
        {
            get
            {
                return nestedView;
            }
            set
            {
                nestedView = value;
            }
        }

        private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedViewpoint
        {
            get
            {
                return nestedViewpoint;
            }
            set
            {
                nestedViewpoint = value;
            }
        }

        private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedRendering
        {
            get
            {
                return nestedRendering;
            }
            set
            {
                nestedRendering = value;
            }
        }

        /// <summary>
        /// Starts empty and, like every Nested sequence, is replaced as a whole by each assignment.
        /// </summary>
        private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> NestedMetadata
        {
            get
            {
                return nestedMetadata;
            }
            set
            {
                nestedMetadata = value;
            }
        }

        /// <summary>
        /// Defaults to false; it is not derived from Variant or VariantMembership, and setting it
        /// changes neither.
        /// </summary>
        private bool isVariation;
        public bool IsVariation
        {
            get
            {
                return isVariation;
            }
            set
            {
                isVariation = value;
            }
        }
    }
}
