/*
 * Declares an integer literal value specification whose single required Value is a 32-bit int
 * defaulting to 0.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyLiteralInteger : IMyLiteralSpecification, IModelObject
    {
        [RA.DefaultValue(0)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        int Value
        {
            get;
            set;
        }
    }
}
