/*
 * Holds the attribute values of one flow end as a flat, mutable record. Links to other model
 * elements are kept as Identity values rather than object references, and everything else is
 * stored as strings, booleans or a FeatureDirectionKind. Every public property is a plain get/set
 * pair over its own private field, with no validation, conversion, events or cross-updating.
 * Properties can therefore be set in any order, and a read returns exactly the last value written.
 * A new instance describes nothing until a caller fills it: sequences start empty, Identity fields
 * at default(Identity), strings null and flags false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Declares no constructor, so new DtoFlowEnd() runs only the field initializers below. An
    /// object initializer such as new DtoFlowEnd { Name = "a", IsEnd = true } leaves every other
    /// member at its starting value.
    /// </summary>
    public class DtoFlowEnd : IDtoBase
    {
        /// <summary>
        /// Single-link fields like this one have no initializer and read as default(Identity) until
        /// assigned. A reader cannot tell an unset link from one that was explicitly set to
        /// default(Identity).
        /// </summary>
        Identity owningType;
        /// <summary>
        /// Boolean flags start false, so reading false does not show whether the flag was ever
        /// assigned.
        /// </summary>
        bool isUnique;
        bool isOrdered;
        /// <summary>
        /// Sequence fields start as Enumerable.Empty rather than null, so enumerating a new
        /// instance's Type, or calling Count() on it, yields nothing instead of throwing. That
        /// holds only until a caller assigns null through the setter.
        /// </summary>
        IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        Identity owningFeatureMembership;
        bool isComposite;
        bool isEnd;
        Identity endOwningType;
        IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        bool isDerived;
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are independent fields. Filling one does not
        /// populate the other, so any relation between them must be kept by whoever builds the
        /// object.
        /// </summary>
        IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        bool isPortion;
        bool isVariable;
        /// <summary>
        /// IsVariable, IsConstant and IsPortion are stored as unrelated flags. Any combination,
        /// including IsVariable and IsConstant both true, is accepted and kept as given.
        /// </summary>
        bool isConstant;
        Identity ownedReferenceSubsetting;
        Identity featureTarget;
        Identity crossFeature;
        /// <summary>
        /// Starts as default(FeatureDirectionKind), the enum value whose underlying number is 0. A
        /// reader sees that value if Direction is never set.
        /// </summary>
        FeatureDirectionKind direction;
        Identity ownedCrossSubsetting;
        IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        bool isAbstract;
        IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        bool isSufficient;
        Identity ownedConjugator;
        bool isConjugated;
        IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        Identity multiplicity;
        IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership and InheritedMembership are separate
        /// stores, and Membership is not computed from the other three. A DTO given two owned
        /// memberships and one imported membership still reports an empty Membership unless
        /// Membership is set as well.
        /// </summary>
        IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        Identity owningMembership;
        Identity owningRelationship;
        Identity owningNamespace;
        /// <summary>
        /// Unlike the links, the element's own id is a plain string that starts null. Nothing here
        /// generates or checks it, so two instances may carry the same id.
        /// </summary>
        string elementId;
        IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        /// <summary>
        /// Owner, OwningNamespace, OwningRelationship and OwningMembership are all stored
        /// separately. Changing one leaves the others as they were, so moving the element under a
        /// new owner means updating each of them.
        /// </summary>
        Identity owner;
        IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the only sequence of strings, and like the Identity sequences it starts
        /// empty rather than null.
        /// </summary>
        IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// The name strings start null and are independent of each other. Setting DeclaredName does
        /// not fill Name, and QualifiedName is never built from Name and the owner here.
        /// </summary>
        string declaredShortName;
        string declaredName;
        string shortName;
        string name;
        string qualifiedName;
        bool isImpliedIncluded;
        bool isLibraryElement;

        /// <summary>
        /// Setting OwningType twice keeps only the second value, and nothing records the earlier
        /// one. The same overwrite rule applies to every property that follows.
        /// </summary>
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
        /// IsUnique and IsOrdered are only flags. Setting IsUnique true does not remove duplicates
        /// from Type or any other sequence, and setting IsOrdered true does not sort them, so a
        /// Type holding the same Identity twice keeps both entries.
        /// </summary>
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
        /// The getter returns the very sequence object last assigned, not a snapshot. If a
        /// List&lt;Identity&gt; is assigned and later receives an Add, a later read of Type shows
        /// the added item too.
        /// </summary>
        public IEnumerable<Identity> Type
        {
            get
            {
                return type;
            }
            set
            {
                // Assigning a deferred LINQ query stores the query itself. It is re-run on every
                // enumeration of Type, and may yield different items each time if its source
                // changes; calling ToList() before assigning gives a fixed result.
                type = value;
            }
        }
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
        /// IsEnd and EndOwningType are stored separately. Setting IsEnd does not assign
        /// EndOwningType, and assigning EndOwningType does not set IsEnd.
        /// </summary>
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
        /// This is a single link, while OwnedSubsetting is a sequence. A value placed here is not
        /// copied into OwnedSubsetting, so a reader wanting all subsettings must look at both.
        /// </summary>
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
        /// Accepts any FeatureDirectionKind value, including a number cast to the enum that matches
        /// no declared member, because the setter does not check Enum.IsDefined.
        /// </summary>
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
        /// Feature, OwnedFeature, InheritedFeature, DirectedFeature, EndFeature, Input and Output
        /// are filled independently, and none is derived from another here. An owned feature
        /// appears in Feature only if the caller also adds it there.
        /// </summary>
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
        /// IsConjugated and OwnedConjugator are not linked, so setting one does not change the
        /// other.
        /// </summary>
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
        /// Multiplicity is held as one Identity link rather than as numbers, so this class does no
        /// bound arithmetic or range check.
        /// </summary>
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
        /// The unioning, intersecting and differencing sequences and their owned counterparts are
        /// kept pairwise apart. Filling OwnedUnioning, for instance, does not populate
        /// UnioningType.
        /// </summary>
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
        /// Reading a never-assigned id returns null. Code that uses ElementId as a Dictionary key
        /// must handle that case, since Dictionary throws ArgumentNullException on a null key.
        /// </summary>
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
        /// <summary>
        /// OwnedElement and OwnedRelationship are independent sequences, and neither is derived
        /// from the other here.
        /// </summary>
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
        /// A null assignment is stored as it is, after which enumerating AliasIds throws. Assigning
        /// Enumerable.Empty&lt;string&gt;() clears the aliases without that risk.
        /// </summary>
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
        /// <summary>
        /// Name is not trimmed or checked for emptiness. An empty string and null are both kept
        /// exactly as given, and they remain different values.
        /// </summary>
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
        /// Like the other flags, IsImpliedIncluded and IsLibraryElement are only recorded, and this
        /// class attaches no behaviour to either of them.
        /// </summary>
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
    }
}
