using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments
{
    /// <summary>
    /// Association that is exposed with the communication-path UML type and adds no members.
    /// </summary>
    internal class MyCommunicationPath : MyAssociation, IMyCommunicationPath
    {
        public MyCommunicationPath(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.CommunicationPath;
        #endregion
    }
}
