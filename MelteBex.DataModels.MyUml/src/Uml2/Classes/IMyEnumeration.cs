/*
 * Declares an enumeration as a data type. It exposes its literals as a read-only, unbounded
 * sequence.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    using MelteBex.DataModels.MyUml.Uml2.Templates;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyEnumeration : IMyDataType
    {
        /// <summary>
        /// OwnedLiterals has no setter and comes from the "Literal" operation. Each literal refers
        /// back to its enumeration through IMyEnumerationLiteral.Enumeration.
        /// </summary>
        [Implementation(ImplementationType.Operation, "Literal")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly=true)]
        IEnumerable<IMyEnumerationLiteral> OwnedLiterals { get; }
    }
}
