/*
 * Lists how tokens in an object node are ordered: unordered, ordered, LIFO or FIFO.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.Actions;    
    using MelteBex.DataModels.MyUml.Uml2.Classes;    
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    
    public enum ObjectNodeOrderingKind
    {
        /// <summary>
        /// The members take implicit values 0 to 3 in the order shown. Reordering them changes
        /// their numeric values.
        /// </summary>
        unordered,
        ordered,
        LIFO,
        FIFO,
    }
}
