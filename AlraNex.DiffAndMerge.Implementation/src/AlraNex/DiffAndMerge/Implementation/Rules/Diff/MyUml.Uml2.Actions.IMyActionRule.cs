/*
 * Defines diff rules for UML action elements. Each rule is an AbstractDiffRule<T> bound to one
 * action interface, and its constructor hands the ILoggerFactory straight to the base class. Every
 * Diff override takes the running DiffEntryItem, the source and target elements and a
 * user-information collection. It then threads the entry through one base-class check per compared
 * property, reassigning current after each call so every later check receives the earlier result.
 * The rules keep no state of their own, so all shared behaviour sits in the base class.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.DataModels.MyUml.Uml2.Actions;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
    using System.Collections.Concurrent;

    /// <summary>
    /// Covers the properties common to every IMyAction: IsLocallyReentrant and Context.
    /// </summary>
    internal class ActionDiffRule : AbstractDiffRule<IMyAction>
    {
        public ActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// The entry returned by the IsLocallyReentrant check is the one passed into the Context
        /// check, and the last result goes back to the caller; dropping a reassignment would
        /// discard that step's result.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyAction source, IMyAction target, ICollection<InformationEntry> userInformation)
        {
            // nameof(source.IsLocallyReentrant) becomes the string "IsLocallyReentrant" at compile
            // time and reads nothing from source at run time, and the selector lambda is only
            // handed over, not invoked here.
            current = CheckPropertySave(current, nameof(source.IsLocallyReentrant), source, target, src => src.IsLocallyReentrant, userInformation);
            current = CheckPropertySave(current, nameof(source.Context), source, target, src => src.Context, userInformation);
            return current;
        }
    }

    internal class AddStructuralFeatureValueActionDiffRule : AbstractDiffRule<IMyAddStructuralFeatureValueAction>
    {
        public AddStructuralFeatureValueActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Checks IsReplaceAll first and then InsertAt, each by name plus a selector that reads the
        /// same property from either element.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyAddStructuralFeatureValueAction source, IMyAddStructuralFeatureValueAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.IsReplaceAll), source, target, src => src.IsReplaceAll, userInformation);
            current = CheckPropertySave(current, nameof(source.InsertAt), source, target, src => src.InsertAt, userInformation);
            return current;
        }
    }

    internal class AddVariableValueActionDiffRule : AbstractDiffRule<IMyAddVariableValueAction>
    {
        public AddVariableValueActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Compares the same two properties as the structural-feature rule but in the opposite
        /// order, so the entry passes through the InsertAt check before the IsReplaceAll check.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyAddVariableValueAction source, IMyAddVariableValueAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.InsertAt), source, target, src => src.InsertAt, userInformation);
            current = CheckPropertySave(current, nameof(source.IsReplaceAll), source, target, src => src.IsReplaceAll, userInformation);
            return current;
        }
    }

    internal sealed class BroadcastSignalActionDiffRule : AbstractDiffRule<IMyBroadcastSignalAction>
    {
        public BroadcastSignalActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Only Signal is compared for a broadcast action.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyBroadcastSignalAction source, IMyBroadcastSignalAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.Signal), source, target, src => src.Signal, userInformation);
            return current;
        }
    }

    internal class CallActionDiffRule : AbstractDiffRule<IMyCallAction>
    {
        public CallActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Compares Results and then IsSynchronous, threading current through both calls.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyCallAction source, IMyCallAction target, ICollection<InformationEntry> userInformation)
        {
            // The explicit type argument IMyOutputPin fixes which generic CheckPropertySave is
            // used for Results, rather than leaving the type to inference from the selector.
            current = CheckPropertySave<IMyOutputPin>(current, nameof(source.Results), source, target, src => src.Results, userInformation);
            current = CheckPropertySave(current, nameof(source.IsSynchronous), source, target, src => src.IsSynchronous, userInformation);
            return current;
        }
    }

    internal class CallBehaviorActionDiffRule : AbstractDiffRule<IMyCallBehaviorAction>
    {
        public CallBehaviorActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Behavior is the only property compared for a call-behavior action.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyCallBehaviorAction source, IMyCallBehaviorAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.Behavior), source, target, src => src.Behavior, userInformation);
            return current;
        }
    }

    internal class CallOperationActionDiffRule : AbstractDiffRule<IMyCallOperationAction>
    {
        public CallOperationActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Compares Operation before Target, so the Target check starts from the entry the
        /// Operation check returned.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyCallOperationAction source, IMyCallOperationAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.Operation), source, target, src => src.Operation, userInformation);
            current = CheckPropertySave(current, nameof(source.Target), source, target, src => src.Target, userInformation);
            return current;
        }
    }

    internal class ClearStructuralFeatureActionDiffRule : AbstractDiffRule<IMyClearStructuralFeatureAction>
    {
        public ClearStructuralFeatureActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Compares only the Result property of a clear-structural-feature action.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyClearStructuralFeatureAction source, IMyClearStructuralFeatureAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.Result), source, target, src => src.Result, userInformation);
            return current;
        }
    }

    internal class CreateLinkObjectActionDiffRule : AbstractDiffRule<IMyCreateLinkObjectAction>
    {
        public CreateLinkObjectActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Compares only Result for a create-link-object action, through the same helper as the
        /// clear-structural-feature rule.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyCreateLinkObjectAction source, IMyCreateLinkObjectAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.Result), source, target, src => src.Result, userInformation);
            return current;
        }
    }

    internal class CreateObjectActionDiffRule : AbstractDiffRule<IMyCreateObjectAction>
    {
        public CreateObjectActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Compares Classifier and then Result, with the second check receiving the first check's
        /// entry.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyCreateObjectAction source, IMyCreateObjectAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.Classifier), source, target, src => src.Classifier, userInformation);
            current = CheckPropertySave(current, nameof(source.Result), source, target, src => src.Result, userInformation);
            return current;
        }
    }

    internal sealed class DestroyObjectActionDiffRule : AbstractDiffRule<IMyDestroyObjectAction>
    {
        public DestroyObjectActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Runs three checks in sequence, first the two flags IsDestroyLinks and
        /// IsDestroyOwnedObjects and then Target, each fed the entry from the one before.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyDestroyObjectAction source, IMyDestroyObjectAction target, ICollection<InformationEntry> userInformation)
        {
            current = CheckPropertySave(current, nameof(source.IsDestroyLinks), source, target, src => src.IsDestroyLinks, userInformation);
            current = CheckPropertySave(current, nameof(source.IsDestroyOwnedObjects), source, target, src => src.IsDestroyOwnedObjects, userInformation);
            current = CheckPropertySave(current, nameof(source.Target), source, target, src => src.Target, userInformation);
            return current;
        }
    }

    internal sealed class InvocationActionDiffRule : AbstractDiffRule<IMyInvocationAction>
    {
        public InvocationActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Arguments and OnPort are compared through two different base-class helpers, and the
        /// result of the first becomes the input of the second.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyInvocationAction source, IMyInvocationAction target, ICollection<InformationEntry> userInformation)
        {
            // Arguments goes through CheckPropertySaveEnumerableIMyNamedElement rather than
            // CheckPropertySave, the only property in this file routed through that helper.
            current = CheckPropertySaveEnumerableIMyNamedElement(current, nameof(source.Arguments), source, target, src => src.Arguments, userInformation);
            current = CheckPropertySave(current, nameof(source.OnPort), source, target, src => src.OnPort, userInformation);
            return current;
        }
    }

    internal class LinkActionDiffRule : AbstractDiffRule<IMyLinkAction>
    {
        public LinkActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Returns the entry exactly as received; this rule compares no IMyLinkAction property, so
        /// it neither alters current nor touches userInformation.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyLinkAction source, IMyLinkAction target, ICollection<InformationEntry> userInformation)
        {
            return current;
        }
    }

    internal class OpaqueActionDiffRule : AbstractDiffRule<IMyOpaqueAction>
    {
        public OpaqueActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// Compares Bodies and then Languages, each read by its own selector from source and
        /// target.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem current, IMyOpaqueAction source, IMyOpaqueAction target, ICollection<InformationEntry> userInformation)
        {
            // Bodies uses the plain CheckPropertySave with no explicit type argument, unlike
            // Results in the call-action rule.
            current = CheckPropertySave(current, nameof(source.Bodies), source, target, src => src.Bodies, userInformation);
            current = CheckPropertySave(current, nameof(source.Languages), source, target, src => src.Languages, userInformation);
            return current;
        }
    }
}
