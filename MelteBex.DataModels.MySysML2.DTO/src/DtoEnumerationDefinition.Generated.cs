/*
 * Holds an enumeration definition as a flat record: most properties are sequences or single values
 * of Identity that point to other elements, alongside a few string and bool fields. The class has
 * no behavior of its own, so callers fill and read it through the public getters and setters and
 * can handle it as an IDtoBase. Sequence properties start as empty sequences, while single
 * Identity, string and bool properties start at their type's default value.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Because there is no constructor or validation, any combination of values is accepted,
    /// including contradictory flags or a null assigned to a sequence property.
    /// </summary>
    public class DtoEnumerationDefinition: IDtoBase
    {
		/// <summary>
		/// Every sequence property in this class starts as Enumerable.Empty, so reading one on a
		/// fresh instance gives zero items instead of null. The setter stores whatever sequence it
		/// is given, so a lazy LINQ query assigned here runs again each time it is enumerated.
		/// </summary>
		public IEnumerable<Identity> Variant {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> VariantMembership {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Usage {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedUsage {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedUsage {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedReference {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAttribute {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedEnumeration {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedOccurrence {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedItem {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedPart {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedPort {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedConnection {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFlow {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedInterface {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAllocation {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAction {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedState {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedTransition {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedCalculation {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedConstraint {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRequirement {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedConcern {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedCase {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnalysisCase {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedVerificationCase {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedUseCase {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedView {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedViewpoint {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRendering {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMetadata {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSubclassification {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSpecialization {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeatureMembership {get;  set;} = Enumerable.Empty<Identity>();
		/// <summary>
		/// Feature and OwnedFeature are separate lists, and nothing here keeps one a subset of the
		/// other, so a caller that fills one must fill the other itself.
		/// </summary>
		public IEnumerable<Identity> Feature {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeature {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Input {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Output {get;  set;} = Enumerable.Empty<Identity>();
		/// <summary>
		/// The bool properties have no initializer, so they read false until they are set.
		/// </summary>
		public bool IsAbstract {get;  set;}
		public IEnumerable<Identity> InheritedMembership {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> EndFeature {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedEndFeature {get;  set;} = Enumerable.Empty<Identity>();
		public bool IsSufficient {get;  set;}
		/// <summary>
		/// Single-reference properties such as OwnedConjugator have no initializer and hold
		/// Identity's default until assigned, so readers must handle the unset case.
		/// </summary>
		public Identity OwnedConjugator {get;  set;}
		public bool IsConjugated {get;  set;}
		public IEnumerable<Identity> InheritedFeature {get;  set;} = Enumerable.Empty<Identity>();
		/// <summary>
		/// Multiplicity holds one reference, not a sequence, so it has the same unset default as
		/// OwnedConjugator.
		/// </summary>
		public Identity Multiplicity {get;  set;}
		public IEnumerable<Identity> UnioningType {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedIntersecting {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> IntersectingType {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedUnioning {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedDisjoining {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> FeatureMembership {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DifferencingType {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedDifferencing {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedFeature {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Membership {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedImport {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Member {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMember {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMembership {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> ImportedMembership {get;  set;} = Enumerable.Empty<Identity>();
		/// <summary>
		/// OwningMembership, OwningRelationship and OwningNamespace are independent setters, and
		/// the class does not check that they agree with each other.
		/// </summary>
		public Identity OwningMembership {get;  set;}
		public Identity OwningRelationship {get;  set;}
		public Identity OwningNamespace {get;  set;}
		/// <summary>
		/// ElementId is a plain string with no initializer, so it is null until a caller assigns
		/// it.
		/// </summary>
		public string ElementId {get;  set;}
		public IEnumerable<Identity> OwnedRelationship {get;  set;} = Enumerable.Empty<Identity>();
		public Identity Owner {get;  set;}
		public IEnumerable<Identity> OwnedElement {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation {get;  set;} = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation {get;  set;} = Enumerable.Empty<Identity>();
		/// <summary>
		/// AliasIds holds strings rather than Identity references and also starts empty, so adding
		/// an alias means assigning a new sequence.
		/// </summary>
		public IEnumerable<string> AliasIds {get;  set;} = Enumerable.Empty<string>();
		/// <summary>
		/// The declared and effective name pairs below are stored independently, and setting
		/// DeclaredName does not update Name or QualifiedName.
		/// </summary>
		public string DeclaredShortName {get;  set;}
		public string DeclaredName {get;  set;}
		public string ShortName {get;  set;}
		public string Name {get;  set;}
		public string QualifiedName {get;  set;}
		public bool IsImpliedIncluded {get;  set;}
		public bool IsLibraryElement {get;  set;}
		/// <summary>
		/// EnumeratedValue has the same empty-sequence default as the other lists, so an
		/// enumeration definition with no values reads as zero items, not null.
		/// </summary>
		public IEnumerable<Identity> EnumeratedValue {get;  set;} = Enumerable.Empty<Identity>();
		/// <summary>
		/// IsVariation is stored independently of Variant and VariantMembership, so a caller has to
		/// set the flag and the lists together.
		/// </summary>
		public bool IsVariation {get;  set;}
    }
}
