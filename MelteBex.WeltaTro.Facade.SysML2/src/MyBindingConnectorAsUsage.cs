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
    /// Derives from MyConnectorAsUsage, not MyBindingConnector, so members added to
    /// MyBindingConnector are not inherited here.
    /// </summary>
    public class MyBindingConnectorAsUsage
        : MyConnectorAsUsage
        , IMyBindingConnectorAsUsage
        , IMyBindingConnector
    {
        public MyBindingConnectorAsUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
    }
}
