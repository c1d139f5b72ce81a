/*
 * Declares the structured activity node. It combines action, activity group and node-and-edge
 * ownership under one type, and adds a single isolation flag.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.Actions;
    using MelteBex.DataModels.MyUml.Uml2.Classes;    
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyStructuredActivityNode : IMyAction, IMyActivityGroup, IActivityNodeAndEdgesOwner
    {
        /// <summary>
        /// The bounds 1..1 make MustIsolate a required single value. It falls back to false when no
        /// value is given.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool MustIsolate { get; set; }
    }
}
