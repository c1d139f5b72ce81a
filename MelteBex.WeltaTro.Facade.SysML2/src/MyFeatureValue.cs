/*
 * Presents a feature value membership. The feature that has the value is its owning namespace, the
 * value is its owned member expression, and two flags are kept as properties of the intermediate
 * object.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFeatureValue : MyOwningMembership, IMyFeatureValue
	{
        public MyFeatureValue(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        public IMyFeature FeatureWithValue {
          get {
            return this.MembershipOwningNamespace as IMyFeature;
          }
        }
        public IMyExpression Value {
          get {
            return this.OwnedMemberElement as IMyExpression;
          }
        }
	public bool IsInitial {
		get {
			return this.IntermediateObject.GetPropertyValue<bool>("IsInitial");
		}
		set {
			// Each flag setter stores the value as an invariant string and replaces the held
			// intermediate object with the one returned.
			base.IntermediateObject = base.IntermediateObject.AddOrUpdateProperty("IsInitial", value.ToInvariantString());
		}
	}
        public bool IsDefault {
		get {
			return this.IntermediateObject.GetPropertyValue<bool>("IsDefault");
		}
		set {
			base.IntermediateObject = base.IntermediateObject.AddOrUpdateProperty("IsDefault", value.ToInvariantString());
		}
	}
	}
}
