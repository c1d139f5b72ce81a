/*
 * Carries one model element's data as a plain property bag: references to related elements as
 * Identity values, names and ids as strings, and boolean flags, each kept in a private backing
 * field behind a get/set pair. No member computes, validates or cross-checks anything, so pairs
 * such as Feature and OwnedFeature, or Name and DeclaredName, agree only if the code that fills
 * the object makes them agree. Every sequence starts as an empty sequence, strings start as null
 * and flags as false, so a new instance can be enumerated before any setter runs. Properties may
 * be set in any order, and each setter simply overwrites the previous value.
 */
using System;
using MelteBex.DataModels.MySysML2;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and has no constructor logic, so its fields change only through the
    /// property setters shown here and start at their initializers or language defaults.
    /// </summary>
    public class DtoDefinition : IDtoBase
    {
        /// <summary>
        /// Starts as an empty sequence rather than null, so calling Count() on
        /// OwnedSubclassification of a fresh instance yields 0 instead of throwing; every sequence
        /// field below follows the same pattern.
        /// </summary>
        private IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();
        /// <summary>
        /// The setter keeps the reference it receives, with no copy taken: if a caller assigns a
        /// List&lt;Identity&gt; holding 2 items and later adds a third to that list, this property
        /// then reports 3 items.
        /// </summary>
        public IEnumerable<Identity> OwnedSubclassification
        {
            get { return ownedSubclassification; }
            // A null assignment is accepted and replaces the empty default, after which
            // enumerating the property throws; code that may pass null has to substitute an empty
            // sequence itself, and this holds for every sequence setter.
            set { ownedSubclassification = value; }
        }

        /// <summary>
        /// The Types that a Type specializes.
        /// </summary>
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        /// <summary>
        /// Stored independently of OwnedSubclassification; no member derives one from the other, so
        /// code that sets only one leaves the other empty.
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization
        {
            get { return ownedSpecialization; }
            set { ownedSpecialization = value; }
        }

        /// <summary>
        /// All the Memberships of this Type
        /// </summary>
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// Kept apart from FeatureMembership further down; the two fields are not linked, and a
        /// change to one is not reflected in the other.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get { return ownedFeatureMembership; }
            set { ownedFeatureMembership = value; }
        }

        /// <summary>
        /// All the features of this Type
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        /// <summary>
        /// If a lazy LINQ query is assigned here, the getter hands back the query itself, so each
        /// enumeration re-runs it against its source; calling ToList() before assigning freezes the
        /// contents at that moment.
        /// </summary>
        public IEnumerable<Identity> Feature
        {
            get { return feature; }
            set { feature = value; }
        }

        /// <summary>
        /// All the features that this Type owns directly from the ownedMemberships
        /// </summary>
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// Nothing checks that OwnedFeature is a subset of Feature: a Feature of 2 identities
        /// alongside an OwnedFeature of 3 is stored as given.
        /// </summary>
        public IEnumerable<Identity> OwnedFeature
        {
            get { return ownedFeature; }
            set { ownedFeature = value; }
        }

        /// <summary>
        /// The input features from the \"directedFeature\".
        /// </summary>
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        /// <summary>
        /// Not computed from DirectedFeature; assigning DirectedFeature leaves Input and Output at
        /// whatever they held, which is the empty default on a new instance.
        /// </summary>
        public IEnumerable<Identity> Input
        {
            get { return input; }
            set { input = value; }
        }

        /// <summary>
        /// The output features from \"directedFeature\".
        /// </summary>
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        /// <summary>
        /// Filled only through its setter, like Input; an identity may appear in both Input and
        /// Output, since no exclusion between them is enforced.
        /// </summary>
        public IEnumerable<Identity> Output
        {
            get { return output; }
            set { output = value; }
        }

        private bool isAbstract;
        /// <summary>
        /// Defaults to false because the backing field has no initializer, so a source that omits
        /// this flag reads as not abstract.
        /// </summary>
        public bool IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// Reading this performs no lookup across specializations; it returns exactly the sequence
        /// last assigned, or the empty default.
        /// </summary>
        public IEnumerable<Identity> InheritedMembership
        {
            get { return inheritedMembership; }
            set { inheritedMembership = value; }
        }

        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// EndFeature and OwnedEndFeature are independent fields; the object does not ensure that
        /// every owned end feature also appears here.
        /// </summary>
        public IEnumerable<Identity> EndFeature
        {
            get { return endFeature; }
            set { endFeature = value; }
        }

        /// <summary>
        /// All the endFeatures that this Classifier owns from the ownedMemberships.
        /// </summary>
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
        {
            get { return ownedEndFeature; }
            // Leaving the default and assigning an empty sequence give the same observable result,
            // zero items on enumeration, so readers cannot tell "not provided" from "none".
            set { ownedEndFeature = value; }
        }

        private bool isSufficient;
        /// <summary>
        /// A plain bool with no nullable state, so after the object is filled, "not provided" and
        /// false cannot be told apart.
        /// </summary>
        public bool IsSufficient
        {
            get { return isSufficient; }
            set { isSufficient = value; }
        }

        private Identity ownedConjugator;
        /// <summary>
        /// A single reference, not a sequence: a new instance holds default(Identity), which is
        /// null if Identity is a reference type, so readers should test it before dereferencing.
        /// </summary>
        public Identity OwnedConjugator
        {
            get { return ownedConjugator; }
            set { ownedConjugator = value; }
        }

        private bool isConjugated;
        /// <summary>
        /// Not tied to OwnedConjugator; setting one leaves the other unchanged, so both must be set
        /// to keep them in step.
        /// </summary>
        public bool IsConjugated
        {
            get { return isConjugated; }
            set { isConjugated = value; }
        }

        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// Holds only what was last assigned; it is not rebuilt from Feature or OwnedFeature when
        /// either of those changes.
        /// </summary>
        public IEnumerable<Identity> InheritedFeature
        {
            get { return inheritedFeature; }
            set { inheritedFeature = value; }
        }

        /// <summary>
        /// \"OwnedMembership\" which specifies a Multiplicity for a Type.
        /// </summary>
        private Identity multiplicity;
        /// <summary>
        /// Holds one identity rather than a collection, so at most one multiplicity membership can
        /// be recorded, and a second assignment replaces the first.
        /// </summary>
        public Identity Multiplicity
        {
            get { return multiplicity; }
            set { multiplicity = value; }
        }

        /// <summary>
        /// The types that are unioned by this Type.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        /// <summary>
        /// UnioningType and OwnedUnioning are separate fields with no count comparison: three
        /// unioned types alongside two owned unioning relationships are stored as given.
        /// </summary>
        public IEnumerable<Identity> UnioningType
        {
            get { return unioningType; }
            set { unioningType = value; }
        }

        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        /// <summary>
        /// Its position between the union and intersection members has no effect, since no property
        /// has side effects and they can be set in any order.
        /// </summary>
        public IEnumerable<Identity> OwnedIntersecting
        {
            get { return ownedIntersecting; }
            set { ownedIntersecting = value; }
        }

        /// <summary>
        /// The types that are intersected by this Type.
        /// </summary>
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        /// <summary>
        /// Order is whatever order the assigned sequence yields; nothing here sorts or
        /// deduplicates, so a sequence naming the same identity twice reports it twice.
        /// </summary>
        public IEnumerable<Identity> IntersectingType
        {
            get { return intersectingType; }
            set { intersectingType = value; }
        }

        /// <summary>
        /// All the unioning \"ownedRelationship\"s.
        /// </summary>
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
        {
            get { return ownedUnioning; }
            set { ownedUnioning = value; }
        }

        /// <summary>
        /// All the disjoining Memberships as \"OwnedMembership\"s.
        /// </summary>
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        /// <summary>
        /// Duplicates and null entries in the assigned sequence are kept as given; no filtering
        /// happens on set or on get.
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining
        {
            get { return ownedDisjoining; }
            set { ownedDisjoining = value; }
        }

        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// Not merged with OwnedFeatureMembership; a consumer wanting both has to concatenate them
        /// itself.
        /// </summary>
        public IEnumerable<Identity> FeatureMembership
        {
            get { return featureMembership; }
            set { featureMembership = value; }
        }

        /// <summary>
        /// The types that are differenced with this Type.
        /// </summary>
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        /// <summary>
        /// DifferencingType and OwnedDifferencing follow the same pattern as the union and
        /// intersection pairs: two unlinked sequences, both empty until assigned.
        /// </summary>
        public IEnumerable<Identity> DifferencingType
        {
            get { return differencingType; }
            set { differencingType = value; }
        }

        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
        {
            get { return ownedDifferencing; }
            set { ownedDifferencing = value; }
        }

        /// <summary>
        /// All DirectedFeatures of this Type.
        /// </summary>
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// Assigning here does not repopulate Input or Output, and assigning those does not change
        /// this sequence.
        /// </summary>
        public IEnumerable<Identity> DirectedFeature
        {
            get { return directedFeature; }
            set { directedFeature = value; }
        }

        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        /// <summary>
        /// Membership, OwnedMembership and ImportedMembership are three independent fields; nothing
        /// forms Membership from the other two.
        /// </summary>
        public IEnumerable<Identity> Membership
        {
            get { return membership; }
            set { membership = value; }
        }

        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
        {
            get { return ownedImport; }
            set { ownedImport = value; }
        }

        /// <summary>
        /// Imported members or owned members.
        /// </summary>
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        /// <summary>
        /// Returns exactly the sequence last assigned; no union of owned and imported members is
        /// formed when it is read.
        /// </summary>
        public IEnumerable<Identity> Member
        {
            get { return member; }
            set { member = value; }
        }

        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
        {
            get { return ownedMember; }
            set { ownedMember = value; }
        }

        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
        {
            get { return ownedMembership; }
            set { ownedMembership = value; }
        }

        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
        {
            get { return importedMembership; }
            set { importedMembership = value; }
        }

        private Identity owningMembership;
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate single
        /// references, each at its default until set; the object keeps no rule tying Owner to the
        /// other three.
        /// </summary>
        public Identity OwningMembership
        {
            get { return owningMembership; }
            set { owningMembership = value; }
        }

        private Identity owningRelationship;
        public Identity OwningRelationship
        {
            get { return owningRelationship; }
            set { owningRelationship = value; }
        }

        /// <summary>
        /// The Namespace that directly contains the Membership.
        /// </summary>
        private Identity owningNamespace;
        public Identity OwningNamespace
        {
            get { return owningNamespace; }
            set { owningNamespace = value; }
        }

        /// <summary>
        /// The unique identification internal to the SysMLv2 model.
        /// </summary>
        private string elementId;
        /// <summary>
        /// Starts as null and takes any string with no check, so uniqueness of ids across objects
        /// has to be kept by the code that fills them.
        /// </summary>
        public string ElementId
        {
            get { return elementId; }
            set { elementId = value; }
        }

        /// <summary>
        /// All the ownedRelationships.
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        /// <summary>
        /// Not cross-checked against OwnedAnnotation or any other owned subset; each of those is
        /// filled on its own.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship
        {
            get { return ownedRelationship; }
            set { ownedRelationship = value; }
        }

        /// <summary>
        /// The owningMembership.owningNamespace or owningRelationship.
        /// </summary>
        private Identity owner;
        public Identity Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        /// <summary>
        /// Independent of OwnedRelationship; setting one leaves the other at its prior value.
        /// </summary>
        public IEnumerable<Identity> OwnedElement
        {
            get { return ownedElement; }
            set { ownedElement = value; }
        }

        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// Holds Identity references rather than text, so reading the documentation content means
        /// resolving these identities elsewhere.
        /// </summary>
        public IEnumerable<Identity> Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        /// <summary>
        /// All ownedRelationships that are Annotations.
        /// </summary>
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
        {
            // Separate from Documentation and OwnedRelationship; an identity assigned here is not
            // copied into either of them.
            get { return ownedAnnotation; }
            set { ownedAnnotation = value; }
        }

        /// <summary>
        /// The model-level TextualRepresentations for this Element.
        /// </summary>
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
        {
            get { return textualRepresentation; }
            set { textualRepresentation = value; }
        }

        /// <summary>
        /// Aliasness for an element.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// The only sequence of strings in the class; like the identity sequences it starts empty,
        /// is kept by reference, and keeps repeated or null entries if the source supplies them.
        /// </summary>
        public IEnumerable<string> AliasIds
        {
            get { return aliasIds; }
            set { aliasIds = value; }
        }

        /// <summary>
        /// The declared short name of a Element.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName
        {
            get { return declaredShortName; }
            set { declaredShortName = value; }
        }

        /// <summary>
        /// The declared name of an Element.
        /// </summary>
        private string declaredName;
        /// <summary>
        /// Name is not derived from DeclaredName, so a source that sets only DeclaredName leaves
        /// Name null.
        /// </summary>
        public string DeclaredName
        {
            get { return declaredName; }
            set { declaredName = value; }
        }

        /// <summary>
        /// The effective short name of an Element.
        /// </summary>
        private string shortName;
        /// <summary>
        /// Does not fall back to DeclaredShortName; both start as null and change only through
        /// their own setters.
        /// </summary>
        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        /// <summary>
        /// The effective name.
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The qualifiedName of the elements in the tree.
        /// </summary>
        private string qualifiedName;
        /// <summary>
        /// Stored as a single string with no parsing or validation, and not rebuilt when Name or
        /// the owner references change.
        /// </summary>
        public string QualifiedName
        {
            get { return qualifiedName; }
            set { qualifiedName = value; }
        }

        private bool isImpliedIncluded;
        /// <summary>
        /// All six flags in the class share this behaviour: false until set, with no third
        /// "unknown" state.
        /// </summary>
        public bool IsImpliedIncluded
        {
            get { return isImpliedIncluded; }
            set { isImpliedIncluded = value; }
        }

        /// <summary>
        /// \"True\" indicates that this is a \"LibraryElement\".
        /// </summary>
        private bool isLibraryElement;
        public bool IsLibraryElement
        {
            get { return isLibraryElement; }
            set { isLibraryElement = value; }
        }

        private bool isVariation;
        /// <summary>
        /// Not linked to Variant or VariantMembership; a true flag with an empty Variant sequence,
        /// or the reverse, is stored as given.
        /// </summary>
        public bool IsVariation
        {
            get { return isVariation; }
            set { isVariation = value; }
        }

        /// <summary>
        /// All the variant elements which are in this VariationPoint.
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant
        {
            get { return variant; }
            set { variant = value; }
        }

        /// <summary>
        /// A \"VariantMembership\" that populates \"Variants\".
        /// </summary>
        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership
        {
            get { return variantMembership; }
            set { variantMembership = value; }
        }

        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        /// <summary>
        /// Usage, DirectedUsage and OwnedUsage are three unlinked sequences; OwnedUsage is not
        /// filtered from OwnedMembership when read.
        /// </summary>
        public IEnumerable<Identity> Usage
        {
            get { return usage; }
            set { usage = value; }
        }

        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage
        {
            get { return directedUsage; }
            set { directedUsage = value; }
        }

        /// <summary>
        /// All the Usages in ownedMemberships.
        /// </summary>
        private IEnumerable<Identity> ownedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUsage
        {
            get { return ownedUsage; }
            set { ownedUsage = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ReferenceUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedReference = Enumerable.Empty<Identity>();
        /// <summary>
        /// Starts a run of per-kind owned collections; none of them is filtered from OwnedFeature
        /// or OwnedUsage at read time, so each kind must be assigned separately by the code that
        /// fills the object.
        /// </summary>
        public IEnumerable<Identity> OwnedReference
        {
            get { return ownedReference; }
            set { ownedReference = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"AttributeUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAttribute
        {
            get { return ownedAttribute; }
            set { ownedAttribute = value; }
        }

        /// <summary>
        /// The \"OwnedFeature\" that are EnumerationUsage.
        /// </summary>
        private IEnumerable<Identity> ownedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEnumeration
        {
            get { return ownedEnumeration; }
            set { ownedEnumeration = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"OccurrenceUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedOccurrence
        {
            get { return ownedOccurrence; }
            set { ownedOccurrence = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ItemUsage\".
        /// </summary>
        private IEnumerable<Identity> ownedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedItem
        {
            get { return ownedItem; }
            set { ownedItem = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"PartUsage\".
        /// </summary>
        private IEnumerable<Identity> ownedPart = Enumerable.Empty<Identity>();
        /// <summary>
        /// An identity can sit in several per-kind collections at once, such as both OwnedPart and
        /// OwnedItem, because nothing enforces that the kinds are disjoint.
        /// </summary>
        public IEnumerable<Identity> OwnedPart
        {
            get { return ownedPart; }
            set { ownedPart = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"PortUsage\".
        /// </summary>
        private IEnumerable<Identity> ownedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedPort
        {
            get { return ownedPort; }
            set { ownedPort = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ConnectionUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConnection
        {
            get { return ownedConnection; }
            set { ownedConnection = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"FlowConnectionUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFlow
        {
            get { return ownedFlow; }
            set { ownedFlow = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"InterfaceUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedInterface
        {
            get { return ownedInterface; }
            set { ownedInterface = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"AllocationUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAllocation
        {
            get { return ownedAllocation; }
            set { ownedAllocation = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ActionUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAction
        {
            get { return ownedAction; }
            set { ownedAction = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"StateUsage\".
        /// </summary>
        private IEnumerable<Identity> ownedState = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedState and OwnedTransition are kept apart; an identity listed here is not checked
        /// against OwnedState or any other collection.
        /// </summary>
        public IEnumerable<Identity> OwnedState
        {
            get { return ownedState; }
            set { ownedState = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"TransitionUsage\".
        /// </summary>
        private IEnumerable<Identity> ownedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTransition
        {
            get { return ownedTransition; }
            set { ownedTransition = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"CalculationUsage\".
        /// </summary>
        private IEnumerable<Identity> ownedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedCalculation
        {
            get { return ownedCalculation; }
            set { ownedCalculation = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ConstraintUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConstraint
        {
            get { return ownedConstraint; }
            set { ownedConstraint = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"RequirementUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedRequirement = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedRequirement and OwnedConcern are stored independently, with no overlap rule between
        /// them.
        /// </summary>
        public IEnumerable<Identity> OwnedRequirement
        {
            get { return ownedRequirement; }
            set { ownedRequirement = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ConcernUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConcern
        {
            get { return ownedConcern; }
            set { ownedConcern = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"CaseUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedCase
        {
            get { return ownedCase; }
            set { ownedCase = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"AnalysisCaseUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedAnalysisCase = Enumerable.Empty<Identity>();
        /// <summary>
        /// Like every sequence in the class, it enumerates to zero items on a new instance, so a
        /// foreach over it is valid before any assignment.
        /// </summary>
        public IEnumerable<Identity> OwnedAnalysisCase
        {
            get { return ownedAnalysisCase; }
            set { ownedAnalysisCase = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"VerificationCaseUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedVerificationCase
        {
            get { return ownedVerificationCase; }
            set { ownedVerificationCase = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"UseCaseUsage\".
        /// </summary>
        private IEnumerable<Identity> ownedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUseCase
        {
            get { return ownedUseCase; }
            set { ownedUseCase = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ViewUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedView = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedView, OwnedViewpoint and OwnedRendering follow the same pattern, with no link
        /// between the three.
        /// </summary>
        public IEnumerable<Identity> OwnedView
        {
            get { return ownedView; }
            set { ownedView = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"ViewpointUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedViewpoint
        {
            get { return ownedViewpoint; }
            set { ownedViewpoint = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"RenderingUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRendering
        {
            get { return ownedRendering; }
            set { ownedRendering = value; }
        }

        /// <summary>
        /// All \"OwnedFeature\"s that are \"MetadataUsage\"s.
        /// </summary>
        private IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();
        /// <summary>
        /// The last per-kind collection: as with the others, if a lazily evaluated query is
        /// assigned here, its contents are computed again each time the property is enumerated.
        /// </summary>
        public IEnumerable<Identity> OwnedMetadata
        {
            get { return ownedMetadata; }
            set { ownedMetadata = value; }
        }
    }
}
