/*
 * Declares a usage that is both an item usage and an occurrence usage. It adds a derived, possibly
 * empty sequence of part definitions that has no setter.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyPartUsage : IMyItemUsage, IMyOccurrenceUsage, IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyPartDefinition> PartDefinition { get;}
    }
}
