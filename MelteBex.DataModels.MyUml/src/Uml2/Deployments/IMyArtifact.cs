/*
 * Declares an artifact as a classifier that is also a deployed artifact, with an optional file
 * name, nested artifacts and manifestations. Manifestations gets its value from the expression
 * Connections.OfType<{retType}>() in its Implementation attribute, which keeps only those
 * connections that are of the returned element type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Deployments
{
    /// <summary>
    /// FileName defaults to an empty string and is optional (0..1). NestedArtifacts holds the same
    /// interface type, so an artifact can contain artifacts that themselves contain artifacts.
    /// </summary>
    public interface IMyArtifact : MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier, IMyDeployedArtifact 
    {
        /// <summary>
        /// FileName
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.DefaultValue("")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        string FileName{get; set;}
        

        /// <summary>
        /// NestedArtifacts
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.Property)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyArtifact> NestedArtifacts{get;}
        

        /// <summary>
        /// Manifestations
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromProperty, "Connections.OfType<{retType}>()")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyManifestation> Manifestations{get;}
        
    }
}
