/*
 * Resolves the constraint that an assert constraint usage asserts. It also keeps the usage's
 * negation flag as a named property on the wrapped intermediate object.
 */
using System;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAssertConstraintUsage : MyConstraintUsage, MelteBex.DataModels.MySysML2.IMyAssertConstraintUsage
{
    public MyAssertConstraintUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public MelteBex.DataModels.MySysML2.IMyConstraintUsage AssertedConstraint
    {
        get
        {
            // Without a referenced feature target, the usage asserts itself. A target that is not
            // a constraint usage gives null. The target is looked up again for each check.
            if (this.ReferencedFeatureTarget() is null)
            {
                return this;
            }
            if (this.ReferencedFeatureTarget() is not IMyConstraintUsage)
            {
                return null;
            }
            return this.ReferencedFeatureTarget() as IMyConstraintUsage;
        }
    }

    public bool IsNegated
    {
        get => ((IReadOnlyIntermediateObject)this.IntermediateObject).GetPropertyValue(nameof(IsNegated), Boolean.FalseString, false);
        // The value is stored as an invariant string. The object that AddOrUpdateProperty returns
        // is assigned back to IntermediateObject.
        set => this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty(nameof(IsNegated), Boolean.FalseString, value.ToInvariantString());
    }
}
