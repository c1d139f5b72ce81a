/*
 * Presents a feature chaining relationship: the chaining feature is its single feature target, and
 * the chained feature is the element that owns it.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFeatureChaining : MyRelationship, IMyFeatureChaining
	{
        public MyFeatureChaining(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        public IMyFeature ChainingFeature {
          get {
            // SingleOrDefault returns null when no target is a feature and throws when more than
            // one is.
            return this.Target.OfType<IMyFeature>().SingleOrDefault();
          }
          set {
            base.Target = new IMyFeature[] { value };
          }
        }
        public IMyFeature FeatureChained {
          get {
            return this.OwningRelatedElement as IMyFeature;
          }
        }
	}
}
