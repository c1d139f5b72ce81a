/*
 * Presents an extension as an association whose owned ends include exactly one extension end, and
 * derives the extended metaclass from the opposite end. The metaclass lookup depends on OwnedEnd:
 * it identifies which connected end to exclude, and the class typing the other end is the result.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Profiles
{
    internal class MyExtension : MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes.MyAssociation, IMyExtension

    {
        public IMyClass MetaClass
        {
            get
            {
                // With no extension end there is nothing to exclude, so the metaclass is reported
                // as null.
                if (OwnedEnd != null)
                {
                    // Example: ends connect typed elements E (the extension end) and P (typed by
                    // class C); E is dropped by Identifier, leaving C. More than one remaining
                    // class-typed end makes SingleOrDefault throw.
                    return OwnedElements.OfType<IConnectionEnd>().Select((end) => end.ConnectedElement).OfType<IMyTypedElement>().Where((typedElement) => (typedElement as IModelObject).Identifier != (OwnedEnd as IModelObject).Identifier).Select((typedElement) => typedElement.Type).OfType<IMyClass>().SingleOrDefault();
                }

                return null;

            }
            set
            {
                throw new NotImplementedException();
            }
        }
        public IMyExtensionEnd OwnedEnd
        {
            // Zero extension ends yields null; two or more makes SingleOrDefault throw.
            get { return OwnedEnds.OfType<IMyExtensionEnd>().SingleOrDefault(); }
            set
            {
                throw new NotImplementedException();
            }
        }
        public MyExtension(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.Extension; }
        }
    }
}
