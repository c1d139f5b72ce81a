using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments;

/// <summary>
/// An abstraction whose supplier is presented as the element that the manifestation makes concrete.
/// </summary>
internal class MyManifestation : MyAbstraction, IMyManifestation
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyManifestation"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyManifestation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public override AllUmlTypes UmlType => AllUmlTypes.Manifestation;

    public IMyNamedElement UtilizedElement
    {
        // Returns null when the supplier is missing or is not a named element, rather than
        // throwing.
        get { return Supplier as IMyNamedElement; }
        set
        {
            // Null is rejected so a manifestation never loses its utilized element through this
            // setter. Clearing it would have to go through the supplier directly.
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            Supplier = value;
        }
    }
}
