/*
 * Holds the state of one model element as plain data: each private field is paired with a property
 * whose getter returns it and whose setter overwrites it, with no validation, computation or
 * events. Links to other elements are kept only as Identity values or sequences of them, next to
 * booleans, strings and two enum values, so no other DTO object is held directly. Sequence fields
 * start as empty sequences, while single Identity, string, bool and enum fields start at their
 * language defaults. No call order is needed: any property can be read or written at any time, and
 * each setter changes only its own field.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{

	/// <summary>
	/// There is no explicit constructor, so the implicit parameterless one runs and the field
	/// initializers are the only setup; an object initializer or the setters supply everything
	/// else. The class is not sealed and no member is virtual, so a subclass can add members but
	/// cannot change how these properties store their values.
	/// </summary>
	public class DtoVerificationCaseUsage : IDtoBase
	{
		/// <summary>
		/// Single-link fields have no initializer, so each holds default(Identity) until it is
		/// assigned. Whether that default is null or a zero-filled value depends on how Identity is
		/// declared, so code that reads ObjectiveRequirement, Owner and similar properties on a
		/// partly filled object has to treat the default as "not assigned".
		/// </summary>
		private Identity _objectiverequirement;
		private Identity _casedefinition;
		private Identity _subjectparameter;
		/// <summary>
		/// Collection fields start as Enumerable.Empty, a zero-length sequence that cannot be
		/// modified, so sharing one instance across objects does no harm. On a new object
		/// ActorParameter enumerates to nothing and Count() returns 0 instead of throwing, and that
		/// holds until a caller assigns something else.
		/// </summary>
		private IEnumerable<Identity> _actorparameter = Enumerable.Empty<Identity>();
		private Identity _calculationdefinition;
		private Identity _function;
		private Identity _result;
		/// <summary>
		/// Boolean fields have no initializer and start as false. A flag that was never set reads
		/// the same as one explicitly set to false, so this type cannot distinguish "unset" from
		/// "false" for IsModelLevelEvaluable or any other flag.
		/// </summary>
		private bool _ismodellevelevaluable;
		private IEnumerable<Identity> _actiondefinition = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _behavior = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();
		private Identity _owningtype;
		private bool _isunique;
		private bool _isordered;
		private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedredefinition = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedsubsetting = Enumerable.Empty<Identity>();
		private Identity _owningfeaturemembership;
		private bool _iscomposite;
		private bool _isend;
		private Identity _endowningtype;
		private IEnumerable<Identity> _ownedtyping = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _featuringtype = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedtypefeaturing = Enumerable.Empty<Identity>();
		private bool _isderived;
		private IEnumerable<Identity> _chainingfeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedfeatureinverting = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedfeaturechaining = Enumerable.Empty<Identity>();
		private bool _isportion;
		private bool _isvariable;
		private bool _isconstant;
		private Identity _ownedreferencesubsetting;
		private Identity _featuretarget;
		private Identity _crossfeature;
		/// <summary>
		/// _direction starts at the default value of FeatureDirectionKind, which is the enum's zero
		/// value. It keeps that value until Direction is assigned, so an unfilled object reports
		/// whatever the zero member of that enum means.
		/// </summary>
		private FeatureDirectionKind _direction;
		private Identity _ownedcrosssubsetting;
		private IEnumerable<Identity> _ownedspecialization = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedfeaturemembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedfeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();
		private bool _isabstract;
		private IEnumerable<Identity> _inheritedmembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _endfeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedendfeature = Enumerable.Empty<Identity>();
		private bool _issufficient;
		private Identity _ownedconjugator;
		private bool _isconjugated;
		private IEnumerable<Identity> _inheritedfeature = Enumerable.Empty<Identity>();
		private Identity _multiplicity;
		private IEnumerable<Identity> _unioningtype = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedintersecting = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _intersectingtype = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedunioning = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _owneddisjoining = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _featuremembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _differencingtype = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _owneddifferencing = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _directedfeature = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedimport = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedmember = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedmembership = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _importedmembership = Enumerable.Empty<Identity>();
		private Identity _owningmembership;
		private Identity _owningrelationship;
		private Identity _owningnamespace;
		/// <summary>
		/// _elementid is a plain string with no initializer, so it is null until assigned. None of
		/// the Identity fields is derived from it or checked against it here.
		/// </summary>
		private string _elementid;
		private IEnumerable<Identity> _ownedrelationship = Enumerable.Empty<Identity>();
		private Identity _owner;
		private IEnumerable<Identity> _ownedelement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _ownedannotation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _textualrepresentation = Enumerable.Empty<Identity>();
		/// <summary>
		/// Alias ids are stored as strings rather than as Identity values. They start as an empty
		/// sequence, so AliasIds can be enumerated on a new object without a null check.
		/// </summary>
		private IEnumerable<string> _aliasids = Enumerable.Empty<string>();
		/// <summary>
		/// The declared and effective names are four separate fields. Setting DeclaredName to
		/// "Check" leaves Name null, and setting ShortName does not touch DeclaredShortName, so any
		/// rule linking them has to be applied by the code that fills this object.
		/// </summary>
		private string _declaredshortname;
		private string _declaredname;
		private string _shortname;
		private string _name;
		/// <summary>
		/// _qualifiedname is stored as given. Nothing here builds it from OwningNamespace and Name,
		/// so it can disagree with them if the caller sets them inconsistently.
		/// </summary>
		private string _qualifiedname;
		private bool _isimpliedincluded;
		private bool _islibraryelement;
		private IEnumerable<Identity> _occurrencedefinition = Enumerable.Empty<Identity>();
		private Identity _individualdefinition;
		private bool _isindividual;
		/// <summary>
		/// _portionkind starts at the zero value of PortionKind and is not linked to _isportion.
		/// Setting IsPortion to true leaves the portion kind at its default unless it is set as
		/// well.
		/// </summary>
		private PortionKind _portionkind;
		private bool _maytimevary;
		private bool _isreference;
		private IEnumerable<Identity> _variant = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _variantmembership = Enumerable.Empty<Identity>();
		private Identity _owningdefinition;
		private Identity _owningusage;
		private IEnumerable<Identity> _definition = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _usage = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _directedusage = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedusage = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedreference = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedattribute = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedenumeration = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedoccurrence = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nesteditem = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedpart = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedport = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedconnection = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedflow = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedinterface = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedallocation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedaction = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedstate = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedtransition = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedcalculation = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedconstraint = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedrequirement = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedconcern = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedcase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedanalysiscase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedverificationcase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedusecase = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedview = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedviewpoint = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedrendering = Enumerable.Empty<Identity>();
		private IEnumerable<Identity> _nestedmetadata = Enumerable.Empty<Identity>();
		private bool _isvariation;
		private Identity _verificationcasedefinition;
		private IEnumerable<Identity> _verifiedrequirement = Enumerable.Empty<Identity>();

		/// <summary>
		/// Each property is a thin pass-through to its backing field and behaves like an
		/// auto-property. A read right after a write returns exactly the value or reference just
		/// assigned, and no other field changes.
		/// </summary>
		public Identity ObjectiveRequirement { get => _objectiverequirement; set => _objectiverequirement = value; }
		
		public Identity CaseDefinition { get => _casedefinition; set => _casedefinition = value; }
		
		public Identity SubjectParameter { get => _subjectparameter; set => _subjectparameter = value; }
		
		/// <summary>
		/// The setter keeps the reference it receives and makes no copy. If a List&lt;Identity&gt;
		/// is assigned and the caller later adds to it, ActorParameter shows the addition; if a
		/// deferred LINQ query is assigned, the query runs again on every enumeration. Assigning
		/// null replaces the empty default, and the getter then returns null.
		/// </summary>
		public IEnumerable<Identity> ActorParameter { get => _actorparameter; set => _actorparameter = value; }
		
		public Identity CalculationDefinition { get => _calculationdefinition; set => _calculationdefinition = value; }
		
		public Identity Function { get => _function; set => _function = value; }
		
		public Identity Result { get => _result; set => _result = value; }
		
		public bool IsModelLevelEvaluable { get => _ismodellevelevaluable; set => _ismodellevelevaluable = value; }
		
		public IEnumerable<Identity> ActionDefinition { get => _actiondefinition; set => _actiondefinition = value; }
		
		public IEnumerable<Identity> Behavior { get => _behavior; set => _behavior = value; }
		
		public IEnumerable<Identity> Parameter { get => _parameter; set => _parameter = value; }
		
		public Identity OwningType { get => _owningtype; set => _owningtype = value; }
		
		public bool IsUnique { get => _isunique; set => _isunique = value; }
		
		public bool IsOrdered { get => _isordered; set => _isordered = value; }
		
		/// <summary>
		/// Type, Definition, OccurrenceDefinition and the other sequence properties follow the same
		/// store-as-given rule. Duplicates and ordering are kept exactly as the assigned sequence
		/// produces them, and nothing here removes duplicates or sorts.
		/// </summary>
		public IEnumerable<Identity> Type { get => _type; set => _type = value; }
		
		public IEnumerable<Identity> OwnedRedefinition { get => _ownedredefinition; set => _ownedredefinition = value; }
		
		public IEnumerable<Identity> OwnedSubsetting { get => _ownedsubsetting; set => _ownedsubsetting = value; }
		
		public Identity OwningFeatureMembership { get => _owningfeaturemembership; set => _owningfeaturemembership = value; }
		
		public bool IsComposite { get => _iscomposite; set => _iscomposite = value; }
		
		/// <summary>
		/// IsEnd and EndOwningType are set independently. Setting IsEnd to true neither fills nor
		/// clears EndOwningType, so the two can disagree unless the filling code keeps them
		/// aligned.
		/// </summary>
		public bool IsEnd { get => _isend; set => _isend = value; }
		
		public Identity EndOwningType { get => _endowningtype; set => _endowningtype = value; }
		
		public IEnumerable<Identity> OwnedTyping { get => _ownedtyping; set => _ownedtyping = value; }
		
		public IEnumerable<Identity> FeaturingType { get => _featuringtype; set => _featuringtype = value; }
		
		public IEnumerable<Identity> OwnedTypeFeaturing { get => _ownedtypefeaturing; set => _ownedtypefeaturing = value; }
		
		public bool IsDerived { get => _isderived; set => _isderived = value; }
		
		public IEnumerable<Identity> ChainingFeature { get => _chainingfeature; set => _chainingfeature = value; }
		
		public IEnumerable<Identity> OwnedFeatureInverting { get => _ownedfeatureinverting; set => _ownedfeatureinverting = value; }
		
		public IEnumerable<Identity> OwnedFeatureChaining { get => _ownedfeaturechaining; set => _ownedfeaturechaining = value; }
		
		public bool IsPortion { get => _isportion; set => _isportion = value; }
		
		public bool IsVariable { get => _isvariable; set => _isvariable = value; }
		
		public bool IsConstant { get => _isconstant; set => _isconstant = value; }
		
		public Identity OwnedReferenceSubsetting { get => _ownedreferencesubsetting; set => _ownedreferencesubsetting = value; }
		
		public Identity FeatureTarget { get => _featuretarget; set => _featuretarget = value; }
		
		public Identity CrossFeature { get => _crossfeature; set => _crossfeature = value; }
		
		/// <summary>
		/// Direction exposes the enum value unchanged. Assigning a cast integer that matches no
		/// named member of FeatureDirectionKind is allowed by the language and is stored as is,
		/// because the setter does not check it.
		/// </summary>
		public FeatureDirectionKind Direction { get => _direction; set => _direction = value; }
		
		public Identity OwnedCrossSubsetting { get => _ownedcrosssubsetting; set => _ownedcrosssubsetting = value; }
		
		public IEnumerable<Identity> OwnedSpecialization { get => _ownedspecialization; set => _ownedspecialization = value; }
		
		/// <summary>
		/// Membership-style sequences such as OwnedFeatureMembership, FeatureMembership and
		/// Membership are separate fields. Adding an entry to one does not place it in the others,
		/// so an id can appear in one list and be missing from a list that would logically contain
		/// it.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureMembership { get => _ownedfeaturemembership; set => _ownedfeaturemembership = value; }
		
		public IEnumerable<Identity> Feature { get => _feature; set => _feature = value; }
		
		public IEnumerable<Identity> OwnedFeature { get => _ownedfeature; set => _ownedfeature = value; }
		
		public IEnumerable<Identity> Input { get => _input; set => _input = value; }
		
		public IEnumerable<Identity> Output { get => _output; set => _output = value; }
		
		public bool IsAbstract { get => _isabstract; set => _isabstract = value; }
		
		public IEnumerable<Identity> InheritedMembership { get => _inheritedmembership; set => _inheritedmembership = value; }
		
		public IEnumerable<Identity> EndFeature { get => _endfeature; set => _endfeature = value; }
		
		public IEnumerable<Identity> OwnedEndFeature { get => _ownedendfeature; set => _ownedendfeature = value; }
		
		public bool IsSufficient { get => _issufficient; set => _issufficient = value; }
		
		public Identity OwnedConjugator { get => _ownedconjugator; set => _ownedconjugator = value; }
		
		public bool IsConjugated { get => _isconjugated; set => _isconjugated = value; }
		
		public IEnumerable<Identity> InheritedFeature { get => _inheritedfeature; set => _inheritedfeature = value; }
		
		public Identity Multiplicity { get => _multiplicity; set => _multiplicity = value; }
		
		public IEnumerable<Identity> UnioningType { get => _unioningtype; set => _unioningtype = value; }
		
		public IEnumerable<Identity> OwnedIntersecting { get => _ownedintersecting; set => _ownedintersecting = value; }
		
		public IEnumerable<Identity> IntersectingType { get => _intersectingtype; set => _intersectingtype = value; }
		
		public IEnumerable<Identity> OwnedUnioning { get => _ownedunioning; set => _ownedunioning = value; }
		
		public IEnumerable<Identity> OwnedDisjoining { get => _owneddisjoining; set => _owneddisjoining = value; }
		
		public IEnumerable<Identity> FeatureMembership { get => _featuremembership; set => _featuremembership = value; }
		
		public IEnumerable<Identity> DifferencingType { get => _differencingtype; set => _differencingtype = value; }
		
		public IEnumerable<Identity> OwnedDifferencing { get => _owneddifferencing; set => _owneddifferencing = value; }
		
		public IEnumerable<Identity> DirectedFeature { get => _directedfeature; set => _directedfeature = value; }
		
		public IEnumerable<Identity> Membership { get => _membership; set => _membership = value; }
		
		public IEnumerable<Identity> OwnedImport { get => _ownedimport; set => _ownedimport = value; }
		
		public IEnumerable<Identity> Member { get => _member; set => _member = value; }
		
		public IEnumerable<Identity> OwnedMember { get => _ownedmember; set => _ownedmember = value; }
		
		public IEnumerable<Identity> OwnedMembership { get => _ownedmembership; set => _ownedmembership = value; }
		
		public IEnumerable<Identity> ImportedMembership { get => _importedmembership; set => _importedmembership = value; }
		
		/// <summary>
		/// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
		/// single links. Each starts at default(Identity), and setting one leaves the rest
		/// unchanged, so ownership details are only as consistent as the code that assigns them.
		/// </summary>
		public Identity OwningMembership { get => _owningmembership; set => _owningmembership = value; }
		
		public Identity OwningRelationship { get => _owningrelationship; set => _owningrelationship = value; }
		
		public Identity OwningNamespace { get => _owningnamespace; set => _owningnamespace = value; }
		
		/// <summary>
		/// ElementId has no guard on empty or null strings. Whatever the caller assigns, including
		/// null, is what later readers see.
		/// </summary>
		public string ElementId { get => _elementid; set => _elementid = value; }
		
		public IEnumerable<Identity> OwnedRelationship { get => _ownedrelationship; set => _ownedrelationship = value; }
		
		public Identity Owner { get => _owner; set => _owner = value; }
		
		public IEnumerable<Identity> OwnedElement { get => _ownedelement; set => _ownedelement = value; }
		
		public IEnumerable<Identity> Documentation { get => _documentation; set => _documentation = value; }
		
		public IEnumerable<Identity> OwnedAnnotation { get => _ownedannotation; set => _ownedannotation = value; }
		
		public IEnumerable<Identity> TextualRepresentation { get => _textualrepresentation; set => _textualrepresentation = value; }
		
		/// <summary>
		/// Because the setter stores the reference directly, a caller that hands in an array can
		/// later overwrite its elements and change what AliasIds returns without calling the setter
		/// again.
		/// </summary>
		public IEnumerable<string> AliasIds { get => _aliasids; set => _aliasids = value; }
		
		public string DeclaredShortName { get => _declaredshortname; set => _declaredshortname = value; }
		
		public string DeclaredName { get => _declaredname; set => _declaredname = value; }
		
		public string ShortName { get => _shortname; set => _shortname = value; }
		
		/// <summary>
		/// Name and DeclaredName are read from separate fields, so Name does not fall back to
		/// DeclaredName when it is null. Each getter returns only its own stored string.
		/// </summary>
		public string Name { get => _name; set => _name = value; }
		
		public string QualifiedName { get => _qualifiedname; set => _qualifiedname = value; }
		
		public bool IsImpliedIncluded { get => _isimpliedincluded; set => _isimpliedincluded = value; }
		
		public bool IsLibraryElement { get => _islibraryelement; set => _islibraryelement = value; }
		
		public IEnumerable<Identity> OccurrenceDefinition { get => _occurrencedefinition; set => _occurrencedefinition = value; }
		
		public Identity IndividualDefinition { get => _individualdefinition; set => _individualdefinition = value; }
		
		public bool IsIndividual { get => _isindividual; set => _isindividual = value; }
		
		/// <summary>
		/// The property shares its name with its enum type. C# allows this, and inside the class a
		/// member access on PortionKind resolves to either the property or the type depending on
		/// what the member is. Renaming either one changes how such expressions bind.
		/// </summary>
		public PortionKind PortionKind { get => _portionkind; set => _portionkind = value; }
		
		public bool MayTimeVary { get => _maytimevary; set => _maytimevary = value; }
		
		public bool IsReference { get => _isreference; set => _isreference = value; }
		
		public IEnumerable<Identity> Variant { get => _variant; set => _variant = value; }
		
		public IEnumerable<Identity> VariantMembership { get => _variantmembership; set => _variantmembership = value; }
		
		public Identity OwningDefinition { get => _owningdefinition; set => _owningdefinition = value; }
		
		public Identity OwningUsage { get => _owningusage; set => _owningusage = value; }
		
		public IEnumerable<Identity> Definition { get => _definition; set => _definition = value; }
		
		public IEnumerable<Identity> Usage { get => _usage; set => _usage = value; }
		
		public IEnumerable<Identity> DirectedUsage { get => _directedusage; set => _directedusage = value; }
		
		public IEnumerable<Identity> NestedUsage { get => _nestedusage; set => _nestedusage = value; }
		
		public IEnumerable<Identity> NestedReference { get => _nestedreference; set => _nestedreference = value; }
		
		public IEnumerable<Identity> NestedAttribute { get => _nestedattribute; set => _nestedattribute = value; }
		
		public IEnumerable<Identity> NestedEnumeration { get => _nestedenumeration; set => _nestedenumeration = value; }
		
		public IEnumerable<Identity> NestedOccurrence { get => _nestedoccurrence; set => _nestedoccurrence = value; }
		
		public IEnumerable<Identity> NestedItem { get => _nesteditem; set => _nesteditem = value; }
		
		public IEnumerable<Identity> NestedPart { get => _nestedpart; set => _nestedpart = value; }
		
		public IEnumerable<Identity> NestedPort { get => _nestedport; set => _nestedport = value; }
		
		public IEnumerable<Identity> NestedConnection { get => _nestedconnection; set => _nestedconnection = value; }
		
		public IEnumerable<Identity> NestedFlow { get => _nestedflow; set => _nestedflow = value; }
		
		public IEnumerable<Identity> NestedInterface { get => _nestedinterface; set => _nestedinterface = value; }
		
		public IEnumerable<Identity> NestedAllocation { get => _nestedallocation; set => _nestedallocation = value; }
		
		public IEnumerable<Identity> NestedAction { get => _nestedaction; set => _nestedaction = value; }
		
		public IEnumerable<Identity> NestedState { get => _nestedstate; set => _nestedstate = value; }
		
		public IEnumerable<Identity> NestedTransition { get => _nestedtransition; set => _nestedtransition = value; }
		
		public IEnumerable<Identity> NestedCalculation { get => _nestedcalculation; set => _nestedcalculation = value; }
		
		public IEnumerable<Identity> NestedConstraint { get => _nestedconstraint; set => _nestedconstraint = value; }
		
		public IEnumerable<Identity> NestedRequirement { get => _nestedrequirement; set => _nestedrequirement = value; }
		
		public IEnumerable<Identity> NestedConcern { get => _nestedconcern; set => _nestedconcern = value; }
		
		public IEnumerable<Identity> NestedCase { get => _nestedcase; set => _nestedcase = value; }
		
		public IEnumerable<Identity> NestedAnalysisCase { get => _nestedanalysiscase; set => _nestedanalysiscase = value; }
		
		public IEnumerable<Identity> NestedVerificationCase { get => _nestedverificationcase; set => _nestedverificationcase = value; }
		
		public IEnumerable<Identity> NestedUseCase { get => _nestedusecase; set => _nestedusecase = value; }
		
		public IEnumerable<Identity> NestedView { get => _nestedview; set => _nestedview = value; }
		
		public IEnumerable<Identity> NestedViewpoint { get => _nestedviewpoint; set => _nestedviewpoint = value; }
		
		public IEnumerable<Identity> NestedRendering { get => _nestedrendering; set => _nestedrendering = value; }
		
		public IEnumerable<Identity> NestedMetadata { get => _nestedmetadata; set => _nestedmetadata = value; }
		
		/// <summary>
		/// IsVariation and the Variant and VariantMembership sequences are not linked. A false
		/// IsVariation can sit next to a non-empty Variant list if a caller assigns them that way.
		/// </summary>
		public bool IsVariation { get => _isvariation; set => _isvariation = value; }
		
		/// <summary>
		/// VerificationCaseDefinition is stored apart from CaseDefinition, CalculationDefinition
		/// and the Definition sequence. Assigning it updates none of those, so readers that expect
		/// them to agree depend on the code that filled the object.
		/// </summary>
		public Identity VerificationCaseDefinition { get => _verificationcasedefinition; set => _verificationcasedefinition = value; }
		
		/// <summary>
		/// VerifiedRequirement starts as an empty sequence like the other collection properties and
		/// is independent of ObjectiveRequirement. Setting one leaves the other at its own default
		/// or earlier value.
		/// </summary>
		public IEnumerable<Identity> VerifiedRequirement { get => _verifiedrequirement; set => _verifiedrequirement = value; }
	}
}
