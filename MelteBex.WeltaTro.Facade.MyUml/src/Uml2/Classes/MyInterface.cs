/*
 * Presents a UML interface as a classifier whose operations are its owned elements of operation
 * type. OwnedOperations filters OwnedElements by type and keeps their order, so other kinds of
 * owned element never appear in it.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Collections;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts.Extensions;

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

internal class MyInterface(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyClassifier(intermediateObject, owningFacade), IMyInterface
{
    public override AllUmlTypes UmlType => AllUmlTypes.Interface;

    public IEnumerable<IMyOperation> OwnedOperations => OwnedElements.OfType<IMyOperation>();
}
