/*
 * Declares a namespace that adds derived FilterCondition expressions and an IncludeAsMember test
 * on a single element. It redeclares ImportedMemberships with the same signature as on
 * IMyNamespace.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyPackage : IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyExpression> FilterCondition { get;}
        IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded);
        bool IncludeAsMember(IMySysMLElement Element);
    }
}
