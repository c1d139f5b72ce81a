/*
 * Declares an import relationship whose single required ImportedNamespace redefines the inherited
 * Target. It redeclares ImportedMemberships with an Excluded set of namespaces to leave out.
 */
using System.Collections;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyNamespaceImport : IMyImport, IMyRelationship, IMySysMLElement, IModelObject
    {
        /// <summary>
        /// Bounds of 1..1 mean exactly one namespace must be set.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(UmlImplementationType.Redefines, "Target")]
        IMyNamespace ImportedNamespace { get; set;}

        //operations
        IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded);
    }
}
