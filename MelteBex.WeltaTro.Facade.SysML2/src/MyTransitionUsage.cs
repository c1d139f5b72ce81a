/*
 * Reads a transition's parts out of its owned memberships and recomputes every value on each
 * access, with no cached state. The target comes through the owned succession, and guards, effects
 * and triggers come from transition feature memberships filtered by kind. TriggerPayloadParameter
 * builds on TriggerAction.
 */
#pragma warning disable // Disable all warnings

namespace MelteBex.WeltaTro.Facade.SysML2
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::MelteBex.WeltaTro;
    using global::MelteBex.WeltaTro.Contracts;
    using global::MelteBex.WeltaTro.Contracts.Extensions;
    using global::MelteBex.DataModels.WeltaTro.MetaData;
    using global::MelteBex.DataModels.WeltaTro.ModelTyping;
    using global::MelteBex.WeltaTro.Facade.SysML2;
    using global::MelteBex.DataModels.MySysML2;

    public class MyTransitionUsage : MyActionUsage, IMyTransitionUsage
    {
        public MyTransitionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        /// <summary>
        /// Hides the inherited Source and is null when no source feature is found or its feature
        /// target is not an action usage.
        /// </summary>
        public new IMyActionUsage Source
        {
            get
            {
                return SourceFeature()?.FeatureTarget as IMyActionUsage;
            }
        }

        /// <summary>
        /// Depends on Succession, so it throws when no succession is owned. The explicit cast
        /// throws when the succession is not a connector, and the result is null when there is no
        /// target feature.
        /// </summary>
        public new IMyActionUsage Target
        {
            get
            {
                return ((IMyConnector) Succession).TargetFeature.FirstOrDefault()?.FeatureTarget as IMyActionUsage;
            }
        }

        /// <summary>
        /// Guard, effect and trigger all use this pattern: memberships of one kind are kept, and
        /// features that are not the expected type are silently dropped.
        /// </summary>
        public IEnumerable<IMyExpression> GuardExpression
        {
            get
            {
                return OwnedFeatureMembership
                    .OfType<IMyTransitionFeatureMembership>()
                    .Where(x => x.Kind == TransitionFeatureKind.Guard)
                    .Select(x => x.TransitionFeature)
                    .OfType<IMyExpression>();
            }
        }

        public IEnumerable<IMyActionUsage> EffectAction
        {
            get
            {
                return OwnedFeatureMembership
                    .OfType<IMyTransitionFeatureMembership>()
                    .Where(x => x.Kind == TransitionFeatureKind.Effect)
                    .Select(x => x.TransitionFeature)
                    .OfType<IMyActionUsage>();
            }
        }

        public IEnumerable<IMyAcceptActionUsage> TriggerAction
        {
            get
            {
                return OwnedFeatureMembership
                    .OfType<IMyTransitionFeatureMembership>()
                    .Where(x => x.Kind == TransitionFeatureKind.Trigger)
                    .Select(x => x.TransitionFeature)
                    .OfType<IMyAcceptActionUsage>();
            }
        }

        public IMyFeature SourceFeature()
        {
            return OwnedMembership.Reject(x => x is IMyFeatureMembership).Select(x => x.MemberElement).OfType<IMyFeature>().Where(x => FeatureTarget is IMyActionUsage).FirstOrDefault();
        }

        public IMySuccession Succession
        {
            get
            {
                // ElementAt(0) throws, rather than returning null, when no succession is owned.
                return OwnedMember.OfType<IMySuccession>().ElementAt(0);
            }
        }

        public IMyReferenceUsage TriggerPayloadParameter()
        {
            // Null when there are no triggers; when there are several, only the first trigger's
            // payload parameter is returned.
            if (!TriggerAction.IsEmpty()        )
            {
                return TriggerAction.First().PayloadParameter;
            }
            else
            {
                return null;
            }
        }
    }
}
