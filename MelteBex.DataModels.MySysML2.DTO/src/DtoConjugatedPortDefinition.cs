/*
 * Holds one model element's data as a flat, mutable record of Identity references, booleans,
 * strings and sequences of Identity values. Each value is exposed through a get/set property that
 * reads or writes one backing field, with no checks, conversion, copying or cross-field logic. No
 * member computes anything or calls another, so callers may set properties in any order and the
 * last write wins. Sequence fields start as empty sequences. Single-valued fields start at their
 * type defaults, so a new instance can be enumerated without null checks but reports false flags,
 * null strings and default Identity values until filled.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using Nito.AsyncEx;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and declares no constructor, so the implicit parameterless constructor
    /// runs only the field initializers at the end of the class. That step sets each Identity
    /// sequence and the string sequence to an empty sequence; every other field keeps its language
    /// default.
    /// </summary>
    public class DtoConjugatedPortDefinition : IDtoBase
    {
        /// <summary>
        /// The single-valued backing fields below have no initializers. The Identity fields start
        /// at default(Identity), the bool fields at false and the string fields at null, and each
        /// keeps that value until its matching property setter assigns it.
        /// </summary>
        private Identity conjugatedPortDefinition;
        private bool isIndividual;
        private bool isVariation;
        private bool isAbstract;
        private bool isSufficient;
        private Identity ownedConjugator;
        private bool isConjugated;
        private Identity multiplicity;
        private Identity owningMembership;
        private Identity owningRelationship;
        private Identity owningNamespace;
        /// <summary>
        /// Starts null and is never generated, trimmed or validated here, so an instance carries no
        /// identifier unless a caller assigns ElementId.
        /// </summary>
        private string elementId;
        private Identity owner;
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        private string qualifiedName;
        private bool isImpliedIncluded;
        private bool isLibraryElement;
        private Identity originalPortDefinition;
        private Identity ownedPortConjugator;

        /// <summary>
        /// Like every property in this class, this is a pass-through: the getter returns the field
        /// and the setter overwrites it. No change notification, history or validation exists, so a
        /// later assignment silently replaces an earlier one.
        /// </summary>
        public Identity ConjugatedPortDefinition
        {
              get { return conjugatedPortDefinition; }
              set { conjugatedPortDefinition = value; }
        }

        public bool IsIndividual
        {
              get { return isIndividual; }
              set { isIndividual = value; }
        }

        public bool IsVariation
        {
              get { return isVariation; }
              set { isVariation = value; }
        }

        /// <summary>
        /// The getter hands back the stored reference itself, not a snapshot. If a caller assigned
        /// a lazy LINQ query or a mutable list, each later enumeration reflects what that source
        /// yields at that moment, because the setter keeps the reference instead of materialising
        /// it.
        /// </summary>
        public IEnumerable<Identity> Variant
        {
              get { return variant; }
              // A null assignment is accepted and replaces the empty default. After that the
              // getter returns null, and a foreach over the property throws
              // NullReferenceException. Only the initial value is guaranteed non-null, and the
              // same holds for every sequence property in the class.
              set { variant = value; }
        }

        public IEnumerable<Identity> VariantMembership
        {
              get { return variantMembership; }
              set { variantMembership = value; }
        }

        /// <summary>
        /// Usage, DirectedUsage and OwnedUsage each have their own backing field. Setting one never
        /// filters into or updates another, so whether OwnedUsage is a subset of Usage depends
        /// entirely on what the caller stores.
        /// </summary>
        public IEnumerable<Identity> Usage
        {
              get { return usage; }
              set { usage = value; }
        }

        public IEnumerable<Identity> DirectedUsage
        {
              get { return directedUsage; }
              set { directedUsage = value; }
        }

        public IEnumerable<Identity> OwnedUsage
        {
              get { return ownedUsage; }
              set { ownedUsage = value; }
        }

        public IEnumerable<Identity> OwnedReference
        {
              get { return ownedReference; }
              set { ownedReference = value; }
        }

        public IEnumerable<Identity> OwnedAttribute
        {
              get { return ownedAttribute; }
              set { ownedAttribute = value; }
        }

        public IEnumerable<Identity> OwnedEnumeration
        {
              get { return ownedEnumeration; }
              set { ownedEnumeration = value; }
        }

        public IEnumerable<Identity> OwnedOccurrence
        {
              get { return ownedOccurrence; }
              set { ownedOccurrence = value; }
        }

        public IEnumerable<Identity> OwnedItem
        {
              get { return ownedItem; }
              set { ownedItem = value; }
        }

        /// <summary>
        /// The Owned... sequence properties from OwnedReference through OwnedMetadata are all
        /// independent stores of the same shape. Adding a new one means adding a property here plus
        /// a matching backing field with an empty-sequence initializer at the bottom of the class;
        /// otherwise the new property starts as null.
        /// </summary>
        public IEnumerable<Identity> OwnedPart
        {
              get { return ownedPart; }
              set { ownedPart = value; }
        }

        public IEnumerable<Identity> OwnedPort
        {
              get { return ownedPort; }
              set { ownedPort = value; }
        }

        public IEnumerable<Identity> OwnedConnection
        {
              get { return ownedConnection; }
              set { ownedConnection = value; }
        }

        public IEnumerable<Identity> OwnedFlow
        {
              get { return ownedFlow; }
              set { ownedFlow = value; }
        }

        public IEnumerable<Identity> OwnedInterface
        {
              get { return ownedInterface; }
              set { ownedInterface = value; }
        }

        public IEnumerable<Identity> OwnedAllocation
        {
              get { return ownedAllocation; }
              set { ownedAllocation = value; }
        }

        public IEnumerable<Identity> OwnedAction
        {
              get { return ownedAction; }
              set { ownedAction = value; }
        }

        public IEnumerable<Identity> OwnedState
        {
              get { return ownedState; }
              set { ownedState = value; }
        }

        public IEnumerable<Identity> OwnedTransition
        {
              get { return ownedTransition; }
              set { ownedTransition = value; }
        }

        public IEnumerable<Identity> OwnedCalculation
        {
              get { return ownedCalculation; }
              set { ownedCalculation = value; }
        }

        public IEnumerable<Identity> OwnedConstraint
        {
              get { return ownedConstraint; }
              set { ownedConstraint = value; }
        }

        public IEnumerable<Identity> OwnedRequirement
        {
              get { return ownedRequirement; }
              set { ownedRequirement = value; }
        }

        public IEnumerable<Identity> OwnedConcern
        {
              get { return ownedConcern; }
              set { ownedConcern = value; }
        }

        public IEnumerable<Identity> OwnedCase
        {
              get { return ownedCase; }
              set { ownedCase = value; }
        }

        public IEnumerable<Identity> OwnedAnalysisCase
        {
              get { return ownedAnalysisCase; }
              set { ownedAnalysisCase = value; }
        }

        public IEnumerable<Identity> OwnedVerificationCase
        {
              get { return ownedVerificationCase; }
              set { ownedVerificationCase = value; }
        }

        public IEnumerable<Identity> OwnedUseCase
        {
              get { return ownedUseCase; }
              set { ownedUseCase = value; }
        }

        public IEnumerable<Identity> OwnedView
        {
              get { return ownedView; }
              set { ownedView = value; }
        }

        public IEnumerable<Identity> OwnedViewpoint
        {
              get { return ownedViewpoint; }
              set { ownedViewpoint = value; }
        }

        public IEnumerable<Identity> OwnedRendering
        {
              get { return ownedRendering; }
              set { ownedRendering = value; }
        }

        public IEnumerable<Identity> OwnedMetadata
        {
              get { return ownedMetadata; }
              set { ownedMetadata = value; }
        }

        public IEnumerable<Identity> OwnedSubclassification
        {
              get { return ownedSubclassification; }
              set { ownedSubclassification = value; }
        }

        public IEnumerable<Identity> OwnedSpecialization
        {
              get { return ownedSpecialization; }
              set { ownedSpecialization = value; }
        }

        public IEnumerable<Identity> OwnedFeatureMembership
        {
              get { return ownedFeatureMembership; }
              set { ownedFeatureMembership = value; }
        }

        /// <summary>
        /// Feature and OwnedFeature are stored separately, and neither getter derives its result
        /// from the other. For example, setting OwnedFeature to two identities leaves Feature empty
        /// until it is assigned as well.
        /// </summary>
        public IEnumerable<Identity> Feature
        {
              get { return feature; }
              set { feature = value; }
        }

        public IEnumerable<Identity> OwnedFeature
        {
              get { return ownedFeature; }
              set { ownedFeature = value; }
        }

        /// <summary>
        /// Input and Output are plain stored sequences. Nothing here computes them from
        /// DirectedFeature or any other property, so they can disagree with those values.
        /// </summary>
        public IEnumerable<Identity> Input
        {
              get { return input; }
              set { input = value; }
        }

        public IEnumerable<Identity> Output
        {
              get { return output; }
              set { output = value; }
        }

        /// <summary>
        /// The bool flags are independent of one another. No setter reads or adjusts another flag,
        /// so a combination such as IsAbstract and IsIndividual both true is stored exactly as
        /// given.
        /// </summary>
        public bool IsAbstract
        {
              get { return isAbstract; }
              set { isAbstract = value; }
        }

        public IEnumerable<Identity> InheritedMembership
        {
              get { return inheritedMembership; }
              set { inheritedMembership = value; }
        }

        public IEnumerable<Identity> EndFeature
        {
              get { return endFeature; }
              set { endFeature = value; }
        }

        public IEnumerable<Identity> OwnedEndFeature
        {
              get { return ownedEndFeature; }
              set { ownedEndFeature = value; }
        }

        public bool IsSufficient
        {
              get { return isSufficient; }
              set { isSufficient = value; }
        }

        /// <summary>
        /// OwnedConjugator and OwnedPortConjugator, declared near the end of the class, use
        /// separate backing fields. Writing one leaves the other unchanged.
        /// </summary>
        public Identity OwnedConjugator
        {
              get { return ownedConjugator; }
              set { ownedConjugator = value; }
        }

        /// <summary>
        /// Stored as given rather than derived from OwnedConjugator or any other field. It can be
        /// false while OwnedConjugator holds a value, or true while it holds the default.
        /// </summary>
        public bool IsConjugated
        {
              get { return isConjugated; }
              set { isConjugated = value; }
        }

        public IEnumerable<Identity> InheritedFeature
        {
              get { return inheritedFeature; }
              set { inheritedFeature = value; }
        }

        /// <summary>
        /// Holds one Identity rather than a sequence. Unlike the collection properties, it has no
        /// empty-sequence default and reads default(Identity) until assigned.
        /// </summary>
        public Identity Multiplicity
        {
              get { return multiplicity; }
              set { multiplicity = value; }
        }

        /// <summary>
        /// UnioningType, IntersectingType and DifferencingType are kept apart from their
        /// OwnedUnioning, OwnedIntersecting and OwnedDifferencing counterparts. Each of the six has
        /// its own field, and no getter combines them.
        /// </summary>
        public IEnumerable<Identity> UnioningType
        {
              get { return unioningType; }
              set { unioningType = value; }
        }

        public IEnumerable<Identity> OwnedIntersecting
        {
              get { return ownedIntersecting; }
              set { ownedIntersecting = value; }
        }

        public IEnumerable<Identity> IntersectingType
        {
              get { return intersectingType; }
              set { intersectingType = value; }
        }

        public IEnumerable<Identity> OwnedUnioning
        {
              get { return ownedUnioning; }
              set { ownedUnioning = value; }
        }

        public IEnumerable<Identity> OwnedDisjoining
        {
              get { return ownedDisjoining; }
              set { ownedDisjoining = value; }
        }

        public IEnumerable<Identity> FeatureMembership
        {
              get { return featureMembership; }
              set { featureMembership = value; }
        }

        public IEnumerable<Identity> DifferencingType
        {
              get { return differencingType; }
              set { differencingType = value; }
        }

        public IEnumerable<Identity> OwnedDifferencing
        {
              get { return ownedDifferencing; }
              set { ownedDifferencing = value; }
        }

        public IEnumerable<Identity> DirectedFeature
        {
              get { return directedFeature; }
              set { directedFeature = value; }
        }

        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership, ImportedMembership,
        /// InheritedMembership and FeatureMembership are seven unrelated stores. Nothing here
        /// unions, filters or deduplicates them. A caller that fills OwnedMembership and also wants
        /// Membership populated must assign Membership separately.
        /// </summary>
        public IEnumerable<Identity> Membership
        {
              get { return membership; }
              set { membership = value; }
        }

        public IEnumerable<Identity> OwnedImport
        {
              get { return ownedImport; }
              set { ownedImport = value; }
        }

        public IEnumerable<Identity> Member
        {
              get { return member; }
              set { member = value; }
        }

        public IEnumerable<Identity> OwnedMember
        {
              get { return ownedMember; }
              set { ownedMember = value; }
        }

        public IEnumerable<Identity> OwnedMembership
        {
              get { return ownedMembership; }
              set { ownedMembership = value; }
        }

        public IEnumerable<Identity> ImportedMembership
        {
              get { return importedMembership; }
              set { importedMembership = value; }
        }

        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate
        /// fields. None is computed from another, so an instance can hold an Owner while its
        /// OwningNamespace is still the default.
        /// </summary>
        public Identity OwningMembership
        {
              get { return owningMembership; }
              set { owningMembership = value; }
        }

        public Identity OwningRelationship
        {
              get { return owningRelationship; }
              set { owningRelationship = value; }
        }

        public Identity OwningNamespace
        {
              get { return owningNamespace; }
              set { owningNamespace = value; }
        }

        /// <summary>
        /// Assigned verbatim; the setter accepts null or an empty string and does nothing to
        /// enforce uniqueness across instances.
        /// </summary>
        public string ElementId
        {
              get { return elementId; }
              set { elementId = value; }
        }

        /// <summary>
        /// OwnedRelationship and OwnedElement are independent of each other and of the Owned...
        /// type-specific sequences above. Populating them is the caller's responsibility.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship
        {
              get { return ownedRelationship; }
              set { ownedRelationship = value; }
        }

        public Identity Owner
        {
              get { return owner; }
              set { owner = value; }
        }

        public IEnumerable<Identity> OwnedElement
        {
              get { return ownedElement; }
              set { ownedElement = value; }
        }

        public IEnumerable<Identity> Documentation
        {
              get { return documentation; }
              set { documentation = value; }
        }

        public IEnumerable<Identity> OwnedAnnotation
        {
              get { return ownedAnnotation; }
              set { ownedAnnotation = value; }
        }

        public IEnumerable<Identity> TextualRepresentation
        {
              get { return textualRepresentation; }
              set { textualRepresentation = value; }
        }

        /// <summary>
        /// The only sequence of strings in the class. Like the Identity sequences, it defaults to
        /// an empty sequence, accepts null and returns the stored reference unchanged.
        /// </summary>
        public IEnumerable<string> AliasIds
        {
              get { return aliasIds; }
              set { aliasIds = value; }
        }

        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five independent
        /// strings. Name is not derived from DeclaredName, and QualifiedName is not built from the
        /// owner chain, so each reads null until it is set on its own.
        /// </summary>
        public string DeclaredShortName
        {
              get { return declaredShortName; }
              set { declaredShortName = value; }
        }

        public string DeclaredName
        {
              get { return declaredName; }
              set { declaredName = value; }
        }

        public string ShortName
        {
              get { return shortName; }
              set { shortName = value; }
        }

        public string Name
        {
              get { return name; }
              set { name = value; }
        }

        public string QualifiedName
        {
              get { return qualifiedName; }
              set { qualifiedName = value; }
        }

        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement are plain stored flags defaulting to false.
        /// Neither is computed from the element's contents.
        /// </summary>
        public bool IsImpliedIncluded
        {
              get { return isImpliedIncluded; }
              set { isImpliedIncluded = value; }
        }

        public bool IsLibraryElement
        {
              get { return isLibraryElement; }
              set { isLibraryElement = value; }
        }

        /// <summary>
        /// Kept separately from ConjugatedPortDefinition. Nothing links the two or makes one refer
        /// back to the other, so setting one leaves the other at its default.
        /// </summary>
        public Identity OriginalPortDefinition
        {
              get { return originalPortDefinition; }
              set { originalPortDefinition = value; }
        }

        /// <summary>
        /// Independent of OwnedConjugator above. The class never copies a value between these two
        /// conjugator fields.
        /// </summary>
        public Identity OwnedPortConjugator
        {
              get { return ownedPortConjugator; }
              set { ownedPortConjugator = value; }
        }

        /// <summary>
        /// Collection backing fields are initialised at construction in textual order, before any
        /// constructor body. As a result, every sequence property above returns an empty sequence
        /// rather than null on a new instance. Enumerable.Empty returns a cached read-only instance
        /// per element type, so all these fields start out pointing at that one shared empty
        /// sequence, which is harmless because it cannot be modified.
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedUsage = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedReference = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAttribute = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedEnumeration = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedOccurrence = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedItem = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedPart = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedPort = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedConnection = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedFlow = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedInterface = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAllocation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAction = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedState = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedTransition = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedCalculation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedConstraint = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedRequirement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedConcern = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAnalysisCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedVerificationCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedUseCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedView = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedViewpoint = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedRendering = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedMetadata = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedSubclassification = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The initializer applies only at construction. Once a setter has replaced it, nothing
        /// restores the empty default, so assigning null here stays null for the life of the
        /// instance.
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The ownedRelationship and ownedElement fields back the properties that list
        /// relationships and elements in general terms. They start empty like the type-specific
        /// Owned... fields above.
        /// </summary>
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// The string counterpart of the Identity defaults above. Its element type is string, so it
        /// uses Enumerable.Empty&lt;string&gt;() and backs AliasIds.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
    }
}
