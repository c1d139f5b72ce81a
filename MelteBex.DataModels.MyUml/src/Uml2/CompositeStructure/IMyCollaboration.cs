/*
 * Declares a collaboration as a classifier that is both behaviored and structured, and adds only
 * its list of roles.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// CollaborationRoles holds zero or more connectable elements and is derived and read-only, so
    /// this interface offers no way to assign it.
    /// </summary>
    public interface IMyCollaboration : MelteBex.DataModels.MyUml.Uml2.Classes.IMyBehavioredClassifier, IMyStructuredClassifier 
    {
        /// <summary>
        /// CollaborationRoles
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyConnectableElement> CollaborationRoles{get;}
        
    }
}
