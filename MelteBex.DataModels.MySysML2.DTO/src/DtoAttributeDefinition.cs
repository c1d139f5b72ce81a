/*
 * Holds one attribute definition as a flat record of flags, strings and references, where every
 * link to another model element is stored as an Identity value rather than as a nested object.
 * Each private field is paired with a public property whose getter returns the field and whose
 * setter overwrites it, with no checks, copying or change notification in between. Collection
 * fields start as empty sequences, while single Identity references, strings and flags start at
 * their type's default value. No member reads one field to derive another, so any consistency
 * between related properties is left to the code that fills the object.
 */
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implementing IDtoBase lets this object be passed wherever that interface is expected. No
    /// constructor is declared, so the parameterless one supplied by the compiler runs the field
    /// initializers below and does nothing else.
    /// </summary>
    public class DtoAttributeDefinition : IDtoBase
    {
        /// <summary>
        /// A bool field defaults to false, so a reader cannot tell an explicit false from a flag
        /// that was never set; the same holds for isAbstract, isSufficient, isConjugated,
        /// isImpliedIncluded and isLibraryElement.
        /// </summary>
        private bool isVariation;
        /// <summary>
        /// Enumerable.Empty returns a cached, shared empty sequence, so giving dozens of fields
        /// this initializer allocates nothing per instance, and sharing it is harmless because
        /// nothing can be added to it. The initializer covers only the unset case: a setter can
        /// still store null here, and enumerating that property afterwards throws a
        /// NullReferenceException.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        /// <summary>
        /// Owned and broader collections are kept in separate fields, for example ownedUsage beside
        /// usage. Nothing in this class requires the owned entries to also appear in the broader
        /// sequence, so any such relation holds only if the caller keeps it when setting both.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedUsage = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedReference = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAttribute = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedEnumeration = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedOccurrence = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedItem = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedPart = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedPort = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedConnection = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFlow = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedInterface = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAllocation = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAction = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedState = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedTransition = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedCalculation = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedConstraint = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedRequirement = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedConcern = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedCase = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAnalysisCase = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedVerificationCase = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedUseCase = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedView = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedViewpoint = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedRendering = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// feature, ownedFeature, inheritedFeature, directedFeature and endFeature are independent
        /// sequences. Filling one leaves the others as they were, and any reader sees exactly what
        /// each setter last received.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        /// <summary>
        /// isAbstract sits among the collection fields but, like every flag here, has no
        /// initializer and so starts false.
        /// </summary>
        private bool isAbstract;
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        private bool isSufficient;
        /// <summary>
        /// ownedConjugator has no initializer, so it holds the default value of Identity until a
        /// setter runs. The same applies to multiplicity, owningMembership, owningRelationship,
        /// owningNamespace and owner, and code reading any of them has to handle that default.
        /// </summary>
        private Identity ownedConjugator;
        private bool isConjugated;
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// multiplicity holds a single reference, while unioningType and the other type lists below
        /// hold sequences. Changing either shape also changes the type of its public property and
        /// breaks every caller that assigns to it.
        /// </summary>
        private Identity multiplicity;
        private System.Collections.Generic.IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// membership, member, ownedMember, ownedMembership and importedMembership are five
        /// separate fields. None is computed from the others; for example, setting ownedMembership
        /// does not add anything to membership.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// owningMembership, owningRelationship, owningNamespace and owner are stored side by side
        /// with nothing tying them together. Assigning one does not update any of the others.
        /// </summary>
        private Identity owningMembership;
        private Identity owningRelationship;
        private Identity owningNamespace;
        /// <summary>
        /// elementId is a plain string with no initializer, so it is null on a new instance, and
        /// nothing in this class checks its format or uniqueness.
        /// </summary>
        private string elementId;
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        private Identity owner;
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// aliasIds is the only sequence of strings rather than Identity values. Like the other
        /// sequences, it starts empty and takes whatever sequence is assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// declaredShortName, declaredName, shortName, name and qualifiedName are each stored
        /// exactly as given, and none is derived from another. Setting declaredName to "Mass", for
        /// example, leaves name and qualifiedName null until they are assigned too.
        /// </summary>
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        /// <summary>
        /// isImpliedIncluded and isLibraryElement default to false, the same as every other flag in
        /// the class.
        /// </summary>
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        /// <summary>
        /// Every property below passes straight through to its field, so reading back a property
        /// returns the same reference that was assigned. If a List is passed in and the caller
        /// later changes it, the changes show through here; if a lazy LINQ query is passed in, it
        /// is evaluated again each time the property is enumerated.
        /// </summary>
        public bool IsVariation { get => isVariation; set => isVariation = value; }
        /// <summary>
        /// To return a collection to its unset state, assign Enumerable.Empty&lt;Identity&gt;()
        /// instead of null. That matches the field initializer and keeps plain foreach loops over
        /// the property from throwing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Variant { get => variant; set => variant = value; }
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership { get => variantMembership; set => variantMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> Usage { get => usage; set => usage = value; }
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage { get => directedUsage; set => directedUsage = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedUsage { get => ownedUsage; set => ownedUsage = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedReference { get => ownedReference; set => ownedReference = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAttribute { get => ownedAttribute; set => ownedAttribute = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedEnumeration { get => ownedEnumeration; set => ownedEnumeration = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedOccurrence { get => ownedOccurrence; set => ownedOccurrence = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedItem { get => ownedItem; set => ownedItem = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedPart { get => ownedPart; set => ownedPart = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedPort { get => ownedPort; set => ownedPort = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedConnection { get => ownedConnection; set => ownedConnection = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedFlow { get => ownedFlow; set => ownedFlow = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedInterface { get => ownedInterface; set => ownedInterface = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAllocation { get => ownedAllocation; set => ownedAllocation = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAction { get => ownedAction; set => ownedAction = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedState { get => ownedState; set => ownedState = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedTransition { get => ownedTransition; set => ownedTransition = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedCalculation { get => ownedCalculation; set => ownedCalculation = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedConstraint { get => ownedConstraint; set => ownedConstraint = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRequirement { get => ownedRequirement; set => ownedRequirement = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedConcern { get => ownedConcern; set => ownedConcern = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedCase { get => ownedCase; set => ownedCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnalysisCase { get => ownedAnalysisCase; set => ownedAnalysisCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedVerificationCase { get => ownedVerificationCase; set => ownedVerificationCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedUseCase { get => ownedUseCase; set => ownedUseCase = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedView { get => ownedView; set => ownedView = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedViewpoint { get => ownedViewpoint; set => ownedViewpoint = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRendering { get => ownedRendering; set => ownedRendering = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedMetadata { get => ownedMetadata; set => ownedMetadata = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubclassification { get => ownedSubclassification; set => ownedSubclassification = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { get => ownedSpecialization; set => ownedSpecialization = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }
        /// <summary>
        /// Feature and OwnedFeature are read and written independently. A caller that needs owned
        /// features to be listed among all features has to assign both sequences itself.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Feature { get => feature; set => feature = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { get => ownedFeature; set => ownedFeature = value; }
        public System.Collections.Generic.IEnumerable<Identity> Input { get => input; set => input = value; }
        public System.Collections.Generic.IEnumerable<Identity> Output { get => output; set => output = value; }
        public bool IsAbstract { get => isAbstract; set => isAbstract = value; }
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { get => inheritedMembership; set => inheritedMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> EndFeature { get => endFeature; set => endFeature = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { get => ownedEndFeature; set => ownedEndFeature = value; }
        public bool IsSufficient { get => isSufficient; set => isSufficient = value; }
        /// <summary>
        /// OwnedConjugator and IsConjugated do not depend on each other: the flag is not computed
        /// from whether a conjugator reference is set. Both must be assigned to describe one
        /// consistent state.
        /// </summary>
        public Identity OwnedConjugator { get => ownedConjugator; set => ownedConjugator = value; }
        public bool IsConjugated { get => isConjugated; set => isConjugated = value; }
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { get => inheritedFeature; set => inheritedFeature = value; }
        /// <summary>
        /// Multiplicity accepts one Identity, not a sequence, so a second assignment replaces the
        /// first instead of adding to it.
        /// </summary>
        public Identity Multiplicity { get => multiplicity; set => multiplicity = value; }
        public System.Collections.Generic.IEnumerable<Identity> UnioningType { get => unioningType; set => unioningType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { get => ownedIntersecting; set => ownedIntersecting = value; }
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType { get => intersectingType; set => intersectingType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { get => ownedUnioning; set => ownedUnioning = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { get => ownedDisjoining; set => ownedDisjoining = value; }
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { get => featureMembership; set => featureMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType { get => differencingType; set => differencingType = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { get => ownedDifferencing; set => ownedDifferencing = value; }
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { get => directedFeature; set => directedFeature = value; }
        /// <summary>
        /// Membership, Member and their owned and imported variants below are stored as given.
        /// Nothing here computes one as the union of the others, so a caller must fill each one it
        /// needs.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership { get => membership; set => membership = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get => ownedImport; set => ownedImport = value; }
        public System.Collections.Generic.IEnumerable<Identity> Member { get => member; set => member = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get => ownedMember; set => ownedMember = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get => ownedMembership; set => ownedMembership = value; }
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get => importedMembership; set => importedMembership = value; }
        /// <summary>
        /// OwningMembership, OwningRelationship and OwningNamespace are plain setters. Assigning
        /// one does not clear, check or update Owner or the other owning references.
        /// </summary>
        public Identity OwningMembership { get => owningMembership; set => owningMembership = value; }
        public Identity OwningRelationship { get => owningRelationship; set => owningRelationship = value; }
        public Identity OwningNamespace { get => owningNamespace; set => owningNamespace = value; }
        /// <summary>
        /// ElementId is a string, while every reference to another element in this class is an
        /// Identity value; nothing here converts between the two.
        /// </summary>
        public string ElementId { get => elementId; set => elementId = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get => ownedRelationship; set => ownedRelationship = value; }
        public Identity Owner { get => owner; set => owner = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get => ownedElement; set => ownedElement = value; }
        public System.Collections.Generic.IEnumerable<Identity> Documentation { get => documentation; set => documentation = value; }
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get => ownedAnnotation; set => ownedAnnotation = value; }
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get => textualRepresentation; set => textualRepresentation = value; }
        /// <summary>
        /// AliasIds hands back the stored sequence itself rather than a copy. If the stored object
        /// is a mutable collection, a caller that casts and changes it also changes what this
        /// object holds.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds { get => aliasIds; set => aliasIds = value; }
        public string DeclaredShortName { get => declaredShortName; set => declaredShortName = value; }
        public string DeclaredName { get => declaredName; set => declaredName = value; }
        public string ShortName { get => shortName; set => shortName = value; }
        /// <summary>
        /// Name is not derived from DeclaredName or QualifiedName; each keeps the last value
        /// assigned to it, including null.
        /// </summary>
        public string Name { get => name; set => name = value; }
        public string QualifiedName { get => qualifiedName; set => qualifiedName = value; }
        public bool IsImpliedIncluded { get => isImpliedIncluded; set => isImpliedIncluded = value; }
        /// <summary>
        /// This is the last flag property. A new member follows the same pattern: a private field
        /// plus a pass-through property, with an Enumerable.Empty initializer for sequences so they
        /// keep the non-null starting value the rest of the class has.
        /// </summary>
        public bool IsLibraryElement { get => isLibraryElement; set => isLibraryElement = value; }
    }
}
