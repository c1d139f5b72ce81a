/*
 * Property view of an extension end whose Type is narrowed to a stereotype while still stored
 * through the inherited property.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Profiles
{
    internal class MyExtensionEnd : MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes.MyProperty, IMyExtensionEnd

    {
        public IMyStereotype Type
        {
            // A non-stereotype base type reads as null here, the same as an unset type.
            get { return (base.Type as IMyStereotype); }
            set
            {
                // Writes the inherited reference, so base.Type and this Type always share one
                // value.
                base.Type = value;
            }
        }
        public MyExtensionEnd(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.ExtensionEnd; }
        }
    }
}
