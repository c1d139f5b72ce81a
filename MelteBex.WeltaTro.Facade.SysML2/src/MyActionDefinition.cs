/*
 * Presents an action definition's actions as the action-usage subset of its usages, its parameters
 * as its directed features, and its steps as the step-kind subset of its features.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyActionDefinition : MyOccurrenceDefinition, MelteBex.DataModels.MySysML2.IMyActionDefinition
{
    public MyActionDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IEnumerable<IMyActionUsage> Action => this.Usage.OfType<IMyActionUsage>();

    public IEnumerable<IMyFeature> Parameter => this.DirectedFeature;

    public IEnumerable<IMyStep> Step => this.Feature.SelectByKind<IMyStep>();
}
