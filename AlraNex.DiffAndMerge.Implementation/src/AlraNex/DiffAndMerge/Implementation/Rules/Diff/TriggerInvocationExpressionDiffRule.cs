using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System;
using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class TriggerInvocationExpressionDiffRule : AbstractDiffRule<IMyTriggerInvocationExpression> {
	public TriggerInvocationExpressionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		// Kind is the only compared property. The enum is boxed as System.Enum for the selector.
		AddPropertyDiff("Kind", (expression) => expression.Kind);
	}
}
