/*
 * Reads and writes a specialization's general and specific types through the relationship's target
 * and source lists.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MySpecialization : MyRelationship, IMySpecialization
	{
	    public MySpecialization(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
	    
	    public IMyType OwningType => OwningRelatedElement as IMyType;

	    public IMyType General
	    {
	        // SingleOrDefault throws when the target holds more than one type; it gives null when
	        // the target holds none.
	        get => Target.OfType<IMyType>().SingleOrDefault();
	        // Replaces the whole target list with one element; a null value is stored as a
	        // one-element list holding null.
	        set => Target = new[] { value };
	    }

	    public IMyType Specific
	    {
	        get => Source.OfType<IMyType>().SingleOrDefault();
	        set => Source = new[] { value };
	    }
	}
}
