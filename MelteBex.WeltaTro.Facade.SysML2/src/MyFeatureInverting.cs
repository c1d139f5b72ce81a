/*
 * Presents a feature inverting relationship. The inverted feature is read from its source, the
 * inverting feature from its target, and the owning feature from its owning related element.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.WeltaTro;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Contracts.Extensions;

	public class MyFeatureInverting : MyRelationship, IMyFeatureInverting
	{
        public MyFeatureInverting(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
			: base(intermediateObject, facade)
		{
        }
        public IMyFeature FeatureInverted {
          get {
            // Null when no source is a feature; more than one feature source makes SingleOrDefault
            // throw.
            return this.Source.OfType<IMyFeature>().SingleOrDefault();
          }
          set {
            // Replaces every source with this one feature.
            base.Source = new IMyFeature[] { value };
          }
        }
        public IMyFeature InvertingFeature {
          get {
            return this.Target.OfType<IMyFeature>().SingleOrDefault();
          }
          set {
            base.Target = new IMyFeature[] { value };
          }
        }
        public IMyFeature OwningFeature {
          get {
            return this.OwningRelatedElement as IMyFeature;
          }
        }
	}
}
