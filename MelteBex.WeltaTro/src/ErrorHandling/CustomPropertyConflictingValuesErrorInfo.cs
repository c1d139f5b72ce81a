/*
 * Represents a warning that an element carries several entries of one custom property with
 * conflicting values, and keeps the property name for callers. The constructor formats the
 * resource message with that name and sets a fixed code made of the conflicting-values, Reader and
 * EaDb flags. Equals, GetHashCode and the operators give value equality over code, message,
 * category and name.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
	/// <summary>
	/// When a EA custom property of an element is not exported. - If more than one of those entries exists with a conflicting value then this error is reported.
	/// </summary>
	[ErrorInfo("Custom Property Conflicting Values", "Multiple custom property entries for one element with conflicting values were found.")]
	public sealed class CustomPropertyConflictingValuesErrorInfo : ErrorInfo
	{
		private readonly string _customPropertyName;

		/// <summary>
		/// Only the name varies between instances: category and code are the same for every one
		/// built here, so two warnings can differ only through the name and the base state.
		/// </summary>
		public CustomPropertyConflictingValuesErrorInfo(string customPropertyName)
			: base(string.Format(Resources.CustomPropertyConflictingValues, customPropertyName), Category.Warning, Contracts.ErrorHandling.ErrorCode.CustomPropertyConflictingValues | Contracts.ErrorHandling.ErrorCode.Reader | Contracts.ErrorHandling.ErrorCode.EaDb)
		{
			_customPropertyName = customPropertyName;
		}

		public string CustomPropertyName => _customPropertyName;

		public override bool Equals(object obj)
		{
			return obj is CustomPropertyConflictingValuesErrorInfo info &&
				base.Equals(obj) &&
				EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, info.ErrorCode) &&
				ErrorMessage == info.ErrorMessage &&
				Category == info.Category &&
				_customPropertyName == info.CustomPropertyName &&
			      true;
		}

		/// <summary>
		/// Uses the same fields as Equals, starting from its own seed, so it stays in step with
		/// that comparison.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = 488683775;
			hashCode = hashCode * -1521134295 + base.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<ErrorCode>.Default.GetHashCode(ErrorCode);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
			hashCode = hashCode * -1521134295 + Category.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_customPropertyName);
			return hashCode;
		}

		public static bool operator ==(CustomPropertyConflictingValuesErrorInfo left, CustomPropertyConflictingValuesErrorInfo right)
		{
			// Null on both sides compares equal, and null on one side compares unequal.
			return EqualityComparer<CustomPropertyConflictingValuesErrorInfo>.Default.Equals(left, right);
		}

		public static bool operator !=(CustomPropertyConflictingValuesErrorInfo left, CustomPropertyConflictingValuesErrorInfo right)
		{
			return !(left == right);
		}
	}
}
