/*
 * Warns, with the wrong-pin-direction and converter flags, that a pin's direction differs from the
 * one expected for a parameter. Parameter name, expected direction, actual direction and pin name
 * fill four message placeholders in that order. The arguments exist only in the message, so
 * equality and hashing compare the message, code and category along with the base class.
 */
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using System;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
    [ErrorInfo("Wrong pin direction", "Encountered direction of pin is incorrect.")]
    public sealed class WrongPinDirectionErrorInfo : ErrorInfo
    {
        /// <summary>
        /// The category is always Warning here, while the stereotype-image and tagged-value errors
        /// use Error.
        /// </summary>
        public WrongPinDirectionErrorInfo(string parameterName, string expectedDirection, string pinDirection, string pinName)
            : base(string.Format(Resources.WrongPinDirection, parameterName, expectedDirection, pinDirection, pinName), Category.Warning, ErrorCode.WrongPinDirection | ErrorCode.Converter)
        {
        }

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            if (!(obj is WrongPinDirectionErrorInfo item))
                return false;

            return base.Equals(obj) &&
                   ErrorCode == item.ErrorCode &&
                   ErrorMessage == item.ErrorMessage &&
                   Category == item.Category;
        }

        /// <see cref="object.GetHashCode()"/>
        public override int GetHashCode()
        {
            // Each step multiplies the running value by the same constant before adding the next
            // member's hash, so the order of members changes the result.
            var hashCode = 566800519;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            return hashCode;
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator ==(WrongPinDirectionErrorInfo left, WrongPinDirectionErrorInfo right)
        {
            return System.Collections.Generic.EqualityComparer<WrongPinDirectionErrorInfo>.Default.Equals(left, right);
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator !=(WrongPinDirectionErrorInfo left, WrongPinDirectionErrorInfo right)
        {
            return !(left == right);
        }
    }
}
