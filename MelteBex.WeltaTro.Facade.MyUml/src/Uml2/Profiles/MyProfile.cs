/*
 * Package view of a profile whose stereotypes are the elements that reference it through
 * "profileId", not elements it references.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Profiles
{
    internal class MyProfile : MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes.MyPackage, IMyProfile

    {
        /// <summary>
        /// Evaluated on each read, so newly linked stereotypes appear without refresh.
        /// </summary>
        public IEnumerable<IMyStereotype> OwnedStereotypes { get { return GetInReferences<IMyStereotype>("profileId"); } }
        public MyProfile(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.Profile; }
        }
    }
}
