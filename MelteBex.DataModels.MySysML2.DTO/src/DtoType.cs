/*
 * A plain data holder for one type element: each property is a field with a getter and setter, and
 * no member holds logic, validation or derived values. Links to other elements are stored as
 * Identity values, not as object references, so resolving them is left to the caller. Collection
 * properties start as empty sequences, single Identity and string properties start as null, and
 * flags start as false. The setters keep the reference they are given, so a list passed in and
 * then changed by its owner shows those changes here.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implementing IDtoBase lets this class be handled alongside the other DTO classes that
    /// implement it; the class adds nothing beyond its properties.
    /// </summary>
    public class DtoType : IDtoBase
    {

        /// <summary>
        /// Every collection field starts as an empty sequence, so a new instance can be enumerated
        /// at once without a null check. This holds only until a setter runs, because the setters
        /// accept null.
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The setter stores the caller's sequence as it is, without copying it. If the caller
        /// passes a deferred LINQ query, it is evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<Identity> Membership { get { return membership; } set { membership = value; } }
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport { get { return ownedImport; } set { ownedImport = value; } }
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member { get { return member; } set { member = value; } }
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get { return ownedMember; } set { ownedMember = value; } }
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get { return ownedMembership; } set { ownedMembership = value; } }
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get { return importedMembership; } set { importedMembership = value; } }
        /// <summary>
        /// Single-valued links have no default object, so null here means the link was never set.
        /// Code reading OwningMembership, OwningRelationship, OwningNamespace or Owner must handle
        /// null.
        /// </summary>
        private Identity owningMembership;
        public Identity OwningMembership { get { return owningMembership; } set { owningMembership = value; } }
        private Identity owningRelationship;
        public Identity OwningRelationship { get { return owningRelationship; } set { owningRelationship = value; } }
        private Identity owningNamespace;
        public Identity OwningNamespace { get { return owningNamespace; } set { owningNamespace = value; } }
        /// <summary>
        /// The class never creates or checks an ElementId, so it stays null until the caller sets
        /// it.
        /// </summary>
        private string elementId;
        public string ElementId { get { return elementId; } set { elementId = value; } }
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship { get { return ownedRelationship; } set { ownedRelationship = value; } }
        private Identity owner;
        public Identity Owner { get { return owner; } set { owner = value; } }
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement { get { return ownedElement; } set { ownedElement = value; } }
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get { return documentation; } set { documentation = value; } }
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get { return ownedAnnotation; } set { ownedAnnotation = value; } }
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get { return textualRepresentation; } set { textualRepresentation = value; } }
        /// <summary>
        /// AliasIds holds plain strings, unlike the other collections here, which hold Identity
        /// values.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds { get { return aliasIds; } set { aliasIds = value; } }
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are separate fields.
        /// Setting DeclaredName does not fill Name or QualifiedName; whoever builds the object must
        /// set each one.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName { get { return declaredShortName; } set { declaredShortName = value; } }
        private string declaredName;
        public string DeclaredName { get { return declaredName; } set { declaredName = value; } }
        private string shortName;
        public string ShortName { get { return shortName; } set { shortName = value; } }
        private string name;
        public string Name { get { return name; } set { name = value; } }
        private string qualifiedName;
        public string QualifiedName { get { return qualifiedName; } set { qualifiedName = value; } }
        /// <summary>
        /// The flags default to false, so an unset flag cannot be told apart from one explicitly
        /// set to false.
        /// </summary>
        private bool isImpliedIncluded;
        public bool IsImpliedIncluded { get { return isImpliedIncluded; } set { isImpliedIncluded = value; } }
        private bool isLibraryElement;
        public bool IsLibraryElement { get { return isLibraryElement; } set { isLibraryElement = value; } }
        /// <summary>
        /// OwnedSpecialization and the other Owned collections are not tied to their non-owned
        /// counterparts. Adding an id to OwnedFeature, for example, does not add it to Feature; any
        /// agreement between them comes from whoever fills the object.
        /// </summary>
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization { get { return ownedSpecialization; } set { ownedSpecialization = value; } }
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership { get { return ownedFeatureMembership; } set { ownedFeatureMembership = value; } }
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature { get { return feature; } set { feature = value; } }
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature { get { return ownedFeature; } set { ownedFeature = value; } }
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input { get { return input; } set { input = value; } }
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output { get { return output; } set { output = value; } }
        /// <summary>
        /// IsAbstract is a stored value only and does not affect any other member of this class.
        /// </summary>
        private bool isAbstract;
        public bool IsAbstract { get { return isAbstract; } set { isAbstract = value; } }
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership { get { return inheritedMembership; } set { inheritedMembership = value; } }
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature { get { return endFeature; } set { endFeature = value; } }
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature { get { return ownedEndFeature; } set { ownedEndFeature = value; } }
        private bool isSufficient;
        public bool IsSufficient { get { return isSufficient; } set { isSufficient = value; } }
        /// <summary>
        /// OwnedConjugator and IsConjugated are stored separately. Setting a conjugator does not
        /// set the flag, and clearing it does not clear the flag.
        /// </summary>
        private Identity ownedConjugator;
        public Identity OwnedConjugator { get { return ownedConjugator; } set { ownedConjugator = value; } }
        private bool isConjugated;
        public bool IsConjugated { get { return isConjugated; } set { isConjugated = value; } }
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature { get { return inheritedFeature; } set { inheritedFeature = value; } }
        /// <summary>
        /// Multiplicity is a single Identity that defaults to null, not an empty collection, so a
        /// missing multiplicity reads as null.
        /// </summary>
        private Identity multiplicity;
        public Identity Multiplicity { get { return multiplicity; } set { multiplicity = value; } }
        /// <summary>
        /// The unioning, intersecting and differencing collections each come with an Owned
        /// counterpart, and each is a separate empty-by-default sequence that this class never
        /// reconciles.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType { get { return unioningType; } set { unioningType = value; } }
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting { get { return ownedIntersecting; } set { ownedIntersecting = value; } }
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType { get { return intersectingType; } set { intersectingType = value; } }
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning { get { return ownedUnioning; } set { ownedUnioning = value; } }
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining { get { return ownedDisjoining; } set { ownedDisjoining = value; } }
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership { get { return featureMembership; } set { featureMembership = value; } }
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType { get { return differencingType; } set { differencingType = value; } }
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing { get { return ownedDifferencing; } set { ownedDifferencing = value; } }
        /// <summary>
        /// DirectedFeature, like Input and Output, is stored as given; no member derives it from
        /// Feature or from the direction of any element.
        /// </summary>
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature { get { return directedFeature; } set { directedFeature = value; } }

    }
}
