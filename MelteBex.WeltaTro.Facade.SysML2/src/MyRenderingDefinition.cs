/*
 * Presents an intermediate object as a rendering definition: a part definition whose Rendering
 * list is its usages filtered with OfType to rendering usages.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyRenderingDefinition : MyPartDefinition, IMyRenderingDefinition
    {
        public MyRenderingDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IEnumerable<IMyRenderingUsage> Rendering { get => Usage.OfType<IMyRenderingUsage>(); }
    }
}
