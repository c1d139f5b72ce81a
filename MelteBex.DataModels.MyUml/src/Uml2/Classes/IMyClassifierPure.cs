/*
 * Declares an abstract classifier base with no parent interface. It carries derived owned
 * attributes and two required flags, both defaulting to false.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    /// <summary>
    /// Associations inherit classifier members through this interface, so any member added here
    /// also appears on IMyAssociation.
    /// </summary>
    [Class(true)]
    public interface IMyClassifierPure
    {
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyProperty> OwnedAttributes { get; }

        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsAbstract { get; set; }

        /// <summary>
        /// IsFinalSpecialization is required (1..1) and defaults to false.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsFinalSpecialization { get; set; }
    }
}
