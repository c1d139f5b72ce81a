/*
 * Presents a relationship as a link from a feature to its featuring type, reading both ends from
 * the inherited Source and Target lists.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyTypeFeaturing : MyRelationship, IMyTypeFeaturing
    {
        public MyTypeFeaturing(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
		
		public IMyFeature FeatureOfType
		{
			get => Source.OfType<IMyFeature>().SingleOrDefault();
			// Setting either end replaces the whole list with a single element.
			set => Source = new [] { value };
		}
		
		public IMyType FeaturingType
		{
			get => Target.OfType<IMyType>().SingleOrDefault();
			set => Target = new [] { value };
		}
		
		public IMyFeature OwningFeatureOfType
		{
			// Ownership is matched by identifier rather than by reference, and any other owner
			// gives null.
			get => OwningRelatedElement.Identifier == FeatureOfType.Identifier ? FeatureOfType : null;
		}
	}
}
