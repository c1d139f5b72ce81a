/*
 * Models an intersecting relationship whose owner is the intersected type and whose single target
 * is the intersecting type.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyIntersecting : MyRelationship, IMyIntersecting
{
	///	<inheritdoc/>
	public MyIntersecting(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IMyType TypeIntersected => this.OwningRelatedElement as IMyType;


	///	<inheritdoc/>
	public IMyType IntersectingType
	{
		// SingleOrDefault gives null when no target is a type and throws if more than one target
		// is.
		get => this.Target.OfType<IMyType>().SingleOrDefault();
		// Assigning replaces all targets with a one-element array holding the value.
		set => this.Target = new[] {value};
	}
}
