using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Collections;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments;
#if OTHER_VERSION // MelteBex.DataModels.MyUml.Uml2.Attribute exists nowhere
using Attribute = MelteBex.DataModels.MyUml.Uml2.Attribute;
#endif

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

/// <summary>
/// Instance specification whose value text combines its own specification with the values of its
/// slots.
/// </summary>
internal class MyInstanceSpecification(IIntermediateObject intermediateObject,
    IWeltaTroFacade owningFacade) :
    MyDeployedArtifact(intermediateObject, owningFacade), IMyInstanceSpecification
{
    public override AllUmlTypes UmlType => AllUmlTypes.InstanceSpecification;
    /// <summary>
    /// Slot values are joined with StringContainerSeparator and placed after the specification
    /// value. For example, specification "a" with slots "b" and "c" gives "a", then "b", then "c",
    /// joined by the separator. If either part is empty, only the other part is returned.
    /// </summary>
    public virtual string? ValueString
    {
        get
        {
            var specificationValueString = Specification?.ValueString;
            var slotValueString = string.Join(Constants.StringContainerSeparator, Slots.Select(slot=>slot.ValueString));
            if(string.IsNullOrEmpty(slotValueString))
                return specificationValueString;
            if(string.IsNullOrEmpty(specificationValueString))
                return slotValueString;
            return string.Join(Constants.StringContainerSeparator, specificationValueString, slotValueString);
        }
    }

    public IEnumerable<IMyNamedElement> DeployedElements =>
        Deployments.SelectMany(deployment=>deployment.DeployedArtifacts);

    /// <summary>
    /// Deployments are the connections of deployment type.
    /// </summary>
    public IEnumerable<IMyDeployment> Deployments =>
        Connections.OfType<IMyDeployment>();

    public IEnumerable<IMyClassifier> Classifiers => GetOutReferences<IMyClassifier>(Reference.Classifier);

    public IEnumerable<IMySlot> Slots => OwnedElements.OfType<IMySlot>();

    /// <summary>
    /// The first owned value specification counts as the specification.
    /// </summary>
    public IMyValueSpecification? Specification
    {
        get => OwnedElementsUnordered.OfType<IMyValueSpecification>().FirstOrDefault();
        set
        {
            // The current identifier is captured before anything is deleted. Assigning a different
            // value, or null, deletes the previous specification from the model. Reassigning the
            // same one keeps it.
            var identifier = (Specification as IModelObject)?.Identifier;
            if (identifier != null)
            {
                if(value?.Identifier != identifier)
                    OwningFacade.DeleteModelObjects([identifier]);
            }
            // Setting the owner is what attaches the new value. The getter finds it among the
            // owned elements.
            if(value is not null)
                ((IMyUmlElement)value).Owner = this;
        }
    }
}
