// Reference attribute and the reference contracts that 078 lacks, in 078's namespace (065 reads
// ReferenceNameAttribute from there too); members as the reference classes here implement them.
using System;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.DiagramInterchange;

namespace MelteBex.WeltaTro.References.DataModels
{
    /// <summary>Display name of a reference type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ReferenceNameAttribute : Attribute
    {
        /// <summary>
        /// There is no constructor parameter, so the display name is set as a named argument on the
        /// attribute. It stays null when the attribute is applied without one.
        /// </summary>
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// IAssociationReference and IConnectorReference both expose ConnectorSource and
    /// ConnectorTarget as named elements. They differ in the link they carry: an association here
    /// and a connection in IConnectorReference.
    /// </summary>
    public interface IAssociationReference : IReference
    {
        IConnectable ConnectedElement { get; }
        IMyAssociation Association { get; }
        IMyNamedElement ConnectorSource { get; }
        IMyNamedElement ConnectorTarget { get; }
    }

    /// <summary>
    /// ICallBehaviorReference and ICallOperationReference share the Caller member and differ only
    /// in their target, a behavior or an operation.
    /// </summary>
    public interface ICallBehaviorReference : IReference
    {
        IMyBehavior Behavior { get; }
        IMyNamedElement Caller { get; }
    }

    public interface ICallOperationReference : IReference
    {
        IMyOperation Operation { get; }
        IMyNamedElement Caller { get; }
    }

    public interface IClassifierReference : IReference
    {
        IMyClassifier Classifier { get; }
    }

    public interface ICompositeDiagramReference : IReference
    {
        IMyDiagram CompositeDiagram { get; }
        IMyNamedElement CompositeElement { get; }
    }

    public interface IConnectorReference : IReference
    {
        IConnection Connector { get; }
        IMyNamedElement ConnectorSource { get; }
        IMyNamedElement ConnectorTarget { get; }
    }
}
