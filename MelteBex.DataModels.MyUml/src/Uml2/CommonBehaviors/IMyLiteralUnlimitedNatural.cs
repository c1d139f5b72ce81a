/*
 * Declares an unlimited-natural literal whose required Value is a signed int defaulting to 0, the
 * same type as the integer literal.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyLiteralUnlimitedNatural : IMyLiteralSpecification, IModelObject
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
