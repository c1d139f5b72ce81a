/*
 * Declares a usage typed by occurrences. The derived OccurrenceDefinition redefines Definition as
 * a possibly empty sequence of classes, and the derived IndividualDefinition holds at most one
 * occurrence definition.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyOccurrenceUsage : IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "Definition")]
        IEnumerable<IMyClass> OccurrenceDefinition { get;}

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyOccurrenceDefinition IndividualDefinition { get;}

        /// <summary>
        /// IsIndividual and PortionKind are the only settable members declared here, and both are
        /// optional single values.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsIndividual { get; set;}

        [Constraint(LowerBound = 0, UpperBound = 1)]
        PortionKind PortionKind { get; set; }
    }
}
