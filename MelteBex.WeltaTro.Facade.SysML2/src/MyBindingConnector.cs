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
    /// Adds no members. All binding connector behaviour comes from MyConnector.
    /// </summary>
    public class MyBindingConnector
        : MyConnector
        , IMyBindingConnector
    {
        public MyBindingConnector(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
    }
}
