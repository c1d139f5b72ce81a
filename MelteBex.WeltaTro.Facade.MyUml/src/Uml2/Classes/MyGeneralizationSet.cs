/*
 * Presents a generalization set made of two boolean flags stored as properties on the intermediate
 * object, the generalizations reached through outgoing Generalization references, and an optional
 * powertype. Each flag write replaces IntermediateObject with the result of AddOrUpdateProperty.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Collections;
using MelteBex.WeltaTro.Contracts.Extensions;

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

internal class MyGeneralizationSet(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyNamedElement(intermediateObject, owningFacade), IMyGeneralizationSet
{
    public override AllUmlTypes UmlType => AllUmlTypes.GeneralizationSet;

    public bool IsCovering
    {
        // An absent property reads as false.
        get => IntermediateObject.GetPropertyValue("is-covering", PropertyName.IsCovering, false);
        // The value is stored as invariant text, so the stored form does not vary with the current
        // culture.
        set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("is-covering", "isCovering", value.ToInvariantString());
    }

    public bool IsDisjoint
    {
        get => IntermediateObject.GetPropertyValue("is-disjoint", PropertyName.IsDisjoint, false);
        set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("is-disjoint", "isDisjoint", value.ToInvariantString());
    }

    public IEnumerable<IMyGeneralization> Generalizations => GetOutReferences<IMyGeneralization>(Reference.Generalization);

    public IMyClassifier? Powertype
    {
        // Reads the PowertypeTarget reference and may return null, while the setter writes the
        // PowertypeSource reference.
        get => GetNullableSingleReference<IMyClassifier>(Reference.PowertypeTarget);
        set => AddReference(Reference.PowertypeSource, value);
    }
}
