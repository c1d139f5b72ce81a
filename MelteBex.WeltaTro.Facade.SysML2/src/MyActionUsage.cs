/*
 * Adds positional argument lookup and subaction classification to an action usage. Argument(I)
 * finds the I-th input parameter owned directly by this usage. It returns the value of that
 * parameter's first owned feature value membership, or null when either is missing.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyActionUsage : MyOccurrenceUsage, MelteBex.DataModels.MySysML2.IMyActionUsage
{
    public MyActionUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public MelteBex.DataModels.MySysML2.IMyExpression Argument(int I)
    {
        var parameter = this.InputParameter(I);
        if (parameter is null)
        {
            return null;
        }
        var featureValue = (parameter as IMyNamespace).OwnedMembership.OfType<IMyFeatureValue>().AsOrderedSet().FirstOrDefault();
        if (featureValue is null)
        {
            return null;
        }
        return featureValue.Value;
    }

    public IEnumerable<IMyFeature> InputParameters()
    {
        return this.Input.Where(feature => feature.Owner == this);
    }

    public IMyFeature InputParameter(int I)
    {
        if (this.InputParameters().Count() >= I)
        {
            return this.InputParameters().ElementAt(I - 1);
        }
        return null;
    }

    /// <summary>
    /// True only for a composite usage owned by an action definition or action usage. Its owning
    /// membership must either not be a state subaction membership or be one of kind Do. Any other
    /// kind gives false.
    /// </summary>
    public bool IsSubactionUsage()
    {
        if (this.IsComposite && this.OwningType is not null && ((this.OwningType is IMyActionDefinition) || (this.OwningType is IMyActionUsage)))
        {
            if (this.OwningFeatureMembership is not IMyStateSubactionMembership)
            {
                return true;
            }
            return (this.OwningFeatureMembership as IMyStateSubactionMembership).Kind == StateSubactionKind.Do;
        }
        return false;
    }

    public IEnumerable<IMyFeature> Parameter => this.DirectedFeature.Order();

    public IEnumerable<IMyBehavior> Behavior => this.Type.SelectByKind<IMyBehavior>();

    public IEnumerable<IMyBehavior> ActionDefinition => System.Array.Empty<IMyBehavior>();
}
