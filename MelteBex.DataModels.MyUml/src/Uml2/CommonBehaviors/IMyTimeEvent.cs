/*
 * Declares a time event with a required, derived When time expression and a required IsRelative
 * flag defaulting to false. The extension interface adds the optional time provider property.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyTimeEvent : IMyEvent, IModelObject, IMyTimeEventExt
    {
        [RA.Implementation(RA.ImplementationType.Concatenate)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyTimeExpression When
        {
            get;
            set;
        }
		
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsRelative
        {
            get;
            set;
        }
    }
}
