/*
 * Declares the contract for an element that stands for another named element through Represents.
 */
using System;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
    /// <summary>
    /// Represents is optional (0..1) and is mapped as a reference property named Type, so the
    /// underlying reference carries that name rather than the property's own.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IClassifierRepresenter 
    {
        /// <summary>
        /// Represents
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "Type")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement Represents{get; set;}
        
    }
}
