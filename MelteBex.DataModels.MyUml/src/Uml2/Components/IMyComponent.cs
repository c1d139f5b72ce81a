/*
 * Declares a component as a class plus the component extension. Its required
 * IsIndirectlyInstantiated flag defaults to true, whereas the other boolean defaults in these
 * declarations are false.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Components
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    public partial interface IMyComponent : IMyComponentExt, Uml2.Classes.IMyClass, IModelObject
    {
        [RA.DefaultValue(true)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsIndirectlyInstantiated
        {
            get;
            set;
        }
    }
}
