using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
	/// <summary>
	/// When reading an element stereotype we check the stereotype declaration exposed by the model. If those declarations conflict for a model element stereotype then the value can not be determined deterministically thru iteration. - Therefore this error informs that a stereotype has conflicting declarations.
    /// When an error, send this error info to the error handling manager.
	/// </summary>
    [ErrorInfo("Conflicting Stereotype declarations", "Encountered a stereotype with two or more diverging declarations.")]
    public sealed class ConflictingStereotypeDeclarationErrorInfo : ErrorInfo
    {
		/// <summary>
		/// Category and codes are fixed, so two reports differ only by their formatted message,
		/// which is built from the stereotype name and property name.
		/// </summary>
		public ConflictingStereotypeDeclarationErrorInfo(string stereotypeFQNAme, string propertyName)
			: base(string.Format(Resources.ConflictingStereotypeDeclaration, stereotypeFQNAme, propertyName), Category.Conflict, Contracts.ErrorHandling.ErrorCode.ConflictingStereotypeDeclaration | Contracts.ErrorHandling.ErrorCode.Profile | Contracts.ErrorHandling.ErrorCode.Reader)
		{}

		/// <summary>
		/// There is no stored field for the stereotype or property, so equality depends on the
		/// message text built from them.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is ConflictingStereotypeDeclarationErrorInfo info &&
				base.Equals(obj) &&
				EqualityComparer<ErrorCode>.Default.Equals(ErrorCode, info.ErrorCode) &&
				ErrorMessage == info.ErrorMessage &&
				Category == info.Category;
		}

		/// <summary>
		/// Must hash the same fields that Equals compares, or equal reports would hash differently.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = -477218408;
			hashCode = hashCode * -1521134295 + base.GetHashCode();
			hashCode = hashCode * -1521134295 + EqualityComparer<ErrorCode>.Default.GetHashCode(ErrorCode);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
			hashCode = hashCode * -1521134295 + Category.GetHashCode();
			return hashCode;
		}

		/// <summary>
		/// Routes through EqualityComparer so comparing with null does not throw.
		/// </summary>
		public static bool operator ==(ConflictingStereotypeDeclarationErrorInfo left, ConflictingStereotypeDeclarationErrorInfo right)
		{
			return EqualityComparer<ConflictingStereotypeDeclarationErrorInfo>.Default.Equals(left, right);
		}

		public static bool operator !=(ConflictingStereotypeDeclarationErrorInfo left, ConflictingStereotypeDeclarationErrorInfo right)
		{
			return !(left == right);
		}
    }
}
