/*
 * Represents an error raised when one clause is referenced by more than one element, and keeps the
 * clause GUID beside the formatted message. The constructor fixes the category to Error and builds
 * the code from the clause flag plus the caller's code. Equals, GetHashCode and the two operators
 * give value equality over code, message, category and GUID.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
	/// <summary>
	/// Report an error that a clause was referenced by more than one element.
	/// </summary>
	[ErrorInfo("Clause Referenced Multiple Times", "A clause was referenced by more than one element.")]
	public sealed class ClauseReferencedMultipleTimesErrorInfo : ErrorInfo
	{
		private readonly string _clauseGuid;

		/// <summary>
		/// The caller's code is ORed onto the ClauseReferencedMultipleTimes flag, so it can add
		/// further flags but can never drop that one.
		/// </summary>
		public ClauseReferencedMultipleTimesErrorInfo(string clauseGuid, ErrorCode code)
			: base(string.Format(Resources.ClauseReferencedMultipleTimes, clauseGuid), Category.Error, Contracts.ErrorHandling.ErrorCode.ClauseReferencedMultipleTimes | code)
		{
			_clauseGuid = clauseGuid;
		}

		public string ClauseGuid => _clauseGuid;

		public override bool Equals(object obj)
		{
			return obj is ClauseReferencedMultipleTimesErrorInfo info &&
				base.Equals(obj) &&
				EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, info.ErrorCode) &&
				ErrorMessage == info.ErrorMessage &&
				Category == info.Category &&
				_clauseGuid == info.ClauseGuid &&
			      true;
		}

		public override int GetHashCode()
		{
			// Folds in the same fields that Equals checks, in the same order.
			var hashCode = 179256132;
			hashCode = hashCode * -1521134295 + base.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<ErrorCode>.Default.GetHashCode(ErrorCode);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
			hashCode = hashCode * -1521134295 + Category.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_clauseGuid);
			return hashCode;
		}

		public static bool operator ==(ClauseReferencedMultipleTimesErrorInfo left, ClauseReferencedMultipleTimesErrorInfo right)
		{
			// The default comparer treats two nulls as equal and a single null as unequal before
			// calling Equals.
			return EqualityComparer<ClauseReferencedMultipleTimesErrorInfo>.Default.Equals(left, right);
		}

		public static bool operator !=(ClauseReferencedMultipleTimesErrorInfo left, ClauseReferencedMultipleTimesErrorInfo right)
		{
			return !(left == right);
		}
	}
}
