/*
 * Input pin contract with one required IMyAction, FromAction. The member is marked derived
 * (AsDerivedProperty, IsDerived) but still declares a setter.
 */
using MelteBex.DataModels.MyUml.Uml2.Actions;
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.MyUml.MetaData;
	using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

	public partial interface IMyActionInputPin : Uml2.Activity.IMyInputPin
	{
		[Implementation( ImplementationType.AsDerivedProperty )]
		[Constraint( LowerBound = 1, UpperBound = 1, IsDerived = true )]
		Uml2.Actions.IMyAction FromAction
		{
			get;
			set;
		}

	}
}
