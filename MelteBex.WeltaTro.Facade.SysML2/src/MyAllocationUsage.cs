/*
 * Lists an allocation usage's definitions by keeping only the allocation definitions among its
 * connection definitions. It then sorts them with Order.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAllocationUsage : MyConnectionUsage, MelteBex.DataModels.MySysML2.IMyAllocationUsage
{
    public MyAllocationUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IEnumerable<IMyAllocationDefinition> AllocationDefinition => this.ConnectionDefinition.OfType<IMyAllocationDefinition>().Order();
}
