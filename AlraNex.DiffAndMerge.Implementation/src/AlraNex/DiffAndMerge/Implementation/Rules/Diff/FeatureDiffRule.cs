/*
 * Sets up how feature elements are compared by giving the base rule two lists in the constructor:
 * properties to compare, and properties to skip. Nine properties get a selector that reads the
 * value from an element. Sixteen are passed to IgnoreProperty, each with the same reason text. All
 * of this happens during construction, so the rule's setup is fixed once the object exists.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFeature"/> instances.
/// </summary>
internal sealed class FeatureDiffRule : AbstractDiffRule<IMyFeature>
{
	/// <summary>
	/// The logger factory goes to the base constructor, which C# runs before this body, so the base
	/// part exists before any registration call below.
	/// </summary>
	public
	FeatureDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		// Each key comes from nameof, so renaming a property on the interface renames the key here
		// too. The lambda reads that same property from whichever element it is given.
		AddPropertyDiff(nameof(IMyFeature.IsUnique), (IMyFeature a) => a.IsUnique);

		AddPropertyDiff(nameof(IMyFeature.IsOrdered), (IMyFeature a) => a.IsOrdered);
		
		AddPropertyDiff(nameof(IMyFeature.IsComposite), (IMyFeature a) => a.IsComposite);
		
		AddPropertyDiff(nameof(IMyFeature.IsEnd), (IMyFeature a) => a.IsEnd);
		
		AddPropertyDiff(nameof(IMyFeature.IsDerived), (IMyFeature a) => a.IsDerived);
		
		AddPropertyDiff(nameof(IMyFeature.IsPortion), (IMyFeature a) => a.IsPortion);
		
		AddPropertyDiff(nameof(IMyFeature.IsVariable), (IMyFeature a) => a.IsVariable);
		
		AddPropertyDiff(nameof(IMyFeature.IsConstant), (IMyFeature a) => a.IsConstant);

		AddPropertyDiff(nameof(IMyFeature.Direction), (IMyFeature a) => a.Direction);

		// From here down, properties are only named with a reason and get no selector, so this
		// rule reads none of their values.
		IgnoreProperty(nameof(IMyFeature.OwningType), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.Type), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedRedefinition), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedSubsetting), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwningFeatureMembership), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.EndOwningType), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedTyping), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.FeaturingType), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedTypeFeaturing), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.ChainingFeature), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedFeatureInverting), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedFeatureChaining), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedReferenceSubsetting), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.FeatureTarget), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.CrossFeature), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFeature.OwnedCrossSubsetting), "We don't diff derived properties");
	}
}
