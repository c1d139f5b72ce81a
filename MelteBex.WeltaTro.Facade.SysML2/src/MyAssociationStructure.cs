using System.Diagnostics.CodeAnalysis;
    using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
    using MelteBex.Model;
    using MelteBex.Model.Association1;
#endif
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;

    /// <summary>
    /// Both an association and a class. It adds no members, so all behaviour comes from
    /// MyAssociation.
    /// </summary>
    public class MyAssociationStructure
        : MyAssociation
        , IMyAssociationStructure
        , IMyClass
    {
        public MyAssociationStructure(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
    }
}
