/*
 * Presents an enumeration data type that reports the Enumeration UML type and takes its literals
 * from outgoing Literal references.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

internal class MyEnumeration(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyDataType(intermediateObject, owningFacade), IMyEnumeration
{
    public override AllUmlTypes UmlType => AllUmlTypes.Enumeration;

    /// <summary>
    /// The Literal reference runs from the enumeration to each literal, and MyEnumerationLiteral
    /// follows it inward to find its owner.
    /// </summary>
    public IEnumerable<IMyEnumerationLiteral> OwnedLiterals => 
        GetOutReferences<IMyEnumerationLiteral>(Reference.Literal);
    
}
