/*
 * Builds IWeltaTroFactory instances backed by MyUmlFactory, using either a namespace strategy
 * supplied by the caller or a default NamespaceRootStrategy; both overloads pass the model view
 * and the modified-date flag through unchanged.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Internal;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.NamespaceStrategies;

namespace MelteBex.WeltaTro.Facade.MyUml
{
    public static class MyUmlFacadeFactory
    {
        public static IWeltaTroFactory CreateFactory(DataModels.MyUml.Factory.INamespaceStrategy namespaceStrategy, IModelView modelView, bool autoUpdateModifiedDateEnabled = false)
        {
            return new MyUmlFactory(namespaceStrategy, modelView, autoUpdateModifiedDateEnabled);
        }

        /// <summary>
        /// Callers without their own strategy get a fresh NamespaceRootStrategy on each call.
        /// </summary>
        public static IWeltaTroFactory CreateFactory(IModelView modelView, bool autoUpdateModifiedDateEnabled = false)
        {
            var customManipulationStrategy = new NamespaceRootStrategy("");
            return new MyUmlFactory(customManipulationStrategy, modelView, autoUpdateModifiedDateEnabled);
        }

    }
}
