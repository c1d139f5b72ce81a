/*
 * Views a differencing relationship through its types: the differenced type comes from the
 * relationship's targets, and the differencing type is the element that owns the relationship.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyDifferencing : MyRelationship, IMyDifferencing
    {
        public MyDifferencing(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyType TypeDifferenced
        {
            get
            {
                // SingleOrDefault yields null when no target is a type and throws when more than
                // one target is.
                return this.Target.OfType<IMyType>().SingleOrDefault();
            }
        }

        public IMyType DifferencingType
        {
            get
            {
                return this.OwningRelatedElement as IMyType;
            }

            set
            {
                this.OwningRelatedElement = value;
            }
        }
    }
}
