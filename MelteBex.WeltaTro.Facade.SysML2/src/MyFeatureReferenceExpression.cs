/*
 * Presents a feature reference expression and evaluates its referent against a target type, using
 * features of that type that redefine the referent.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFeatureReferenceExpression : MyExpression, IMyFeatureReferenceExpression
	{
        public MyFeatureReferenceExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        public IMyFeature Referent {
          get {
            return this.OwnedMembership.Reject((_ckt) => _ckt.OclIsKindOf<IMyParameterMembership>()).IsEmpty() || !this.OwnedMembership.Reject((_ckt) => _ckt.OclIsKindOf<IMyParameterMembership>()).First().MemberElement.OclIsKindOf<IMyFeature>() ? null : this.OwnedMembership.Reject((_ckt) => _ckt.OclIsKindOf<IMyParameterMembership>()).First().MemberElement.OclAsType<IMyFeature>();
          }
        }
        public IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target) {
          IMyType _target = Target as IMyType;
          // A target that is not a type yields an empty sequence.
          if (_target == default) {
            return Enumerable.Empty<IMySysMLElement>();
          }
          // Collects every feature of the target that has an owned redefinition whose redefined
          // feature is the referent.
          List<IMyFeature> targetFeatures = [.._target.Feature.Where((_ckt) => _ckt.OwnedRedefinition.Select((_ckt) => _ckt.RedefinedFeature).Includes(this.Referent))];
          if (targetFeatures.Any()) {
            // Only the first match counts, and only if it is an expression; otherwise the result
            // is empty.
            IMyExpression featureEval = targetFeatures.First() as IMyExpression;
            if (featureEval != default) {
              return featureEval.Evaluate(Target);
            }
          }
          else {
            // Without a redefining feature, the referent itself is returned only if it has no
            // featuring type.
            if (this.Referent.FeaturingType.IsEmpty()) {
              return [this.Referent];
            }
          }
          return Enumerable.Empty<IMySysMLElement>();
        }
	}
}
