/*
 * Declares a variable as a multiplicity element. It exposes two optional, read-only owners: a
 * structured activity node and an activity.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyVariable : IMyMultiplicityElement
    {
        /// <summary>
        /// Scope is derived and read-only, and is implemented as an association. The bounds 0..1
        /// allow it to be null.
        /// </summary>
        [Implementation(ImplementationType.Association)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        IMyStructuredActivityNode Scope { get; }

        /// <summary>
        /// ActivityScope is implemented through the Parent relation rather than stored separately.
        /// It is read-only and may be absent (0..1).
        /// </summary>
        [Implementation(ImplementationType.Parent)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyActivity ActivityScope { get; }
    }
}
