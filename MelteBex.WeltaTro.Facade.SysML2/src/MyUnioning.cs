/*
 * Presents a relationship as a union link: the unioned type is its owner, and the unioning type is
 * the single type among its targets.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyUnioning : MyRelationship, IMyUnioning
    {
        public MyUnioning(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
		
		public IMyType TypeUnioned
		{
			get => OwningRelatedElement as IMyType;
		}
		
		public IMyType UnioningType
		{
			get => Target.OfType<IMyType>().SingleOrDefault();
			set => Target = new [] { value };
		}
	}
}
