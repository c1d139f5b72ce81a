/*
 * Declares an association that is at once a relationship, a template binding connection and a pure
 * classifier. It adds derived owned ends and a derived flag.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyAssociation : IMyRelationship, ITemplateBindingConnection, IMyClassifierPure
    {
        /// <summary>
        /// OwnedEnds is derived and read-only, with no upper limit on its count (uint.MaxValue).
        /// </summary>
        [Constraint(LowerBound=0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyProperty> OwnedEnds { get; }

        /// <summary>
        /// IsDerived is a required flag that defaults to false. It has no relation to the IsDerived
        /// setting inside the Constraint attributes.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsDerived { get; set; }
    }
}
