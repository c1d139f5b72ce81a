/*
 * Declares a real literal value specification whose single required Value is a double, with a
 * declared default of 0.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyLiteralReal : IMyLiteralSpecification, IModelObject
    {
        [RA.DefaultValue(0)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        double Value
        {
            get;
            set;
        }
    }
}
