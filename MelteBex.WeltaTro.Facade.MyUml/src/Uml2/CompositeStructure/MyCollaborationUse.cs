/*
 * Wraps a collaboration use and maps its Type onto a single reference stored under the
 * DependencyElement_dependsOn name.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;

internal class MyCollaborationUse : MyNamedElement, IMyCollaborationUse
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyCollaborationUse"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyCollaborationUse(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public override AllUmlTypes UmlType => AllUmlTypes.CollaborationUse;

    /// <summary>
    /// Getter and setter must use the same reference name, or a value set here would not be read
    /// back. The getter uses GetSingleReference, not the nullable lookup that other wrappers use
    /// for optional links.
    /// </summary>
    public IMyCollaboration Type
    {
        get
        {
            return GetSingleReference<IMyCollaboration>(Names.DependencyElement_dependsOn);
        }
        set
        {
            AddReference(Names.DependencyElement_dependsOn, value);
        }
    }
}
