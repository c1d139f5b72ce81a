/*
 * Declares pin members: IMyPinExt adds DefaultValue and Parameter, both settable yet flagged
 * derived, and IMyPin combines them with the object-node and multiplicity members.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    [Class(true)]
    public interface IMyPinExt
    {
        [DefaultValue("")]
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        string DefaultValue { get; set; }

        [Implementation(ImplementationType.XmlOnly, "Parameter")]
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyParameter Parameter { get; set; }
    }

    [Class(true)]
    public interface IMyPin : IMyObjectNode, IMyPinExt, IMyMultiplicityElement
    {

        /// <summary>
        /// Defaults to false, and its Constraint requires exactly one value.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsControl { get; set; }
    }
}
