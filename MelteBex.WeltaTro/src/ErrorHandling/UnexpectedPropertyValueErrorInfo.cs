/*
 * Warns that a property held an unexpected value. The property's full name and the value are
 * formatted into the message and also kept for callers. The category is fixed at Warning, and the
 * code joins the unexpected-property-value, database and converter flags. Equality and hashing
 * include both stored strings as well as the message, code and category.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
    [ErrorInfo("Unexpected Property Value", "Encountered a unexpected value for a property.")]
    public sealed class UnexpectedPropertyValueErrorInfo : ErrorInfo
    {
        private readonly string _propertyFqName;
        private readonly string _unexpectedPropertyValue;


        /// <summary>
        /// The value goes to string.Format unchanged, so a null value appears as empty text in the
        /// message while UnexpectedPropertyValue still returns null.
        /// </summary>
        public UnexpectedPropertyValueErrorInfo(string propertyFullName, string unexpectedPropertyValue)
            : base(string.Format(Resources.UnexpectedPropertyValue, propertyFullName, unexpectedPropertyValue), Category.Warning, ErrorCode.UnexpectedPropertyValue|ErrorCode.EaDb|ErrorCode.Converter)
        {
            _propertyFqName = propertyFullName;
            _unexpectedPropertyValue = unexpectedPropertyValue;
        }

        public string PropertyFullName => _propertyFqName;

        public string UnexpectedPropertyValue => _unexpectedPropertyValue;

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            if (!(obj is UnexpectedPropertyValueErrorInfo item))
                return false;

            // String == compares content, and two null strings count as equal.
            return base.Equals(obj) &&
                   ErrorCode == item.ErrorCode &&
                   ErrorMessage == item.ErrorMessage &&
                   Category == item.Category &&
                   PropertyFullName == item.PropertyFullName &&
                   UnexpectedPropertyValue == item.UnexpectedPropertyValue;
        }

        /// <see cref="object.GetHashCode()"/>
        public override int GetHashCode()
        {
            var hashCode = 715068237;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            // String members are hashed through the default comparer, which returns zero for null
            // instead of throwing.
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(PropertyFullName);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(UnexpectedPropertyValue);
            return hashCode;
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator ==(UnexpectedPropertyValueErrorInfo left, UnexpectedPropertyValueErrorInfo right)
        {
            // Both null is equal and one null is unequal; otherwise the call reaches the Equals
            // override.
            return EqualityComparer<UnexpectedPropertyValueErrorInfo>.Default.Equals(left, right);
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator !=(UnexpectedPropertyValueErrorInfo left, UnexpectedPropertyValueErrorInfo right)
        {
            return !(left == right);
        }
    }
}
