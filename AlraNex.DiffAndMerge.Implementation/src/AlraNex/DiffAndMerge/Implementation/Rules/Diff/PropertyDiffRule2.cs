/*
 * Compares one named property of an old and a new T0 and records the result on a DiffEntryItem.
 * ResolveDiffEntry handles a missing side, reads T1 values through the selector given at
 * construction, and passes them to ComparePropertyValues. That method picks Removed, New, Modified
 * or Unmodified using AreValuesEqual and the subclass's IsEmptyValue. Errors are logged and added
 * to the caller's information collection instead of being thrown.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;

using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal abstract class PropertyDiffRule2<T0, T1> : ServiceProperty,
	IDiffEntryResolver<T0>,
	IProperty {
	private readonly string description;
	protected ILogger logger;
	protected Func<T0, T1> valueSelector;

	public string Description => description;

	public PropertyDiffRule2(ILoggerFactory loggerFactory, string name, Func<T0, T1> valueSelector) : base(name, "") {
		this.logger = LoggerFactoryExtensions.CreateLogger<PropertyDiffRule2<T0, T1>>(loggerFactory);
		this.valueSelector = valueSelector;
	}

	protected void ReportError(DiffEntryItem entry, ICollection<InformationEntry> information, Exception exception) {
		string message = $"Error with property '{this.Name}' ({typeof(T1)}) in rule '{typeof(T0).FullName}'.";
		LoggerExtensions.LogError(this.logger, exception, message, Array.Empty<object>());
		information.Add(new InformationEntry(InformationState.Error, message, entry, exception));
	}

	public virtual DiffEntryItem ResolveDiffEntry(DiffEntryItem entry, T0 oldElement, T0 newElement, ICollection<InformationEntry> information) {
		// When both sides are null, this is reported as an error and the entry comes back with no
		// property added.
		if (oldElement == null && newElement == null) {
			this.ReportError(entry, information, new System.ArgumentException("Error both arguments are null."));
			return entry;
		}

		try {
			if (oldElement != null && newElement != null) {
				PropertyIdentifier propertyId = AlraNex.DiffAndMerge.DataContracts.Utils.GetPropertyId<T0>(this.Name);
				return this.ComparePropertyValues(entry, propertyId, this.valueSelector.Invoke(oldElement), this.valueSelector.Invoke(newElement), information);
			} else if (oldElement != null) {
				return entry.AddProperty(AlraNex.DiffAndMerge.DataContracts.Utils.GetPropertyId<T0>(this.Name), DiffState.Removed);
			} else {
				return entry.AddProperty(AlraNex.DiffAndMerge.DataContracts.Utils.GetPropertyId<T0>(this.Name), DiffState.New);
			}
		} catch (Exception ex) {
			this.ReportError(entry, information, ex);
		}

		return entry;
	}

	internal virtual DiffEntryItem ComparePropertyValues(DiffEntryItem entry, PropertyIdentifier propertyId, T1 oldValue, T1 newValue, ICollection<InformationEntry> information) {
		if (!this.AreValuesEqual(oldValue, newValue)) {
			// New emptiness is checked first. So two unequal values that both count as empty, such
			// as null and an empty list in a subclass that treats both as empty, end up Removed.
			if (this.IsEmptyValue(newValue)) {
				return entry.AddProperty(propertyId, DiffState.Removed);
			} else if (this.IsEmptyValue(oldValue)) {
				return entry.AddProperty(propertyId, DiffState.New);
			} else {
				return entry.AddProperty(propertyId, DiffState.Modified);
			}
		} else {
			return entry.AddProperty(propertyId, DiffState.Unmodified);
		}
	}

	protected abstract bool IsEmptyValue(T1 value);

	/// <summary>
	/// Static object.Equals treats two nulls as equal; otherwise oldValue.Equals decides, which is
	/// reference equality for types without an override.
	/// </summary>
	protected virtual bool AreValuesEqual(T1 oldValue, T1 newValue) => object.Equals(oldValue, newValue);
}
