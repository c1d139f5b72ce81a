/*
 * Declares an occurrence usage that adds a derived, getter-only sequence of port definitions,
 * following the same pattern IMyPartUsage uses for parts. With a lower bound of 0, the sequence
 * may be empty.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyPortUsage : IMyOccurrenceUsage, IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyPortDefinition> PortDefinition { get;}
    }
}
