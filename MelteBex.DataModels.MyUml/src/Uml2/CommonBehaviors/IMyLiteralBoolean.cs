/*
 * Declares a boolean literal value specification whose single required Value defaults to false.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyLiteralBoolean : IMyLiteralSpecification, IModelObject
    {
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        bool Value
        {
            get;
            set;
        }
    }
}
