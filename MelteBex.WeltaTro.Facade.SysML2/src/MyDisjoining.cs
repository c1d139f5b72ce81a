/*
 * Reads a disjoining as a pair of types, with the disjoined type taken from the sources and the
 * disjoining type from the targets. The owning type is taken from the parent object.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyDisjoining : MyRelationship, IMyDisjoining
    {
        public MyDisjoining(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyType TypeDisjoined
        {
            get
            {
                return this.Source.OfType<IMyType>().SingleOrDefault();
            }
            // Replaces the sources with a one-element array; assigning null stores an array
            // holding null, whose null entry OfType would skip.
            set => this.Source = new[] { value };
        }

        public IMyType DisjoiningType
        {
            get
            {
                return this.Target.OfType<IMyType>().SingleOrDefault();
            }
            set => this.Target = new[] { value };
        }

        public IMyType OwningType
        {
            get
            {
                return this.ParentObject as IMyType;
            }
        }
    }
}
