/*
 * Declares a port as a property that can also be a deployment target. A port carries flags for
 * conjugation, behavior and service, the interfaces it provides and requires, and an optional port
 * that it redefines. The two interface lists are derived and read-only, so they are read from the
 * port and never assigned through this interface.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// The defaults give a new port IsConjugated false, IsBehavior false and IsService true, and
    /// each flag is required exactly once. ProvidedInterfaces and RequiredInterfaces may be empty.
    /// RedefinedPort is optional (0..1), is typed as a port itself, and is mapped as a reference
    /// property named RedefinedPort, so one port can redefine another, which can in turn redefine a
    /// third.
    /// </summary>
    public interface IMyPort : MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty, MelteBex.DataModels.MyUml.Uml2.Deployments.IMyDeploymentTarget 
    {
        /// <summary>
        /// IsConjugated
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.DefaultValue(false)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsConjugated{get; set;}
        

        /// <summary>
        /// ProvidedInterfaces
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyInterface> ProvidedInterfaces{get;}
        

        /// <summary>
        /// RequiredInterfaces
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyInterface> RequiredInterfaces{get;}
        

        /// <summary>
        /// RedefinedPort
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "RedefinedPort")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        IMyPort RedefinedPort{get; set;}
        

        /// <summary>
        /// IsBehavior
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.DefaultValue(false)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsBehavior{get; set;}
        

        /// <summary>
        /// IsService
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.DefaultValue(true)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsService{get; set;}
        
    }
}
