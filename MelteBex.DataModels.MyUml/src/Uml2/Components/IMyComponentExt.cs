/*
 * Adds to components an unbounded, read-only sequence of classifiers connected under the name
 * Type. With only a getter declared, the sequence cannot be replaced through this interface.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Components
{
    using System.Collections;
    using System.Collections.Generic;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    public partial interface IMyComponentExt
    {
        [RA.Implementation(RA.ImplementationType.Connect, "Type")]
        [RA.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<Uml2.Classes.IMyClassifier> Classifiers
        {
            get;
        }
    }
}
