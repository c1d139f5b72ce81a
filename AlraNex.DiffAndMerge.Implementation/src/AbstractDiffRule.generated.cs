/*
 * Defines one diff rule per model interface. Each rule derives from AbstractDiffRule<T>, and its
 * constructor hands the logger factory to the base class. The constructor then uses nameof to
 * register that interface's properties one by one, either with a selector lambda through
 * AddPropertyDiff or as an exclusion with a reason text through IgnoreProperty. Because the keys
 * come from nameof, renaming an interface member breaks compilation here instead of leaving a
 * stale string key. Several rules pass preserveOrder: false for multi-valued properties, and some
 * rules only register exclusions.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MySysML2;

/// <summary>
/// Compares the two event references of a time observation. No preserveOrder argument is given, so
/// the base class default applies to both.
/// </summary>
internal class TimeObservationDiffRule : AbstractDiffRule<IMyTimeObservation>
{
	public TimeObservationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyTimeObservation.FirstEvent),o => o.FirstEvent);
		AddPropertyDiff(nameof(IMyTimeObservation.Event),o => o.Event);
	}
}

internal class TransitionDiffRule : AbstractDiffRule<IMyTransition>
{
	public TransitionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyTransition.Source),o => o.Source);
		AddPropertyDiff(nameof(IMyTransition.Target),o => o.Target);
		AddPropertyDiff(nameof(IMyTransition.Guard),o => o.Guard);
		AddPropertyDiff(nameof(IMyTransition.Kind),o => o.Kind);
		AddPropertyDiff(nameof(IMyTransition.Behavior),o => o.Behavior);
		// Triggers is the only property in this rule registered with preserveOrder: false, which
		// marks the order of a transition's triggers as not significant. Source, Target, Guard,
		// Kind and Behavior use the default.
		AddPropertyDiff(nameof(IMyTransition.Triggers),o => o.Triggers,  preserveOrder: false);
	}
}

/// <summary>
/// Compares the extension-specific members GuardExpression and HasBehaviorAsEffect on their own
/// rule, apart from the properties registered by TransitionDiffRule.
/// </summary>
internal class TransitionExtDiffRule : AbstractDiffRule<IMyTransitionExt>
{
	public TransitionExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyTransitionExt.GuardExpression),o => o.GuardExpression);
		AddPropertyDiff(nameof(IMyTransitionExt.HasBehaviorAsEffect),o => o.HasBehaviorAsEffect);
	}
}

internal class TriggerDiffRule : AbstractDiffRule<IMyTrigger>
{
	public TriggerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		// Registers Event under the same name and with the same selector shape as
		// TimeObservationDiffRule, but for trigger elements.
		AddPropertyDiff(nameof(IMyTrigger.Event),o => o.Event);
	}
}

internal class TypedElementDiffRule : AbstractDiffRule<IMyTypedElement>
{
	public TypedElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyTypedElement.Type),o => o.Type);
	}
}

internal class UmlElementDiffRule : AbstractDiffRule<IMyUmlElement>
{
	public UmlElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		// The key is the UmlType member name, but the value read is UmlTypeNoRemapping. A renamed
		// UmlTypeNoRemapping therefore still shows up in the diff under the UmlType key.
		AddPropertyDiff(nameof(IMyUmlElement.UmlType),o => o.UmlTypeNoRemapping);
		// Compares the stereotype by its Name string, not by object reference. The
		// null-conditional chain gives null when the element or its stereotype is missing. For
		// example, no stereotype versus a stereotype named "X" compares null to "X" instead of
		// throwing.
		AddPropertyDiff(nameof(IMyUmlElement.Stereotype),o => o?.Stereotype?.Name);
		// Projects the stereotypes to their names and marks order as not significant. A null
		// Stereotypes collection gives a null sequence, not an empty one.
		AddPropertyDiff(nameof(IMyUmlElement.Stereotypes),o => o?.Stereotypes?.Select(s => s.Name),  preserveOrder: false);
		// OwnedElements and Owner are excluded with the reason text "Handled by structure", the
		// same text ParameterOwnerDiffRule uses for OwnedParameters.
		IgnoreProperty(nameof(IMyUmlElement.OwnedElements),"Handled by structure");
		IgnoreProperty(nameof(IMyUmlElement.Owner),"Handled by structure");
	}
}

internal class UseCaseDiffRule : AbstractDiffRule<IMyUseCase>
{
	public UseCaseDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		// ExtensionPoints is excluded, while extend and include relationships are both compared
		// with order marked as not significant.
		IgnoreProperty(nameof(IMyUseCase.ExtensionPoints),"No reason defined");
		AddPropertyDiff(nameof(IMyUseCase.ExtendRelationships),o => o.ExtendRelationships,  preserveOrder: false);
		AddPropertyDiff(nameof(IMyUseCase.IncludeRelationships),o => o.IncludeRelationships,  preserveOrder: false);
	}
}

internal class ValueSpecificationActionDiffRule : AbstractDiffRule<IMyValueSpecificationAction>
{
	public ValueSpecificationActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyValueSpecificationAction.Result),o => o.Result);
		AddPropertyDiff(nameof(IMyValueSpecificationAction.Value),o => o.Value);
	}
}

internal class VariableActionDiffRule : AbstractDiffRule<IMyVariableAction>
{
	public VariableActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyVariableAction.Variable),o => o.Variable);
	}
}

internal sealed class VariableDiffRule : AbstractDiffRule<IMyVariable>
{
	public VariableDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyVariable.Scope),o => o.Scope);
		AddPropertyDiff(nameof(IMyVariable.ActivityScope),o => o.ActivityScope);
	}
}

internal sealed class VertexDiffRule : AbstractDiffRule<IMyVertex>
{
	public VertexDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		// Incoming and outgoing transitions are registered as order-insensitive collections. The
		// owning StateMachine is a single-valued reference using the default.
		AddPropertyDiff(nameof(IMyVertex.Outgoings),o => o.Outgoings,  preserveOrder: false);
		AddPropertyDiff(nameof(IMyVertex.Incomings),o => o.Incomings,  preserveOrder: false);
		AddPropertyDiff(nameof(IMyVertex.StateMachine),o => o.StateMachine);
	}
}

internal class WriteStructuralFeatureActionDiffRule : AbstractDiffRule<IMyWriteStructuralFeatureAction>
{
	public WriteStructuralFeatureActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		// Registers Result and Value, the same pair of property names as
		// ValueSpecificationActionDiffRule, for structural-feature writes.
		AddPropertyDiff(nameof(IMyWriteStructuralFeatureAction.Result),o => o.Result);
		AddPropertyDiff(nameof(IMyWriteStructuralFeatureAction.Value),o => o.Value);
	}
}

internal class WriteVariableActionDiffRule : AbstractDiffRule<IMyWriteVariableAction>
{
	public WriteVariableActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyWriteVariableAction.Value),o => o.Value);
	}
}

/// <summary>
/// This rule registers no compared properties. Its only call excludes OwnedOperations.
/// </summary>
internal sealed class OperationOwnerDiffRule : AbstractDiffRule<IOperationOwner>
{
	public OperationOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		IgnoreProperty(nameof(IOperationOwner.OwnedOperations),"Generated for tests");
	}
}

internal class ParameterOwnerDiffRule : AbstractDiffRule<IParameterOwner>
{
	public ParameterOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		IgnoreProperty(nameof(IParameterOwner.OwnedParameters),"Handled by structure");
	}
}

internal sealed class RegionOwnerDiffRule : AbstractDiffRule<IRegionOwner>
{
	public RegionOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		IgnoreProperty(nameof(IRegionOwner.SubRegions),"Generated for tests");
	}
}

/// <summary>
/// Every property this rule names is excluded, so nothing on a tagged value is registered for
/// comparison here.
/// </summary>
internal sealed class TaggedValueDiffRule : AbstractDiffRule<ITaggedValue>
{
	public TaggedValueDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		IgnoreProperty(nameof(ITaggedValue.Name),"Generated for tests");
		IgnoreProperty(nameof(ITaggedValue.Value),"Generated for tests");
		IgnoreProperty(nameof(ITaggedValue.Documentation),"Generated for tests");
		IgnoreProperty(nameof(ITaggedValue.Id),"Generated for tests");
		IgnoreProperty(nameof(ITaggedValue.Tag),"Generated for tests");
		IgnoreProperty(nameof(ITaggedValue.Stereotype),"Generated for tests");
	}
}

internal class TemplateBindingConnectionDiffRule : AbstractDiffRule<ITemplateBindingConnection>
{
	public TemplateBindingConnectionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		AddPropertyDiff(nameof(ITemplateBindingConnection.BoundElement),o => o.BoundElement);
		AddPropertyDiff(nameof(ITemplateBindingConnection.TemplateSignature),o => o.TemplateSignature);
		// The bound element and template signature are compared, but ParameterSubstitutions is
		// excluded with the reason text "No reason defined".
		IgnoreProperty(nameof(ITemplateBindingConnection.ParameterSubstitutions),"No reason defined");
	}
}

internal sealed class TriggerOwnerDiffRule : AbstractDiffRule<ITriggerOwner>
{
	public TriggerOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		IgnoreProperty(nameof(ITriggerOwner.OwnedTriggers),"Generated for tests");
	}
}

internal sealed class VertexOwnerDiffRule : AbstractDiffRule<IVertexOwner>
{
	public VertexOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		// All three vertex collections of an owner are excluded: the general SubVertexes and the
		// SubStates and SubPseudoStates subsets.
		IgnoreProperty(nameof(IVertexOwner.SubVertexes),"Generated for tests");
		IgnoreProperty(nameof(IVertexOwner.SubStates),"Generated for tests");
		IgnoreProperty(nameof(IVertexOwner.SubPseudoStates),"Generated for tests");
	}
}

internal sealed class AcceptActionUsageDiffRule : AbstractDiffRule<IMyAcceptActionUsage>
{
	public AcceptActionUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
		// The receiver argument and the payload parameter and argument are excluded, with reason
		// text calling them derived properties.
		IgnoreProperty(nameof(IMyAcceptActionUsage.ReceiverArgument),"We don't diff derived properties");
		IgnoreProperty(nameof(IMyAcceptActionUsage.PayloadParameter),"We don't diff derived properties");
		IgnoreProperty(nameof(IMyAcceptActionUsage.PayloadArgument),"We don't diff derived properties");
	}
}
