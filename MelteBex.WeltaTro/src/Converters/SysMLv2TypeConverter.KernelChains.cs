/*
 * Runs one element through an ordered chain of the class's per-aspect Convert_ steps, with one
 * chain for each SysML v2 kind. Each method nests its calls in if statements, so a step runs only
 * after every earlier step has returned true. The first false ends the chain and the method
 * returns false; true comes back only when all steps succeed. Many steps are shared, so longer
 * chains repeat a shorter chain's steps and add more: the Feature chain, for example, is the Type
 * chain plus Convert_Feature. These methods hold no state of their own, and they do not undo
 * earlier steps when a later one fails.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro;

namespace MelteBex.WeltaTro.Converters
{
	public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
	{
		#region Convert SM_V2_Element_Filter_Membership
		/// <summary>
		/// Runs the owning-membership steps (SysMLElement, Relationship, Membership,
		/// OwningMembership) and then ElementFilterMembership. Unlike the feature membership
		/// chains, it does not call Convert_FeatureMembership.
		/// </summary>
		private bool Convert_SM_V2_Element_Filter_Membership(T element)
		{
			// The ifs have no braces, so each if is the whole body of the one above it. Putting
			// any other statement between two of them would split the chain, so a new step must go
			// inside the nest.
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Membership(element))
						if (Convert_OwningMembership(element))
							if (Convert_ElementFilterMembership(element))
								return true;
			// Reached as soon as any step returns false. Steps that already ran stay as they are,
			// because this method does not reverse them.
			return false;
		}
		#endregion

		#region Convert SM_V2_Metaclass
		/// <summary>
		/// Takes the element through Namespace, Type, Classifier, Class and Structure before
		/// Convert_Metaclass. If Convert_Structure fails, Convert_Metaclass is never called.
		/// </summary>
		private bool Convert_SM_V2_Metaclass(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					if (Convert_Type(element))
						if (Convert_Classifier(element))
							if (Convert_Class(element))
								if (Convert_Structure(element))
									if (Convert_Metaclass(element))
										return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Metadata_Feature
		/// <summary>
		/// Starts at Convert_Namespace rather than Convert_SysMLElement, so a failure in Namespace,
		/// Type or Feature means Convert_SysMLElement never runs for this element.
		/// AnnotatingElement runs after the feature steps and just before MetadataFeature.
		/// </summary>
		private bool Convert_SM_V2_Metadata_Feature(T element)
		{
			if (Convert_Namespace(element))
				if (Convert_Type(element))
					if (Convert_Feature(element))
						if (Convert_SysMLElement(element))
							if (Convert_AnnotatingElement(element))
								if (Convert_MetadataFeature(element))
									return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Flow
		/// <summary>
		/// Has eight steps: Step and Relationship come first, then SysMLElement, Namespace, Type
		/// and Feature, then Connector, with Convert_Flow last. The succession flow chain below
		/// calls Convert_Flow second instead.
		/// </summary>
		private bool Convert_SM_V2_Flow(T element)
		{
			if (Convert_Step(element))
				if (Convert_Relationship(element))
					if (Convert_SysMLElement(element))
						if (Convert_Namespace(element))
							if (Convert_Type(element))
								if (Convert_Feature(element))
									if (Convert_Connector(element))
										if (Convert_Flow(element))
											return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Flow_End
		/// <summary>
		/// Uses the four feature steps (SysMLElement, Namespace, Type, Feature) and then FlowEnd.
		/// </summary>
		private bool Convert_SM_V2_Flow_End(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					if (Convert_Type(element))
						if (Convert_Feature(element))
							if (Convert_FlowEnd(element))
								return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Payload_Feature
		/// <summary>
		/// Uses the same four feature steps as the flow end chain and differs from it only in its
		/// last step, PayloadFeature.
		/// </summary>
		private bool Convert_SM_V2_Payload_Feature(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					if (Convert_Type(element))
						if (Convert_Feature(element))
							if (Convert_PayloadFeature(element))
								return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Interaction
		/// <summary>
		/// Has nine steps that mix class-side steps (Class, Behavior, Classifier) with
		/// relationship-side steps (Relationship, Association) before Convert_Interaction. Class
		/// and Behavior run before SysMLElement, so a failure in either skips SysMLElement.
		/// </summary>
		private bool Convert_SM_V2_Interaction(T element)
		{
			if (Convert_Class(element))
				if (Convert_Behavior(element))
					if (Convert_Relationship(element))
						if (Convert_SysMLElement(element))
							if (Convert_Namespace(element))
								if (Convert_Type(element))
									if (Convert_Classifier(element))
										if (Convert_Association(element))
											if (Convert_Interaction(element))
												return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Succession_Flow
		/// <summary>
		/// Has ten steps, with Convert_Flow second, ahead of Connector and Succession, and
		/// SuccessionFlow last. For example, if Convert_Connector returns false, Succession and
		/// SuccessionFlow are skipped and the method returns false.
		/// </summary>
		private bool Convert_SM_V2_Succession_Flow(T element)
		{
			if (Convert_Step(element))
				if (Convert_Flow(element))
					if (Convert_Relationship(element))
						if (Convert_SysMLElement(element))
							if (Convert_Namespace(element))
								if (Convert_Type(element))
									if (Convert_Feature(element))
										if (Convert_Connector(element))
											if (Convert_Succession(element))
												if (Convert_SuccessionFlow(element))
													return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Multiplicity
		/// <summary>
		/// Handled through the four feature steps, with Convert_Multiplicity as the last step.
		/// </summary>
		private bool Convert_SM_V2_Multiplicity(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					if (Convert_Type(element))
						if (Convert_Feature(element))
							if (Convert_Multiplicity(element))
								return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Specialization
		/// <summary>
		/// Uses three steps: SysMLElement, Relationship, Specialization. Subclassification,
		/// FeatureTyping and Subsetting each add one step to these three. CrossSubsetting,
		/// Redefinition and ReferenceSubsetting each add one more step after Subsetting.
		/// </summary>
		private bool Convert_SM_V2_Specialization(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Specialization(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Feature_Membership
		/// <summary>
		/// Adds FeatureMembership after the four owning-membership steps. The end feature and
		/// requirement verification membership chains build on this five-step sequence.
		/// </summary>
		private bool Convert_SM_V2_Feature_Membership(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Membership(element))
						if (Convert_OwningMembership(element))
							if (Convert_FeatureMembership(element))
								return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Type
		/// <summary>
		/// These three steps are the shared start of the Classifier and Feature chains, and of
		/// every longer chain built on those two.
		/// </summary>
		private bool Convert_SM_V2_Type(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					if (Convert_Type(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Intersecting
		/// <summary>
		/// Intersecting, Conjugation, Differencing, Unioning, Disjoining, TypeFeaturing,
		/// FeatureChaining, FeatureInverting, Dependency and Annotation each use just SysMLElement
		/// and Relationship plus their own single step.
		/// </summary>
		private bool Convert_SM_V2_Intersecting(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Intersecting(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Conjugation
		private bool Convert_SM_V2_Conjugation(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Conjugation(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Differencing
		private bool Convert_SM_V2_Differencing(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Differencing(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Unioning
		private bool Convert_SM_V2_Unioning(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Unioning(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Disjoining
		private bool Convert_SM_V2_Disjoining(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Disjoining(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Classifier
		/// <summary>
		/// The Type chain plus Convert_Classifier. The Metaclass, Interaction and definition chains
		/// all include these four steps.
		/// </summary>
		private bool Convert_SM_V2_Classifier(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					if (Convert_Type(element))
						if (Convert_Classifier(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Subclassification
		/// <summary>
		/// Adds Convert_Subclassification after Specialization, so a false from Specialization
		/// means it is never tried.
		/// </summary>
		private bool Convert_SM_V2_Subclassification(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Specialization(element))
						if (Convert_Subclassification(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Feature_Typing
		/// <summary>
		/// Same three steps as Specialization, ending in FeatureTyping.
		/// </summary>
		private bool Convert_SM_V2_Feature_Typing(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Specialization(element))
						if (Convert_FeatureTyping(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_End_Feature_Membership
		/// <summary>
		/// Has six steps: the feature membership chain plus EndFeatureMembership.
		/// </summary>
		private bool Convert_SM_V2_End_Feature_Membership(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Membership(element))
						if (Convert_OwningMembership(element))
							if (Convert_FeatureMembership(element))
								if (Convert_EndFeatureMembership(element))
									return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Type_Featuring
		private bool Convert_SM_V2_Type_Featuring(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_TypeFeaturing(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Subsetting
		/// <summary>
		/// Subsetting comes after Specialization here. The cross-subsetting, redefinition and
		/// reference-subsetting chains repeat all four of these steps.
		/// </summary>
		private bool Convert_SM_V2_Subsetting(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Specialization(element))
						if (Convert_Subsetting(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Cross_Subsetting
		/// <summary>
		/// Runs the full subsetting chain first. A failure in Subsetting means CrossSubsetting is
		/// never attempted.
		/// </summary>
		private bool Convert_SM_V2_Cross_Subsetting(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Specialization(element))
						if (Convert_Subsetting(element))
							if (Convert_CrossSubsetting(element))
								return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Redefinition
		/// <summary>
		/// Shares its first four steps with cross and reference subsetting and differs only in the
		/// final Convert_Redefinition.
		/// </summary>
		private bool Convert_SM_V2_Redefinition(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Specialization(element))
						if (Convert_Subsetting(element))
							if (Convert_Redefinition(element))
								return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Feature_Chaining
		private bool Convert_SM_V2_Feature_Chaining(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_FeatureChaining(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Feature_Inverting
		private bool Convert_SM_V2_Feature_Inverting(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_FeatureInverting(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Feature
		/// <summary>
		/// Returns true only if SysMLElement, Namespace, Type and Feature all succeed. For example,
		/// if Convert_Type returns false, Convert_Feature is skipped and the method returns false.
		/// </summary>
		private bool Convert_SM_V2_Feature(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					if (Convert_Type(element))
						if (Convert_Feature(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Reference_Subsetting
		private bool Convert_SM_V2_Reference_Subsetting(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Specialization(element))
						if (Convert_Subsetting(element))
							if (Convert_ReferenceSubsetting(element))
								return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Annotating_Element
		/// <summary>
		/// Leaves out Relationship and Namespace, going straight from SysMLElement to
		/// AnnotatingElement. The Comment, Documentation and TextualRepresentation chains extend
		/// it.
		/// </summary>
		private bool Convert_SM_V2_Annotating_Element(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_AnnotatingElement(element))
					return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Comment
		/// <summary>
		/// Adds Comment after the two annotating-element steps.
		/// </summary>
		private bool Convert_SM_V2_Comment(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_AnnotatingElement(element))
					if (Convert_Comment(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Annotation
		private bool Convert_SM_V2_Annotation(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Annotation(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Documentation
		/// <summary>
		/// Runs the whole comment chain first, so Convert_Documentation runs only after three
		/// earlier successes.
		/// </summary>
		private bool Convert_SM_V2_Documentation(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_AnnotatingElement(element))
					if (Convert_Comment(element))
						if (Convert_Documentation(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Textual_Representation
		/// <summary>
		/// Shares the annotating-element steps with Comment but ends in TextualRepresentation
		/// instead of Comment.
		/// </summary>
		private bool Convert_SM_V2_Textual_Representation(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_AnnotatingElement(element))
					if (Convert_TextualRepresentation(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Membership_Import
		/// <summary>
		/// SysMLElement, Relationship and Import are the shared import steps. MembershipImport and
		/// NamespaceImport each add one step after them.
		/// </summary>
		private bool Convert_SM_V2_Membership_Import(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Import(element))
						if (Convert_MembershipImport(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Import
		private bool Convert_SM_V2_Import(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Import(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Owning_Membership
		/// <summary>
		/// The four steps that the element filter, feature and end feature membership chains all
		/// begin with.
		/// </summary>
		private bool Convert_SM_V2_Owning_Membership(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Membership(element))
						if (Convert_OwningMembership(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Namespace_Import
		private bool Convert_SM_V2_Namespace_Import(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Import(element))
						if (Convert_NamespaceImport(element))
							return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Namespace
		/// <summary>
		/// Uses two steps, and Convert_Namespace runs only if Convert_SysMLElement succeeds.
		/// </summary>
		private bool Convert_SM_V2_Namespace(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Namespace(element))
					return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Membership
		private bool Convert_SM_V2_Membership(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Membership(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Element
		/// <summary>
		/// The only chain in this file that calls Convert_Element.
		/// </summary>
		private bool Convert_SM_V2_Element(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Element(element))
					return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Relationship
		private bool Convert_SM_V2_Relationship(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Dependency
		/// <summary>
		/// Dependency is handled like the other single-step relationship kinds.
		/// </summary>
		private bool Convert_SM_V2_Dependency(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Dependency(element))
						return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Verification_Case_Usage
		/// <summary>
		/// Has twelve steps: Usage, OccurrenceUsage and ActionUsage run before SysMLElement, then
		/// Namespace, Type and Feature, then Step, Expression, CalculationUsage, CaseUsage and
		/// VerificationCaseUsage. A false at any point skips every later step.
		/// </summary>
		private bool Convert_SM_V2_Verification_Case_Usage(T element)
		{
			if (Convert_Usage(element))
				if (Convert_OccurrenceUsage(element))
					if (Convert_ActionUsage(element))
						if (Convert_SysMLElement(element))
							if (Convert_Namespace(element))
								if (Convert_Type(element))
									if (Convert_Feature(element))
										if (Convert_Step(element))
											if (Convert_Expression(element))
												if (Convert_CalculationUsage(element))
													if (Convert_CaseUsage(element))
														if (Convert_VerificationCaseUsage(element))
															return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Verification_Case_Definition
		/// <summary>
		/// Has thirteen steps, the longest chain here. Definition, OccurrenceDefinition and
		/// ActionDefinition run first, then the Classifier chain, Class and Behavior, then
		/// Function, CalculationDefinition, CaseDefinition and VerificationCaseDefinition.
		/// </summary>
		private bool Convert_SM_V2_Verification_Case_Definition(T element)
		{
			if (Convert_Definition(element))
				if (Convert_OccurrenceDefinition(element))
					if (Convert_ActionDefinition(element))
						if (Convert_SysMLElement(element))
							if (Convert_Namespace(element))
								if (Convert_Type(element))
									if (Convert_Classifier(element))
										if (Convert_Class(element))
											if (Convert_Behavior(element))
												if (Convert_Function(element))
													if (Convert_CalculationDefinition(element))
														if (Convert_CaseDefinition(element))
															if (Convert_VerificationCaseDefinition(element))
																return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Requirement_Verification_Membership
		/// <summary>
		/// Has seven steps: the feature membership chain, then RequirementConstraintMembership and
		/// finally RequirementVerificationMembership.
		/// </summary>
		private bool Convert_SM_V2_Requirement_Verification_Membership(T element)
		{
			if (Convert_SysMLElement(element))
				if (Convert_Relationship(element))
					if (Convert_Membership(element))
						if (Convert_OwningMembership(element))
							if (Convert_FeatureMembership(element))
								if (Convert_RequirementConstraintMembership(element))
									if (Convert_RequirementVerificationMembership(element))
										return true;
			return false;
		}
		#endregion

		#region Convert SM_V2_Metadata_Definition
		/// <summary>
		/// Has eleven steps. Convert_Metaclass runs first, ahead of Definition and SysMLElement,
		/// while Structure runs later after Class. If Metaclass fails, none of the other ten steps
		/// run.
		/// </summary>
		private bool Convert_SM_V2_Metadata_Definition(T element)
		{
			if (Convert_Metaclass(element))
				if (Convert_Definition(element))
					if (Convert_OccurrenceDefinition(element))
						if (Convert_SysMLElement(element))
							if (Convert_Namespace(element))
								if (Convert_Type(element))
									if (Convert_Classifier(element))
										if (Convert_Class(element))
											if (Convert_Structure(element))
												if (Convert_ItemDefinition(element))
													if (Convert_MetadataDefinition(element))
														return true;
			return false;
		}
		#endregion

	}
}
