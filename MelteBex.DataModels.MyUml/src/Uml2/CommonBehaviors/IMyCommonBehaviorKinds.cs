/*
 * Declares common behavior kinds as empty interfaces. Named connector bases, events, observations
 * and literal specifications carry Class(true); LiteralNull refines the literal specification,
 * FunctionBehavior an opaque behavior and Signal a classifier.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using Uml2.Classes;
    using Uml2.ICommonalities;

    /// <summary>
    /// Named element that owns connection ends and carries the information flows realizing it.
    /// </summary>
    [Class(true)]
    public interface IMyNamedConnectorBase : IMyNamedElement, IConnection
    {
    }

    [Class(true)]
    public interface IMyEvent : IMyNamedElement
    {
    }

    [Class(true)]
    public interface IMyObservation : IMyNamedElement
    {
    }

    [Class(true)]
    public interface IMyLiteralSpecification : IMyValueSpecification
    {
    }

    public interface IMyLiteralNull : IMyLiteralSpecification
    {
    }

    public interface IMyFunctionBehavior : IMyOpaqueBehavior
    {
    }

    public interface IMySignal : IMyClassifier
    {
    }
}
