/*
 * Configures diffing for IMyTestIdentityAction by registering named getters for First, Second and
 * Result with AddPropertyDiff after the base constructor gets the logger factory.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class TestIdentityActionDiffRule : AbstractDiffRule<IMyTestIdentityAction>
{
    public TestIdentityActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("First", obj => obj.First);
        AddPropertyDiff("Second", obj => obj.Second);
        AddPropertyDiff("Result", obj => obj.Result);
    }
}
