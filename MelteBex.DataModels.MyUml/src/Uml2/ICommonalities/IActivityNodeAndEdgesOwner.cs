/*
 * Declares the contract for owners of activity nodes and edges, and exposes both as derived,
 * read-only lists. Edges is computed by the expression ElementsQueries.GetActivityEdges(this),
 * which passes in the owner itself. Nodes carries a plain Property implementation attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
    /// <summary>
    /// Neither list has a minimum size, so an owner with no nodes or edges still meets its bounds.
    /// The interface extends no other type, so any class can implement it alongside its own base.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IActivityNodeAndEdgesOwner 
    {
        /// <summary>
        /// Edges
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromProperty, "ElementsQueries.GetActivityEdges(this)")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityEdge> Edges{get;}
        

        /// <summary>
        /// Nodes
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.Property)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityNode> Nodes{get;}
        
    }
}
