/*
 * Declares the abstract base for features: named elements with a required static flag that
 * defaults to false.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    using MelteBex.DataModels.WeltaTro.MetaData;
    
    [Class(true)]
    public interface IMyFeature : IMyNamedElement
    {
        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsStatic { get; set; }
    }
}
