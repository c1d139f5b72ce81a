/*
 * Diff rules read one property from each side through a supplied function and record the result on
 * a parent DiffEntryItem as Modified, Unmodified or Unknown. For sequences, a null on either side
 * logs an error, adds a warning entry and marks the property Unknown; otherwise HasChanges
 * decides. HasDifferences checks set membership first and compares counts and positions only when
 * order matters. ModelObjectDiffRule matches objects by identifier Id and runs a nested rule on
 * each shared pair. The string rule and NeverEmptyRule only define what counts as an empty value.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class CollectionDiffRule<TMatchRuleParameter, TResult>(
	ILoggerFactory loggerFactory,
	string name,
	Func<TMatchRuleParameter, IEnumerable<TResult>?> method,
	bool detectObjectReordering) : PropertyDiffRule2<TMatchRuleParameter, IEnumerable<TResult>?>(loggerFactory, name, method)
{
	public bool OrderSensitive => detectObjectReordering;

	/// <summary>
	/// Logs the problem as an error but records it as a Warning entry, and gives the property the
	/// Unknown state.
	/// </summary>
	protected DiffEntryItem ReportNullValue(DiffEntryItem parent, PropertyIdentifier propertyIdentifier, ICollection<InformationEntry> informationEntries)
	{
		var errorMessage = $"Error with property '{propertyIdentifier}' in rule '{typeof(TMatchRuleParameter).FullName}'. Value is null.";
		this.logger.LogError(errorMessage);
		informationEntries.Add(new InformationEntry(state: InformationState.Warning, Name, parent, errorMessage));

		return parent.AddProperty(propertyIdentifier, DiffState.Unknown);
	}

	/// <summary>
	/// On null, result is set to an empty sequence and false is returned, so callers still hold a
	/// non-null value after a true result.
	/// </summary>
	protected bool TryGetNonNull(IEnumerable<TResult>? value, out IEnumerable<TResult>? result)		
	{ 
		if (value == null)
		{
			result = [];
			return false;
		}
		result = value;
		return true;		
	}

	/// <summary>
  /// Symmetric difference of two sequences returns items that do not exist in both of the lists (A\B) U (B\A)
	/// based on https://stackoverflow.com/a/51348689
  /// </summary>    
	protected static IEnumerable<T> SymmetricDifference<T>(IEnumerable<T> left, IEnumerable<T> right)
	{
			// Because Except and Union work on distinct values, duplicates are ignored: [1,1,2]
			// against [1,2] gives an empty result.
			return left.Except(right).Union(right.Except(left));
	}

	/// <summary>
	/// Example: [1,2] against [2,1] gives false when order is ignored, because the sets match; when
	/// order matters, position 0 holds 1 and 2, so it gives true.
	/// </summary>
	protected static bool HasDifferences<T>(IEnumerable<T> left, IEnumerable<T> right, bool detectObjectReordering) where T : notnull 
	{
		if (SymmetricDifference(left, right).Any())
		{
				return true;
		}

	  if (detectObjectReordering == false)
	  {
			return false;
	  }

	  var count = left.Count();
	  if (count != right.Count())
	  {
			return true;
	  }

	  for (var i = 0; i < count; i++)
	  {
			var leftItem = left.ElementAt(i);
			var rightItem = right.ElementAt(i);
			if (Equals(leftItem, rightItem) == false)
			{
				return true;
			}
	  }

		return false;
	}

  protected virtual bool HasChanges(IEnumerable<TResult> leftList, IEnumerable<TResult> rightList) => 
		HasDifferences(leftList, rightList, OrderSensitive);

  internal override DiffEntryItem ComparePropertyValues(DiffEntryItem parent, PropertyIdentifier propertyIdentifier, IEnumerable<TResult>? leftValue, IEnumerable<TResult>? rightValue, ICollection<InformationEntry> informationEntries)
  {
	// The checks short-circuit, so a null left value ends the comparison before the right value is
	// checked.
	if (TryGetNonNull(leftValue, out var left) == false || TryGetNonNull(rightValue, out var right) == false)
	{
		return ReportNullValue(parent, propertyIdentifier, informationEntries);
	}
		
	if (HasChanges(left, right))
	{
		return parent.AddProperty(propertyIdentifier, DiffState.Modified);
	}

	return parent.AddProperty(propertyIdentifier, DiffState.Unmodified);
  }
	
  /// <summary>
  /// Only a non-null sequence with no items counts as empty; null does not.
  /// </summary>
  protected override bool IsEmptyValue(IEnumerable<TResult>? value) => value != null && value.Any() == false;
}

internal class ModelObjectDiffRule<TMatchRuleParameter, TRuleParameter> : CollectionDiffRule<TMatchRuleParameter, IModelObject>
	where TRuleParameter : class
{
	private readonly AlraNex.DiffAndMerge.Implementation.Rules.Diff.AbstractDiffRule<TRuleParameter> rule;

	public ModelObjectDiffRule(
		ILoggerFactory loggerFactory,
		string name,
		Func<TMatchRuleParameter, IEnumerable<IModelObject>?> method,
  		bool detectObjectReordering,
		AlraNex.DiffAndMerge.Implementation.Rules.Diff.AbstractDiffRule<TRuleParameter> rule) : base(loggerFactory, name, method, detectObjectReordering)
  {
		this.rule = rule;
  }

  /// <summary>
  /// Diff recursively over the dictionary of all nested model objects.
  /// </summary>
  /// <param name="parent">the parent diff entry item</param>
  /// <param name="propertyIdentifier">property identifier of current operation for error reporting</param>
  /// <param name="leftValue">the left model objects</param>
  /// <param name="rightValue">the right model objects</param>
  /// <param name="informationEntries">the error output list</param>
  internal override DiffEntryItem ComparePropertyValues(DiffEntryItem parent, PropertyIdentifier propertyIdentifier, IEnumerable<IModelObject>? leftValue, IEnumerable<IModelObject>? rightValue, ICollection<InformationEntry> informationEntries)
  {
	// Introduce dictionaries left and right containing index-value pairs based on the ID (identifier) of the model object.
	// The identifier pair is used to compare and detect changes with the nested diff method.
	// This information is stored in the Properties of the diff result, which is used for further merge operations.
	if (TryGetNonNull(leftValue, out var newLeftValue) == false || TryGetNonNull(rightValue, out var newRightValue) == false)
	{
		return ReportNullValue(parent, propertyIdentifier, informationEntries);
	}

	// ToDictionary throws if two objects on the same side share an Id.
	var left = newLeftValue!.ToDictionary(a => a.Identifier.Id, b=>b);
	var right = newRightValue!.ToDictionary(a => a.Identifier.Id, b=>b);
	
	// If the Id sets differ, or their order differs when order matters, the result is Modified
	// without running the nested rule.
	if (HasDifferences(left.Keys, right.Keys, OrderSensitive))
	{
		return parent.AddProperty(propertyIdentifier, DiffState.Modified);
	}

	// The key sets already match at this point, so this yields every Id present on both sides.
	var identifierToCheck = left.Keys.Union(right.Keys)
		.Except(SymmetricDifference(left.Keys, right.Keys));

	foreach (var identifier in identifierToCheck)
	{
		// Each pair is diffed into a fresh Unmodified item with the parent's branch and element,
		// so nested results do not land on the parent; the first pair with any state other than
		// Unknown or Unmodified ends the loop.
		var checkResult = rule.Diff(new DiffEntryItem(parent.Branch, parent.Element, DiffState.Unmodified, ImmutableDictionary<PropertyIdentifier, DiffState>.Empty), left[identifier], right[identifier], informationEntries)!;
		if (checkResult.Properties.Any(a => a.Value != DiffState.Unknown && a.Value != DiffState.Unmodified))
		{
			return parent.AddProperty(propertyIdentifier, DiffState.Modified);
		}
	}

	return parent.AddProperty(propertyIdentifier, DiffState.Unmodified);
  }
  
};

internal class DoubleCollectionDiffRule<TMatchRuleParameter>(
	ILoggerFactory loggerFactory,
	string name,
	Func<TMatchRuleParameter, IEnumerable<ICollection<double>?>?> method,
	bool detectObjectReordering) : CollectionDiffRule<TMatchRuleParameter, ICollection<double>?>(loggerFactory, name, method, detectObjectReordering)
{
	/// <summary>
	/// Always compares by position, whatever OrderSensitive says. Example: [[1.0,2.0], null]
	/// against [[1.0,2.0], null] is unchanged; [[1.0], null] against [null, [1.0]] changes at
	/// position 0.
	/// </summary>
	protected override bool HasChanges(IEnumerable<ICollection<double>?> leftList, IEnumerable<ICollection<double>?> rightList)
	{
		var count = leftList.Count();
		if (count != rightList.Count())
		{
			return true;
		}

		for (var i = 0; i < count; i++)
		{
			var leftPoint = leftList.ElementAt(i);
			var rightPoint = rightList.ElementAt(i);
			if (leftPoint == null && rightPoint == null)
			{
				continue;
			}

			if (leftPoint == null || rightPoint == null ||
				(leftPoint.SequenceEqual(rightPoint) == false))
			{
				return true;
			}
		}

		return false;
	}
}

internal class StringDiffRule<TMatchRuleParameter>(
	ILoggerFactory loggerFactory,
	string name,
	Func<TMatchRuleParameter, string?> method) : PropertyDiffRule2<TMatchRuleParameter, string?>(loggerFactory, name, method)
{
	protected override bool IsEmptyValue(string? value) => string.IsNullOrEmpty(value);
}

internal class NeverEmptyRule<TMatchRuleParameter, TValue>(
	ILoggerFactory loggerFactory,
	string name,
	Func<TMatchRuleParameter, TValue> method) : PropertyDiffRule2<TMatchRuleParameter, TValue>(loggerFactory, name, method)
{
	/// <summary>
	/// No value counts as empty here, not even null or default.
	/// </summary>
	protected override bool IsEmptyValue(TValue value) => false;
}
