/*
 * Declares a part definition, and through it an item, occurrence and structure definition. It adds
 * a derived, possibly empty sequence of rendering usages that has only a getter.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyRenderingDefinition : IMyPartDefinition, IMyItemDefinition, IMyStructure, IMyClass, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceDefinition, IMyDefinition
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyRenderingUsage> Rendering { get;}
    }
}
