/*
 * Declares a string literal. Unlike the other literals, its Value has lower bound 0, so it may be
 * absent.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyLiteralString : IMyLiteralSpecification, IModelObject
    {
        [RA.DefaultValue("")]
        [RA.Constraint(LowerBound = 0, UpperBound = 1)]
        string Value
        {
            get;
            set;
        }
    }
}
