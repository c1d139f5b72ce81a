/*
 * Presents an intermediate object as a rendering usage: a part usage whose rendering definition is
 * its first rendering-definition-typed definition, or null.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyRenderingUsage : MyPartUsage, IMyRenderingUsage
    {
        public MyRenderingUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyRenderingDefinition RenderingDefinition => Definition.OfType<IMyRenderingDefinition>().FirstOrDefault();
    }
}
