using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using MelteBex.DataModels.MySysML2.DTO;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.ModelTyping;
#endif
using Microsoft.Extensions.Logging;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Plain holder for one select expression. No property checks its input or keeps related
	/// properties in step. It adds no locking, and it does not override Equals or GetHashCode, so
	/// two instances with the same ElementId still compare unequal.
	/// </summary>
	public class DtoSelectExpression: IDtoBase
	{
		/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Argument.
		/// </summary>
		public IEnumerable<Identity> Argument
		{
			get{
				// Getters return the stored sequence as it is, so callers may get a value set by
				// the setter rather than the empty default.
				return m_Argument;
			}
			set{
				// The caller's sequence reference is stored, not a snapshot. Later changes to a
				// list passed in show through here, and a lazy LINQ query is re-run each time the
				// property is enumerated.
				m_Argument = value;
			}
		}
		/// <summary>
		/// Every collection starts as an empty sequence, so a fresh instance can be enumerated
		/// without a null check. The setter still accepts null, so code reading an assigned or
		/// deserialized instance cannot rely on that.
		/// </summary>
		private IEnumerable<Identity> m_Argument = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Identity relationship for InstantiatedType.
		/// </summary>
		public Identity InstantiatedType
		{
			get{
				return m_InstantiatedType;
			}
			set{
				m_InstantiatedType = value;
			}
		}
		/// <summary>
		/// Single references have no initializer and keep the type's default value until assigned.
		/// </summary>
		private Identity m_InstantiatedType;			/// <summary>
		/// Gets or sets the Identity relationship for Function.
		/// </summary>
		public Identity Function
		{
			get{
				return m_Function;
			}
			set{
				m_Function = value;
			}
		}
		private Identity m_Function;			/// <summary>
		/// Gets or sets the Identity relationship for Result.
		/// </summary>
		public Identity Result
		{
			get{
				return m_Result;
			}
			set{
				m_Result = value;
			}
		}
		private Identity m_Result;			/// <summary>
		/// Gets or sets the Boolean attribute for IsModelLevelEvaluable.
		/// </summary>
		public bool IsModelLevelEvaluable
		{
			get{
				return m_IsModelLevelEvaluable;
			}
			set{
				m_IsModelLevelEvaluable = value;
			}
		}
		/// <summary>
		/// Flags start false, so an instance whose flag was never assigned cannot be told apart
		/// from one explicitly set to false.
		/// </summary>
		private bool m_IsModelLevelEvaluable;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Behavior.
		/// </summary>
		public IEnumerable<Identity> Behavior
		{
			get{
				return m_Behavior;
			}
			set{
				m_Behavior = value;
			}
		}
		private IEnumerable<Identity> m_Behavior = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Parameter.
		/// </summary>
		public IEnumerable<Identity> Parameter
		{
			get{
				return m_Parameter;
			}
			set{
				m_Parameter = value;
			}
		}
		private IEnumerable<Identity> m_Parameter = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Identity relationship for OwningType.
		/// </summary>
		public Identity OwningType
		{
			get{
				return m_OwningType;
			}
			set{
				m_OwningType = value;
			}
		}
		private Identity m_OwningType;			/// <summary>
		/// Gets or sets the Boolean attribute for IsUnique.
		/// </summary>
		public bool IsUnique
		{
			// IsUnique and IsOrdered are separate flags. Both start false, and neither affects the
			// order or the duplicates of any sequence held here.
			get{
				return m_IsUnique;
			}
			set{
				m_IsUnique = value;
			}
		}
		private bool m_IsUnique;			/// <summary>
		/// Gets or sets the Boolean attribute for IsOrdered.
		/// </summary>
		public bool IsOrdered
		{
			get{
				return m_IsOrdered;
			}
			set{
				m_IsOrdered = value;
			}
		}
		private bool m_IsOrdered;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Type.
		/// </summary>
		public IEnumerable<Identity> Type
		{
			get{
				return m_Type;
			}
			set{
				m_Type = value;
			}
		}
		private IEnumerable<Identity> m_Type = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedRedefinition.
		/// </summary>
		public IEnumerable<Identity> OwnedRedefinition
		{
			get{
				return m_OwnedRedefinition;
			}
			set{
				m_OwnedRedefinition = value;
			}
		}
		private IEnumerable<Identity> m_OwnedRedefinition = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedSubsetting.
		/// </summary>
		public IEnumerable<Identity> OwnedSubsetting
		{
			get{
				return m_OwnedSubsetting;
			}
			set{
				m_OwnedSubsetting = value;
			}
		}
		private IEnumerable<Identity> m_OwnedSubsetting = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Identity relationship for OwningFeatureMembership.
		/// </summary>
		public Identity OwningFeatureMembership
		{
			get{
				return m_OwningFeatureMembership;
			}
			set{
				m_OwningFeatureMembership = value;
			}
		}
		private Identity m_OwningFeatureMembership;			/// <summary>
		/// Gets or sets the Boolean attribute for IsComposite.
		/// </summary>
		public bool IsComposite
		{
			get{
				return m_IsComposite;
			}
			set{
				m_IsComposite = value;
			}
		}
		private bool m_IsComposite;			/// <summary>
		/// Gets or sets the Boolean attribute for IsEnd.
		/// </summary>
		public bool IsEnd
		{
			get{
				return m_IsEnd;
			}
			set{
				m_IsEnd = value;
			}
		}
		private bool m_IsEnd;			/// <summary>
		/// Gets or sets the Identity relationship for EndOwningType.
		/// </summary>
		public Identity EndOwningType
		{
			get{
				return m_EndOwningType;
			}
			set{
				m_EndOwningType = value;
			}
		}
		private Identity m_EndOwningType;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedTyping.
		/// </summary>
		public IEnumerable<Identity> OwnedTyping
		{
			get{
				return m_OwnedTyping;
			}
			set{
				m_OwnedTyping = value;
			}
		}
		private IEnumerable<Identity> m_OwnedTyping = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for FeaturingType.
		/// </summary>
		public IEnumerable<Identity> FeaturingType
		{
			get{
				return m_FeaturingType;
			}
			set{
				m_FeaturingType = value;
			}
		}
		private IEnumerable<Identity> m_FeaturingType = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedTypeFeaturing.
		/// </summary>
		public IEnumerable<Identity> OwnedTypeFeaturing
		{
			get{
				return m_OwnedTypeFeaturing;
			}
			set{
				m_OwnedTypeFeaturing = value;
			}
		}
		private IEnumerable<Identity> m_OwnedTypeFeaturing = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Boolean attribute for IsDerived.
		/// </summary>
		public bool IsDerived
		{
			get{
				return m_IsDerived;
			}
			set{
				m_IsDerived = value;
			}
		}
		private bool m_IsDerived;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for ChainingFeature.
		/// </summary>
		public IEnumerable<Identity> ChainingFeature
		{
			get{
				return m_ChainingFeature;
			}
			set{
				m_ChainingFeature = value;
			}
		}
		private IEnumerable<Identity> m_ChainingFeature = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedFeatureInverting.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureInverting
		{
			get{
				return m_OwnedFeatureInverting;
			}
			set{
				m_OwnedFeatureInverting = value;
			}
		}
		private IEnumerable<Identity> m_OwnedFeatureInverting = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedFeatureChaining.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureChaining
		{
			get{
				return m_OwnedFeatureChaining;
			}
			set{
				m_OwnedFeatureChaining = value;
			}
		}
		private IEnumerable<Identity> m_OwnedFeatureChaining = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Boolean attribute for IsPortion.
		/// </summary>
		public bool IsPortion
		{
			get{
				return m_IsPortion;
			}
			set{
				m_IsPortion = value;
			}
		}
		private bool m_IsPortion;			/// <summary>
		/// Gets or sets the Boolean attribute for IsVariable.
		/// </summary>
		public bool IsVariable
		{
			get{
				return m_IsVariable;
			}
			set{
				m_IsVariable = value;
			}
		}
		private bool m_IsVariable;			/// <summary>
		/// Gets or sets the Boolean attribute for IsConstant.
		/// </summary>
		public bool IsConstant
		{
			get{
				return m_IsConstant;
			}
			set{
				m_IsConstant = value;
			}
		}
		private bool m_IsConstant;			/// <summary>
		/// Gets or sets the Identity relationship for OwnedReferenceSubsetting.
		/// </summary>
		public Identity OwnedReferenceSubsetting
		{
			get{
				return m_OwnedReferenceSubsetting;
			}
			set{
				m_OwnedReferenceSubsetting = value;
			}
		}
		private Identity m_OwnedReferenceSubsetting;			/// <summary>
		/// Gets or sets the Identity relationship for FeatureTarget.
		/// </summary>
		public Identity FeatureTarget
		{
			get{
				return m_FeatureTarget;
			}
			set{
				m_FeatureTarget = value;
			}
		}
		private Identity m_FeatureTarget;			/// <summary>
		/// Gets or sets the Identity relationship for CrossFeature.
		/// </summary>
		public Identity CrossFeature
		{
			get{
				return m_CrossFeature;
			}
			set{
				m_CrossFeature = value;
			}
		}
		private Identity m_CrossFeature;			/// <summary>
		/// Gets or sets the FeatureDirectionKind attribute for Direction.
		/// </summary>
		public FeatureDirectionKind Direction
		{
			get{
				return m_Direction;
			}
			set{
				m_Direction = value;
			}
		}
		/// <summary>
		/// Direction starts as the enum's zero value, whichever member that is. That value is what
		/// an instance reports when no direction was assigned.
		/// </summary>
		private FeatureDirectionKind m_Direction;			/// <summary>
		/// Gets or sets the Identity relationship for OwnedCrossSubsetting.
		/// </summary>
		public Identity OwnedCrossSubsetting
		{
			get{
				return m_OwnedCrossSubsetting;
			}
			set{
				m_OwnedCrossSubsetting = value;
			}
		}
		private Identity m_OwnedCrossSubsetting;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedSpecialization.
		/// </summary>
		public IEnumerable<Identity> OwnedSpecialization
		{
			get{
				return m_OwnedSpecialization;
			}
			set{
				m_OwnedSpecialization = value;
			}
		}
		private IEnumerable<Identity> m_OwnedSpecialization = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedFeatureMembership.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureMembership
		{
			get{
				return m_OwnedFeatureMembership;
			}
			set{
				m_OwnedFeatureMembership = value;
			}
		}
		private IEnumerable<Identity> m_OwnedFeatureMembership = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Feature.
		/// </summary>
		public IEnumerable<Identity> Feature
		{
			// Feature and OwnedFeature are stored separately. Adding an identity to one does not
			// add it to the other, so a sender must fill both if both are expected.
			get{
				return m_Feature;
			}
			set{
				m_Feature = value;
			}
		}
		private IEnumerable<Identity> m_Feature = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedFeature.
		/// </summary>
		public IEnumerable<Identity> OwnedFeature
		{
			get{
				return m_OwnedFeature;
			}
			set{
				m_OwnedFeature = value;
			}
		}
		private IEnumerable<Identity> m_OwnedFeature = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Input.
		/// </summary>
		public IEnumerable<Identity> Input
		{
			// Input, Output, Parameter and Direction are each set independently. This type does
			// not derive any one of them from the others.
			get{
				return m_Input;
			}
			set{
				m_Input = value;
			}
		}
		private IEnumerable<Identity> m_Input = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Output.
		/// </summary>
		public IEnumerable<Identity> Output
		{
			get{
				return m_Output;
			}
			set{
				m_Output = value;
			}
		}
		private IEnumerable<Identity> m_Output = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Boolean attribute for IsAbstract.
		/// </summary>
		public bool IsAbstract
		{
			get{
				return m_IsAbstract;
			}
			set{
				m_IsAbstract = value;
			}
		}
		private bool m_IsAbstract;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for InheritedMembership.
		/// </summary>
		public IEnumerable<Identity> InheritedMembership
		{
			get{
				return m_InheritedMembership;
			}
			set{
				m_InheritedMembership = value;
			}
		}
		private IEnumerable<Identity> m_InheritedMembership = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for EndFeature.
		/// </summary>
		public IEnumerable<Identity> EndFeature
		{
			// EndFeature and OwnedEndFeature are not filtered by IsEnd or by anything else here.
			// They hold exactly what was assigned.
			get{
				return m_EndFeature;
			}
			set{
				m_EndFeature = value;
			}
		}
		private IEnumerable<Identity> m_EndFeature = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedEndFeature.
		/// </summary>
		public IEnumerable<Identity> OwnedEndFeature
		{
			get{
				return m_OwnedEndFeature;
			}
			set{
				m_OwnedEndFeature = value;
			}
		}
		private IEnumerable<Identity> m_OwnedEndFeature = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Boolean attribute for IsSufficient.
		/// </summary>
		public bool IsSufficient
		{
			get{
				return m_IsSufficient;
			}
			set{
				m_IsSufficient = value;
			}
		}
		private bool m_IsSufficient;			/// <summary>
		/// Gets or sets the Identity relationship for OwnedConjugator.
		/// </summary>
		public Identity OwnedConjugator
		{
			get{
				return m_OwnedConjugator;
			}
			set{
				m_OwnedConjugator = value;
			}
		}
		private Identity m_OwnedConjugator;			/// <summary>
		/// Gets or sets the Boolean attribute for IsConjugated.
		/// </summary>
		public bool IsConjugated
		{
			get{
				return m_IsConjugated;
			}
			set{
				m_IsConjugated = value;
			}
		}
		private bool m_IsConjugated;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for InheritedFeature.
		/// </summary>
		public IEnumerable<Identity> InheritedFeature
		{
			get{
				return m_InheritedFeature;
			}
			set{
				m_InheritedFeature = value;
			}
		}
		private IEnumerable<Identity> m_InheritedFeature = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Identity relationship for Multiplicity.
		/// </summary>
		public Identity Multiplicity
		{
			// Multiplicity holds one reference, not a sequence. Any bounds it stands for live in
			// the referenced element, not in this object.
			get{
				return m_Multiplicity;
			}
			set{
				m_Multiplicity = value;
			}
		}
		private Identity m_Multiplicity;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for UnioningType.
		/// </summary>
		public IEnumerable<Identity> UnioningType
		{
			get{
				return m_UnioningType;
			}
			set{
				m_UnioningType = value;
			}
		}
		private IEnumerable<Identity> m_UnioningType = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedIntersecting.
		/// </summary>
		public IEnumerable<Identity> OwnedIntersecting
		{
			get{
				return m_OwnedIntersecting;
			}
			set{
				m_OwnedIntersecting = value;
			}
		}
		private IEnumerable<Identity> m_OwnedIntersecting = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for IntersectingType.
		/// </summary>
		public IEnumerable<Identity> IntersectingType
		{
			get{
				return m_IntersectingType;
			}
			set{
				m_IntersectingType = value;
			}
		}
		private IEnumerable<Identity> m_IntersectingType = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedUnioning.
		/// </summary>
		public IEnumerable<Identity> OwnedUnioning
		{
			get{
				return m_OwnedUnioning;
			}
			set{
				m_OwnedUnioning = value;
			}
		}
		private IEnumerable<Identity> m_OwnedUnioning = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedDisjoining.
		/// </summary>
		public IEnumerable<Identity> OwnedDisjoining
		{
			get{
				return m_OwnedDisjoining;
			}
			set{
				m_OwnedDisjoining = value;
			}
		}
		private IEnumerable<Identity> m_OwnedDisjoining = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for FeatureMembership.
		/// </summary>
		public IEnumerable<Identity> FeatureMembership
		{
			get{
				return m_FeatureMembership;
			}
			set{
				m_FeatureMembership = value;
			}
		}
		private IEnumerable<Identity> m_FeatureMembership = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for DifferencingType.
		/// </summary>
		public IEnumerable<Identity> DifferencingType
		{
			get{
				return m_DifferencingType;
			}
			set{
				m_DifferencingType = value;
			}
		}
		private IEnumerable<Identity> m_DifferencingType = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedDifferencing.
		/// </summary>
		public IEnumerable<Identity> OwnedDifferencing
		{
			get{
				return m_OwnedDifferencing;
			}
			set{
				m_OwnedDifferencing = value;
			}
		}
		private IEnumerable<Identity> m_OwnedDifferencing = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for DirectedFeature.
		/// </summary>
		public IEnumerable<Identity> DirectedFeature
		{
			get{
				return m_DirectedFeature;
			}
			set{
				m_DirectedFeature = value;
			}
		}
		private IEnumerable<Identity> m_DirectedFeature = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Membership.
		/// </summary>
		public IEnumerable<Identity> Membership
		{
			// Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
			// unrelated fields. Nothing here keeps Membership equal to the union of the others or
			// checks for duplicates among them.
			get{
				return m_Membership;
			}
			set{
				m_Membership = value;
			}
		}
		private IEnumerable<Identity> m_Membership = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedImport.
		/// </summary>
		public IEnumerable<Identity> OwnedImport
		{
			get{
				return m_OwnedImport;
			}
			set{
				m_OwnedImport = value;
			}
		}
		private IEnumerable<Identity> m_OwnedImport = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Member.
		/// </summary>
		public IEnumerable<Identity> Member
		{
			get{
				return m_Member;
			}
			set{
				m_Member = value;
			}
		}
		private IEnumerable<Identity> m_Member = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedMember.
		/// </summary>
		public IEnumerable<Identity> OwnedMember
		{
			get{
				return m_OwnedMember;
			}
			set{
				m_OwnedMember = value;
			}
		}
		private IEnumerable<Identity> m_OwnedMember = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedMembership.
		/// </summary>
		public IEnumerable<Identity> OwnedMembership
		{
			get{
				return m_OwnedMembership;
			}
			set{
				m_OwnedMembership = value;
			}
		}
		private IEnumerable<Identity> m_OwnedMembership = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for ImportedMembership.
		/// </summary>
		public IEnumerable<Identity> ImportedMembership
		{
			get{
				return m_ImportedMembership;
			}
			set{
				m_ImportedMembership = value;
			}
		}
		private IEnumerable<Identity> m_ImportedMembership = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Identity relationship for OwningMembership.
		/// </summary>
		public Identity OwningMembership
		{
			// OwningMembership, OwningRelationship, OwningNamespace and Owner are stored
			// independently. Setting one leaves the others as they were, even if they then name
			// different elements.
			get{
				return m_OwningMembership;
			}
			set{
				m_OwningMembership = value;
			}
		}
		private Identity m_OwningMembership;			/// <summary>
		/// Gets or sets the Identity relationship for OwningRelationship.
		/// </summary>
		public Identity OwningRelationship
		{
			get{
				return m_OwningRelationship;
			}
			set{
				m_OwningRelationship = value;
			}
		}
		private Identity m_OwningRelationship;			/// <summary>
		/// Gets or sets the Identity relationship for OwningNamespace.
		/// </summary>
		public Identity OwningNamespace
		{
			get{
				return m_OwningNamespace;
			}
			set{
				m_OwningNamespace = value;
			}
		}
		private Identity m_OwningNamespace;			/// <summary>
		/// Gets or sets the String attribute for ElementId.
		/// </summary>
		public string ElementId
		{
			// ElementId starts null. This type does not check that it is non-empty, unique, or
			// consistent with the identities other objects use to refer to it.
			get{
				return m_ElementId;
			}
			set{
				m_ElementId = value;
			}
		}
		private string m_ElementId;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedRelationship.
		/// </summary>
		public IEnumerable<Identity> OwnedRelationship
		{
			get{
				return m_OwnedRelationship;
			}
			set{
				m_OwnedRelationship = value;
			}
		}
		private IEnumerable<Identity> m_OwnedRelationship = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the Identity relationship for Owner.
		/// </summary>
		public Identity Owner
		{
			// Owner is not cross-checked against the OwnedElement sequence of any other object, so
			// both sides of an ownership pair must be set by whoever builds the data.
			get{
				return m_Owner;
			}
			set{
				m_Owner = value;
			}
		}
		private Identity m_Owner;			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedElement.
		/// </summary>
		public IEnumerable<Identity> OwnedElement
		{
			get{
				return m_OwnedElement;
			}
			set{
				m_OwnedElement = value;
			}
		}
		private IEnumerable<Identity> m_OwnedElement = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for Documentation.
		/// </summary>
		public IEnumerable<Identity> Documentation
		{
			get{
				return m_Documentation;
			}
			set{
				m_Documentation = value;
			}
		}
		private IEnumerable<Identity> m_Documentation = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for OwnedAnnotation.
		/// </summary>
		public IEnumerable<Identity> OwnedAnnotation
		{
			get{
				return m_OwnedAnnotation;
			}
			set{
				m_OwnedAnnotation = value;
			}
		}
		private IEnumerable<Identity> m_OwnedAnnotation = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for TextualRepresentation.
		/// </summary>
		public IEnumerable<Identity> TextualRepresentation
		{
			get{
				return m_TextualRepresentation;
			}
			set{
				m_TextualRepresentation = value;
			}
		}
		private IEnumerable<Identity> m_TextualRepresentation = Enumerable.Empty<Identity>();			/// <summary>
		/// Gets or sets the IEnumerable`1 relationship for AliasIds.
		/// </summary>
		public IEnumerable<string> AliasIds
		{
			// AliasIds holds plain strings rather than identities, so they are carried as given
			// and never resolved to elements here.
			get{
				return m_AliasIds;
			}
			set{
				m_AliasIds = value;
			}
		}
		private IEnumerable<string> m_AliasIds = Enumerable.Empty<string>();			/// <summary>
		/// Gets or sets the String attribute for DeclaredShortName.
		/// </summary>
		public string DeclaredShortName
		{
			// DeclaredShortName and ShortName are separate fields. Setting the declared value does
			// not update ShortName, so a sender must supply both if a receiver reads ShortName.
			get{
				return m_DeclaredShortName;
			}
			set{
				m_DeclaredShortName = value;
			}
		}
		private string m_DeclaredShortName;			/// <summary>
		/// Gets or sets the String attribute for DeclaredName.
		/// </summary>
		public string DeclaredName
		{
			// DeclaredName is not copied into Name. Each keeps only the value assigned to it, and
			// both start null.
			get{
				return m_DeclaredName;
			}
			set{
				m_DeclaredName = value;
			}
		}
		private string m_DeclaredName;			/// <summary>
		/// Gets or sets the String attribute for ShortName.
		/// </summary>
		public string ShortName
		{
			get{
				return m_ShortName;
			}
			set{
				m_ShortName = value;
			}
		}
		private string m_ShortName;			/// <summary>
		/// Gets or sets the String attribute for Name.
		/// </summary>
		public string Name
		{
			// Name is stored, not computed from DeclaredName, so it can differ from DeclaredName
			// or stay null while DeclaredName is set.
			get{
				return m_Name;
			}
			set{
				m_Name = value;
			}
		}
		private string m_Name;			/// <summary>
		/// Gets or sets the String attribute for QualifiedName.
		/// </summary>
		public string QualifiedName
		{
			// QualifiedName is a stored string, not built from the names of the owning elements.
			// Renaming an owner elsewhere leaves this value unchanged.
			get{
				return m_QualifiedName;
			}
			set{
				m_QualifiedName = value;
			}
		}
		private string m_QualifiedName;			/// <summary>
		/// Gets or sets the Boolean attribute for IsImpliedIncluded.
		/// </summary>
		public bool IsImpliedIncluded
		{
			get{
				return m_IsImpliedIncluded;
			}
			set{
				m_IsImpliedIncluded = value;
			}
		}
		private bool m_IsImpliedIncluded;			/// <summary>
		/// Gets or sets the Boolean attribute for IsLibraryElement.
		/// </summary>
		public bool IsLibraryElement
		{
			get{
				return m_IsLibraryElement;
			}
			set{
				m_IsLibraryElement = value;
			}
		}
		private bool m_IsLibraryElement;			/// <summary>
		/// Gets or sets the String attribute for Operator.
		/// </summary>
		public string Operator
		{
			// Operator is free text. No set of allowed operators is enforced here, and it starts
			// null.
			get{
				return m_Operator;
			}
			set{
				m_Operator = value;
			}
		}
		private string m_Operator;	}
}
