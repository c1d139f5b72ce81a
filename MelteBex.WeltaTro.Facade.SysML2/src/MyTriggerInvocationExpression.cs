/*
 * Stores a trigger invocation's kind on the underlying intermediate object and uses that kind to
 * choose which global function's instantiated type to resolve.
 */
#pragma warning disable // Disable all warnings

namespace MelteBex.WeltaTro.Facade.SysML2
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::MelteBex.WeltaTro;
    using global::MelteBex.WeltaTro.Contracts;
    using global::MelteBex.WeltaTro.Contracts.Extensions;
    using global::MelteBex.DataModels.WeltaTro.MetaData;
    using global::MelteBex.DataModels.WeltaTro.ModelTyping;
    using global::MelteBex.WeltaTro.Facade.SysML2;
    using global::MelteBex.DataModels.MySysML2;

    public class MyTriggerInvocationExpression : MyInvocationExpression, IMyTriggerInvocationExpression
    {
        public MyTriggerInvocationExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public new TriggerKind Kind
        {
            get
            {
                // A missing Kind property reads as the default TriggerKind value.
                return this.IntermediateObject.GetPropertyValue("Kind", "Kind", default(TriggerKind));
            }
            set
            {
                // The result of AddOrUpdateProperty is assigned back so that later reads see the
                // new value.
                this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("Kind", "Kind", value.ToInvariantString());
            }
        }

        public IMyType InstantiatedType()
        {
            // At selects the time trigger function and When the when trigger function; any other
            // kind, including the default, falls through to the signal trigger function. The
            // result is null when the member is not a type.
            return ResolveGlobal(Kind == TriggerKind.At ? "TimeTriggerInvocationExpressionFunction.instantiatedType" : Kind == TriggerKind.When ? "WhenTriggerInvocationExpressionFunction.instantiatedType" : "SignalTriggerInvocationExpressionFunction.instantiatedType").MemberElement as IMyType;
        }
    }
}
