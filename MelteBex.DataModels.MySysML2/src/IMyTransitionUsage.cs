/*
 * Describes a transition between action usages, with exactly one derived source, target and
 * succession, derived trigger, guard and effect sequences, and queries for the trigger payload
 * parameter and the source feature.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyTransitionUsage : IMyActionUsage
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyActionUsage Source {get;}
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyActionUsage Target {get;}
        /// <summary>
        /// Each of these three sequences may be empty, since its lower bound is 0.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyAcceptActionUsage> TriggerAction { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyExpression> GuardExpression { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyActionUsage> EffectAction { get; }
        
		[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
		IMySuccession Succession { get; }
        IMyReferenceUsage TriggerPayloadParameter();
        IMyFeature SourceFeature();
    }
}
