/*
 * Builds a grouping label for an error from its runtime type and the first ErrorInfoAttribute
 * found on that type, which supplies the header and description. Equality and hashing both cover
 * the type, header and description, so two errors of the same type give equal labels and fall into
 * one group when used as a GroupBy key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Contracts.ErrorHandling
{
	public class ModelErrorGroupDescription
	{
		private readonly Type _errorInfoType;

		public ModelErrorGroupDescription(IErrorInfo errorInfo)
		{
			_errorInfoType = errorInfo.GetType();

			// GetCustomAttributes(true) also returns inherited attributes; only the first
			// ErrorInfoAttribute is used.
			var attribute = _errorInfoType.GetCustomAttributes(true).OfType<ErrorInfoAttribute>().FirstOrDefault();
			if (attribute == null)
			{
				// Without the attribute both texts are empty strings, so labels for one
				// attribute-less type still compare equal.
				this.Header = "";
				this.Description = "";
				return;
			}

			this.Header = attribute.Header;
			this.Description = attribute.Description;
		}

		public string Header { get; }
		public string Description { get; }
		
		public override bool Equals(object obj)
		{
			if (obj is ModelErrorGroupDescription description)
			{
				// Type equality is identity of the runtime type, so subclasses form separate
				// groups.
				return Equals(_errorInfoType, description._errorInfoType) &&
				       Header == description.Header &&
				       Description == description.Description;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int hashCode = 2067914054;
			hashCode = hashCode * -1521134295 + EqualityComparer<Type>.Default.GetHashCode(_errorInfoType);
			// The hash mixes the same three fields that Equals compares, so equal labels hash
			// alike.
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Header);
			hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
			return hashCode;
		}

		public static bool operator ==(ModelErrorGroupDescription left, ModelErrorGroupDescription right)
		{
			// The default comparer checks for null before calling Equals, so null == null is true
			// and comparing with null does not throw.
			return EqualityComparer<ModelErrorGroupDescription>.Default.Equals(left, right);
		}

		public static bool operator !=(ModelErrorGroupDescription left, ModelErrorGroupDescription right)
		{
			return !(left == right);
		}
	}
}
