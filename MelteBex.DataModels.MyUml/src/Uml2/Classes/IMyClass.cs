/*
 * Declares a class as a behaviored, templateable classifier that can own operations. It adds one
 * flag marking whether the class is active.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Uml2.Templates;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    public interface IMyClass : IMyBehavioredClassifier, IMyTemplateableElement, IOperationOwner
    {
        /// <summary>
        /// IsActive must always have exactly one value and falls back to false when none is given.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound=1, UpperBound = 1)]
        bool IsActive { get; set; }
    }
}
