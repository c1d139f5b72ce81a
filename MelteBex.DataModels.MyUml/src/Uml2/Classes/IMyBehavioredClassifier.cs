/*
 * Declares the abstract base for classifiers that can own a behavior. The single optional link is
 * the classifier behavior.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.Templates;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    
    [Class(true)]
    public interface IMyBehavioredClassifier : IMyTemplateableElement, IMyClassifier
    {
        /// <summary>
        /// ClassifierBehavior is optional (0..1) and is reached through the "ClassifierBehavior"
        /// operation.
        /// </summary>
        [Implementation(ImplementationType.Operation, "ClassifierBehavior")]
        [Constraint(LowerBound=0, UpperBound = 1)]
        IMyBehavior ClassifierBehavior { get; set; }
    }
}
