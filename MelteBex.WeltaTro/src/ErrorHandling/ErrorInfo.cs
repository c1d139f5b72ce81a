/*
 * Holds an error's message, category and code, set once through the public constructor, and gives
 * errors value equality: two are equal only when they have the same runtime type, message,
 * category and numeric code, and the hash mixes those same three values so equal errors hash
 * alike.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Base of the reported model errors: message, category and code, compared by value.
    /// </summary>
    public class ErrorInfo : IErrorInfo
    {
        public ErrorInfo(string message, Category category, ErrorCode errorCode)
        {
            ErrorMessage = message;
            Category = category;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Leaves the message null and the category and code at their defaults; the get-only
        /// properties can be assigned only in this class's constructors, so a subclass cannot set
        /// them later.
        /// </summary>
        protected ErrorInfo()
        {
        }

        public string ErrorMessage { get; }

        public Category Category { get; }

        public ErrorCode ErrorCode { get; }

        public virtual string AdditionalData => null;

        public override bool Equals(object obj)
        {
            return obj is ErrorInfo other && other.GetType() == GetType() && ErrorMessage == other.ErrorMessage
                   && Category == other.Category && (ulong)ErrorCode == (ulong)other.ErrorCode;
        }

        public override int GetHashCode()
        {
            var hashCode = 1291433875;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + ((ulong)ErrorCode).GetHashCode();
            return hashCode;
        }

        public override string ToString() => ErrorMessage;
    }
}
