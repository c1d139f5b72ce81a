/*
 * Exposes an intermediate object as a feature chain expression. It derives its target features
 * from owned members and stores its operator as a property.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFeatureChainExpression : MyOperatorExpression, IMyFeatureChainExpression
	{
        public MyFeatureChainExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        /// <summary>
        /// Skips parameter memberships and takes the first one left. The result is null if none are
        /// left or if its member element is not a feature.
        /// </summary>
        public IMyFeature TargetFeature {
          get {
            return this.OwnedMembership.Reject((_ckt) => _ckt.OclIsKindOf<IMyParameterMembership>()).IsEmpty() || !this.OwnedMembership.Reject((_ckt) => _ckt.OclIsKindOf<IMyParameterMembership>()).First().MemberElement.OclIsKindOf<IMyFeature>() ? null : this.OwnedMembership.Reject((_ckt) => _ckt.OclIsKindOf<IMyParameterMembership>()).First().MemberElement.OclAsType<IMyFeature>();
          }
        }
        /// <summary>
        /// Null when no owned feature has direction In. Otherwise it is the first owned feature of
        /// the first In feature, or null if that feature owns none.
        /// </summary>
        public IMyFeature SourceTargetFeature() {
          return this.OwnedFeature.Where((_ckt) => _ckt.Direction == FeatureDirectionKind.In).IsEmpty() ? null : this.OwnedFeature.Where((_ckt) => _ckt.Direction == FeatureDirectionKind.In).First().OwnedFeature.FirstOrDefault();
        }
	public string Operator {
		get {
			return this.IntermediateObject.GetPropertyValue("Operator");
		}
		set {
			base.IntermediateObject = base.IntermediateObject.AddOrUpdateProperty("Operator", value.ToInvariantString());
		}
	}
	}
}
