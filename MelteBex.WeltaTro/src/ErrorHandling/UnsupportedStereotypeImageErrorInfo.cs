/*
 * Raises an error, with the unsupported-image, reader and profile flags, when a stereotype
 * declares an image type that is not supported. The stereotype's full name and the image type are
 * formatted into the message. Neither argument is stored, so callers can read them only from the
 * message text.
 */
using System;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
    [ErrorInfo("Unsupported Stereotype Image", "A unsupported stereotype image type was declared in an UML profile.")]
    public sealed class UnsupportedStereotypeImageErrorInfo : ErrorInfo
    {
        public UnsupportedStereotypeImageErrorInfo (string stereotypeFQName, string imageType)
            : base(string.Format(Resources.UnsupportedStereotypeImageType,stereotypeFQName, imageType), Category.Error, ErrorCode.UnsupportedStereotypeImageTyp|ErrorCode.Reader|ErrorCode.Profile)
        {}

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            if (!(obj is UnsupportedStereotypeImageErrorInfo item))
                return false;

            // There are no stored fields, so two instances match when the base check passes and
            // code, message and category agree. The message embeds both arguments, so instances
            // for different stereotypes or image types differ through it.
            return base.Equals(obj) &&
                   ErrorCode == item.ErrorCode &&
                   ErrorMessage == item.ErrorMessage &&
                   Category == item.Category;
        }

        /// <see cref="object.GetHashCode()"/>
        public override int GetHashCode()
        {
            var hashCode = 556211883;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            return hashCode;
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator ==(UnsupportedStereotypeImageErrorInfo left, UnsupportedStereotypeImageErrorInfo right)
        {
            return System.Collections.Generic.EqualityComparer<UnsupportedStereotypeImageErrorInfo>.Default.Equals(left, right);
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator !=(UnsupportedStereotypeImageErrorInfo left, UnsupportedStereotypeImageErrorInfo right)
        {
            // Defined in terms of ==, so it keeps the same null handling.
            return !(left == right);
        }
    }
}
