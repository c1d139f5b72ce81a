namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using Uml2.ICommonalities;
    using Uml2.Templates;

    /// <summary>
    /// Classifier with its attributes, template signature and owned diagrams.
    /// </summary>
    [Class(true)]
    public interface IMyClassifier : IMyClassifierPure, IMyTemplateableElement, IDiagramOwner
    {
    }

    public interface IMyDataType : IMyClassifier, IOperationOwner
    {
    }

    public interface IMyPrimitiveType : IMyDataType
    {
    }

    public interface IMyInterface : IMyClassifier, IOperationOwner
    {
    }

    public interface IMyAssociationClass : IMyAssociation, IMyClass
    {
    }

    public interface IMyModel : IMyPackage
    {
    }

    /// <summary>
    /// Relationship with one source and one target end.
    /// </summary>
    [Class(true)]
    public interface IMyDirectedRelationship : IMyRelationship, IDirectable
    {
    }

    public interface IMyRealization : IMyAbstraction, ITemplateBindingConnection
    {
    }

    public interface IMyUsage : IMyDependency
    {
    }
}
