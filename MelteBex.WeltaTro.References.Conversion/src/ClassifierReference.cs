/*
 * Views the reference target as a classifier. It also builds a readable text form from the source,
 * the classifier and the source's grouping element.
 */
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "Classifier Reference")]
internal class ClassifierReference : ReferenceBase, IClassifierReference
{
   public ClassifierReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   public DataModelsClasses.IMyClassifier Classifier => TargetElement as DataModelsClasses.IMyClassifier;
   /// <summary>
   /// Null values interpolate as empty text, so a target that is not a classifier, or a missing
   /// grouping element, just leaves a gap between the resource strings.
   /// </summary>
   public override string ToString() => $"{StringResources.GetString(6439)}{SourceElement}{StringResources.GetString(6497)}{Classifier}{StringResources.GetString(6424)}{SourceGroupingElement}";
}
