/*
 * Declares the change-event model element. It is an event with exactly one derived change
 * expression, marked Concatenate. It also inherits the optional monitored property from the
 * separately declared extension interface.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyChangeEvent : IMyEvent, IModelObject, IMyChangeEventExt
    {
        [RA.Implementation(RA.ImplementationType.Concatenate)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyValueSpecification ChangeExpression
        {
            get;
            set;
        }
    }
}
