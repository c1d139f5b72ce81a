/*
 * Holds one state definition as a flat set of properties, where every link to another model
 * element is an Identity value rather than an object, so the record can be filled and read without
 * resolving a graph. The properties take four shapes: sequences of Identity for many-valued links,
 * single Identity fields for at-most-one links, strings for identifiers and names, and booleans
 * for flags, plus one sequence of strings for alias ids. Each accessor reads or writes its backing
 * field directly, with no checks, copying or derivation. No property depends on another, so the
 * order in which they are assigned does not matter. Sequence properties start as empty sequences,
 * so a new instance can be enumerated without null checks.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2.DTO;
    using MelteBex.DataModels.WeltaTro.ModelTyping;

    /// <summary>
    /// Declares no constructor, so instances come from the implicit parameterless one and are then
    /// populated property by property. Nothing here checks that the resulting set of values is
    /// complete or consistent.
    /// </summary>
    public class DtoStateDefinition : IDtoBase
    {
        /// <summary>
        /// Starting from an empty sequence means Action.Count() is 0 on a new instance, and a
        /// foreach over it runs zero times until something is assigned.
        /// </summary>
        private IEnumerable<Identity> action = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Action
        {
            // Returns the stored reference as is, without wrapping it. A caller that casts it back
            // to a mutable collection and edits it changes what every later read of Action sees.
            get
            {
                return this.action;
            }

            // Stores the reference it is given, not a copy. If a List<Identity> is assigned and
            // later gets an item added, this getter returns the list with that item too. A
            // deferred LINQ query assigned here is re-run on each enumeration.
            set
            {
                this.action = value;
            }
        }

        /// <summary>
        /// Step and Action are separate fields with no link between them. An Identity placed in one
        /// does not appear in the other, so any overlap a consumer expects must be assigned to
        /// both.
        /// </summary>
        private IEnumerable<Identity> step = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Step
        {
            get
            {
                return this.step;
            }

            set
            {
                this.step = value;
            }
        }

        /// <summary>
        /// Parameter, Input and Output are stored independently. Adding an Identity to Input does
        /// not add it to Parameter, and nothing checks that Input and Output are drawn from
        /// Parameter.
        /// </summary>
        private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Parameter
        {
            get
            {
                return this.parameter;
            }

            // Assigning null here makes Parameter return null afterwards, because there is no
            // fallback to an empty sequence. This holds for every sequence setter in the class, so
            // the non-null default can be relied on only while no caller writes null.
            set
            {
                this.parameter = value;
            }
        }

        /// <summary>
        /// Booleans need no initializer: a new instance reports false for IsIndividual and for
        /// every other flag in this class until a setter changes it.
        /// </summary>
        private bool isIndividual;
        public bool IsIndividual
        {
            get
            {
                return this.isIndividual;
            }

            set
            {
                this.isIndividual = value;
            }
        }

        /// <summary>
        /// OwnedSubclassification and OwnedSpecialization are kept in separate fields, and neither
        /// is computed from the other. A reader that needs both must read both.
        /// </summary>
        private IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubclassification
        {
            get
            {
                return this.ownedSubclassification;
            }

            set
            {
                this.ownedSubclassification = value;
            }
        }

        /// <summary>
        /// Enumerable.Empty&lt;Identity&gt;() can hand back the same empty object on each call, so
        /// many unset fields may point to one shared instance. It has no elements and cannot be
        /// added to through IEnumerable, so the sharing has no visible effect.
        /// </summary>
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization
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
        /// FeatureMembership, further down, is a separate sequence. This class does not require
        /// OwnedFeatureMembership to be a subset of it.
        /// </summary>
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership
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
        /// Feature, OwnedFeature, InheritedFeature, DirectedFeature, EndFeature and OwnedEndFeature
        /// each keep their own field. An element listed in OwnedFeature does not appear in Feature
        /// unless a caller puts it there.
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Feature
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

        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature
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

        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input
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

        /// <summary>
        /// Input and Output may both contain the same Identity, and one sequence may hold an
        /// Identity twice. IEnumerable carries no uniqueness rule, and no check here rejects an
        /// overlap or a duplicate.
        /// </summary>
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Output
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
        /// IsAbstract is a plain flag with no effect on any other property. Marking an instance
        /// abstract neither clears nor locks any sequence.
        /// </summary>
        private bool isAbstract;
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
        /// InheritedMembership, ImportedMembership, OwnedMembership and Membership are four
        /// independent sequences. The class does not assemble Membership from the others, so a
        /// caller that fills only the three parts leaves Membership empty.
        /// </summary>
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedMembership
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

        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature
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

        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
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

        /// <summary>
        /// Like the other flags, IsSufficient defaults to false. Because bool cannot be null, an
        /// unset flag and one explicitly set to false look the same to a reader.
        /// </summary>
        private bool isSufficient;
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
        /// Single Identity fields such as this one have no initializer, so they hold
        /// default(Identity) until assigned. This class gives that default no special meaning.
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

        /// <summary>
        /// IsConjugated is stored apart from OwnedConjugator. Setting OwnedConjugator does not turn
        /// this flag on, and setting the flag does not require OwnedConjugator to be set.
        /// </summary>
        private bool isConjugated;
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

        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> InheritedFeature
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

        /// <summary>
        /// Holds at most one Identity, unlike the sequence properties. If a caller assigns twice,
        /// the last assignment wins and the earlier value is gone.
        /// </summary>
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
        /// DifferencingType and OwnedDifferencing form three pairs, each stored independently.
        /// Order within a sequence is whatever the assigned enumerable yields.
        /// </summary>
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> UnioningType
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

        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting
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

        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType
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

        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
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

        /// <summary>
        /// OwnedDisjoining has no counterpart sequence in this class and is read back exactly as
        /// assigned.
        /// </summary>
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining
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

        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership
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

        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType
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

        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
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

        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature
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

        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Membership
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

        /// <summary>
        /// OwnedImport does not feed ImportedMembership; assigning imports here leaves
        /// ImportedMembership unchanged.
        /// </summary>
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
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
        /// Member and OwnedMember are separate, and the class does not check that every OwnedMember
        /// entry is also in Member.
        /// </summary>
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member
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

        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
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

        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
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

        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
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
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate
        /// single-valued fields. Setting one leaves the other three at their previous values, so
        /// placing an instance under a new owner means assigning each field that should change.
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
        /// ElementId is a string, not an Identity, and starts as null. Nothing here checks it for
        /// uniqueness, format or emptiness, so any string, including an empty one, is stored as
        /// given.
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
        /// OwnedRelationship and OwnedElement are independent sequences, and neither is filled from
        /// the other.
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRelationship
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

        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedElement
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
        /// Documentation, OwnedAnnotation and TextualRepresentation hold Identity references, so
        /// the text behind them is not stored in these properties.
        /// </summary>
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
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

        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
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

        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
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
        /// AliasIds is the only sequence of strings here, and it also starts empty. Duplicate or
        /// null entries within it are kept as assigned.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        public IEnumerable<string> AliasIds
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
        /// DeclaredShortName and ShortName are separate fields, so setting DeclaredShortName leaves
        /// ShortName null unless it is also assigned. The same holds for DeclaredName and Name.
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

        /// <summary>
        /// Name starts as null, so string operations on it need a null check whenever the producer
        /// may not have assigned it.
        /// </summary>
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
        /// QualifiedName is not computed from Name or from OwningNamespace, so changing either
        /// leaves this value as it was.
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
        /// IsImpliedIncluded and IsLibraryElement are plain flags that no other property reads or
        /// changes.
        /// </summary>
        private bool isImpliedIncluded;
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

        private bool isLibraryElement;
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
        /// IsVariation is not tied to Variant or VariantMembership, so a false flag alongside a
        /// non-empty Variant is accepted.
        /// </summary>
        private bool isVariation;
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
        /// Variant and VariantMembership are two independent sequences, and the class does not
        /// require their counts to match. For example, three Variant entries with zero
        /// VariantMembership entries are stored without complaint.
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Variant
        {
            get
            {
                return this.variant;
            }

            set
            {
                this.variant = value;
            }
        }

        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership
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
        /// Usage, DirectedUsage and OwnedUsage are independent. The Owned sequences below, from
        /// OwnedReference to OwnedMetadata, are also kept apart from OwnedUsage, so an Identity
        /// listed in OwnedPart is not added to OwnedUsage automatically.
        /// </summary>
        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Usage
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

        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage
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

        private IEnumerable<Identity> ownedUsage = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUsage
        {
            get
            {
                return this.ownedUsage;
            }

            set
            {
                this.ownedUsage = value;
            }
        }

        private IEnumerable<Identity> ownedReference = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedReference
        {
            get
            {
                return this.ownedReference;
            }

            set
            {
                this.ownedReference = value;
            }
        }

        private IEnumerable<Identity> ownedAttribute = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAttribute
        {
            get
            {
                return this.ownedAttribute;
            }

            set
            {
                this.ownedAttribute = value;
            }
        }

        private IEnumerable<Identity> ownedEnumeration = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEnumeration
        {
            get
            {
                return this.ownedEnumeration;
            }

            set
            {
                this.ownedEnumeration = value;
            }
        }

        private IEnumerable<Identity> ownedOccurrence = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedOccurrence
        {
            get
            {
                return this.ownedOccurrence;
            }

            set
            {
                this.ownedOccurrence = value;
            }
        }

        private IEnumerable<Identity> ownedItem = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedItem
        {
            get
            {
                return this.ownedItem;
            }

            set
            {
                this.ownedItem = value;
            }
        }

        private IEnumerable<Identity> ownedPart = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedPart
        {
            get
            {
                return this.ownedPart;
            }

            set
            {
                this.ownedPart = value;
            }
        }

        private IEnumerable<Identity> ownedPort = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedPort
        {
            get
            {
                return this.ownedPort;
            }

            set
            {
                this.ownedPort = value;
            }
        }

        private IEnumerable<Identity> ownedConnection = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConnection
        {
            get
            {
                return this.ownedConnection;
            }

            set
            {
                this.ownedConnection = value;
            }
        }

        private IEnumerable<Identity> ownedFlow = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFlow
        {
            get
            {
                return this.ownedFlow;
            }

            set
            {
                this.ownedFlow = value;
            }
        }

        private IEnumerable<Identity> ownedInterface = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedInterface
        {
            get
            {
                return this.ownedInterface;
            }

            set
            {
                this.ownedInterface = value;
            }
        }

        private IEnumerable<Identity> ownedAllocation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAllocation
        {
            get
            {
                return this.ownedAllocation;
            }

            set
            {
                this.ownedAllocation = value;
            }
        }

        /// <summary>
        /// OwnedAction is separate from Action at the top of the class; filling one does not fill
        /// the other.
        /// </summary>
        private IEnumerable<Identity> ownedAction = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAction
        {
            get
            {
                return this.ownedAction;
            }

            set
            {
                this.ownedAction = value;
            }
        }

        /// <summary>
        /// OwnedState and State are separate sequences, and neither is checked against IsParallel.
        /// </summary>
        private IEnumerable<Identity> ownedState = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedState
        {
            get
            {
                return this.ownedState;
            }

            set
            {
                this.ownedState = value;
            }
        }

        private IEnumerable<Identity> ownedTransition = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTransition
        {
            get
            {
                return this.ownedTransition;
            }

            set
            {
                this.ownedTransition = value;
            }
        }

        private IEnumerable<Identity> ownedCalculation = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedCalculation
        {
            get
            {
                return this.ownedCalculation;
            }

            set
            {
                this.ownedCalculation = value;
            }
        }

        private IEnumerable<Identity> ownedConstraint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConstraint
        {
            get
            {
                return this.ownedConstraint;
            }

            set
            {
                this.ownedConstraint = value;
            }
        }

        /// <summary>
        /// OwnedRequirement and OwnedConcern are stored apart, so an Identity present in both is
        /// kept twice without complaint.
        /// </summary>
        private IEnumerable<Identity> ownedRequirement = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRequirement
        {
            get
            {
                return this.ownedRequirement;
            }

            set
            {
                this.ownedRequirement = value;
            }
        }

        private IEnumerable<Identity> ownedConcern = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConcern
        {
            get
            {
                return this.ownedConcern;
            }

            set
            {
                this.ownedConcern = value;
            }
        }

        /// <summary>
        /// OwnedCase, OwnedAnalysisCase, OwnedVerificationCase and OwnedUseCase are four separate
        /// fields, and no property combines them. A caller that wants all of them concatenates the
        /// four sequences itself.
        /// </summary>
        private IEnumerable<Identity> ownedCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedCase
        {
            get
            {
                return this.ownedCase;
            }

            set
            {
                this.ownedCase = value;
            }
        }

        private IEnumerable<Identity> ownedAnalysisCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnalysisCase
        {
            get
            {
                return this.ownedAnalysisCase;
            }

            set
            {
                this.ownedAnalysisCase = value;
            }
        }

        private IEnumerable<Identity> ownedVerificationCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedVerificationCase
        {
            get
            {
                return this.ownedVerificationCase;
            }

            set
            {
                this.ownedVerificationCase = value;
            }
        }

        private IEnumerable<Identity> ownedUseCase = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUseCase
        {
            get
            {
                return this.ownedUseCase;
            }

            set
            {
                this.ownedUseCase = value;
            }
        }

        /// <summary>
        /// OwnedView, OwnedViewpoint and OwnedRendering are likewise independent sequences with no
        /// checks between them.
        /// </summary>
        private IEnumerable<Identity> ownedView = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedView
        {
            get
            {
                return this.ownedView;
            }

            set
            {
                this.ownedView = value;
            }
        }

        private IEnumerable<Identity> ownedViewpoint = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedViewpoint
        {
            get
            {
                return this.ownedViewpoint;
            }

            set
            {
                this.ownedViewpoint = value;
            }
        }

        private IEnumerable<Identity> ownedRendering = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRendering
        {
            get
            {
                return this.ownedRendering;
            }

            set
            {
                this.ownedRendering = value;
            }
        }

        /// <summary>
        /// OwnedMetadata is independent of OwnedAnnotation; adding an entry to one leaves the other
        /// unchanged.
        /// </summary>
        private IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMetadata
        {
            get
            {
                return this.ownedMetadata;
            }

            set
            {
                this.ownedMetadata = value;
            }
        }

        private IEnumerable<Identity> state = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = value;
            }
        }

        /// <summary>
        /// EntryAction, DoAction and ExitAction each hold at most one Identity. They are
        /// independent of one another and of OwnedAction, so any of them can stay at its default
        /// while the others are set.
        /// </summary>
        private Identity entryAction;
        public Identity EntryAction
        {
            get
            {
                return this.entryAction;
            }

            set
            {
                this.entryAction = value;
            }
        }

        private Identity doAction;
        public Identity DoAction
        {
            get
            {
                return this.doAction;
            }

            set
            {
                this.doAction = value;
            }
        }

        private Identity exitAction;
        public Identity ExitAction
        {
            get
            {
                return this.exitAction;
            }

            set
            {
                this.exitAction = value;
            }
        }

        /// <summary>
        /// IsParallel, like the other flags, starts false and changes only through this setter. No
        /// sequence in the class is validated against it.
        /// </summary>
        private bool isParallel;
        public bool IsParallel
        {
            get
            {
                return this.isParallel;
            }

            set
            {
                this.isParallel = value;
            }
        }
    }
}
