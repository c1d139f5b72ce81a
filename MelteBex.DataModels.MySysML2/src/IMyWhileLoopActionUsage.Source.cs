using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// WhileArgument is required with bounds 1..1. UntilArgument is optional with bounds 0..1 and
	/// may be absent, so callers must check it before evaluating it.
	/// </summary>
	public interface IMyWhileLoopActionUsage : IMyLoopActionUsage, IMyActionUsage, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage
	{
    #region Properties
    /// <summary>
    /// The single Expression owned by this WhileLoopActionUsage.
    /// </summary>
	[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
	public IMyExpression WhileArgument { get; }

    /// <summary>
    /// An optional Expression owned by this WhileLoopActionUsage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyExpression UntilArgument { get; }
    #endregion Properties
	}
}
