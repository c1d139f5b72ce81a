/*
 * Declares a use of a collaboration, a named element that points at one collaboration through
 * Type.
 */
using System;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// Type has bounds 1..1 and is mapped as a reference property named Type, so a use without a
    /// collaboration falls outside its declared multiplicity.
    /// </summary>
    public interface IMyCollaborationUse : MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement 
    {
        /// <summary>
        /// Type
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "Type")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyCollaboration Type{get; set;}
        
    }
}
