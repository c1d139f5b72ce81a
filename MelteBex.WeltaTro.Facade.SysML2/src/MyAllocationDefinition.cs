/*
 * Gives an allocation definition its allocations by filtering its inherited usages down to
 * allocation usages. The filter is re-evaluated each time the property is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAllocationDefinition : MyConnectionDefinition, MelteBex.DataModels.MySysML2.IMyAllocationDefinition
{
    public MyAllocationDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IEnumerable<IMyAllocationUsage> Allocation => this.Usage.OfType<IMyAllocationUsage>();
}
