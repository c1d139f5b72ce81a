using MelteBex.WeltaTro.Contracts.ErrorHandling;
using System;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Error that states that a referenced element was not found
    /// </summary>
    [ErrorInfo("Missing Element", "Referenced element not found.")]
    public sealed class MissingReferenceErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Both fields are set only in the constructors and never change afterwards, which keeps
        /// the hash code stable while an instance sits in a set or dictionary.
        /// </summary>
        private readonly string _referenceGroupName;
        private readonly string _reference;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="referenceGroupName">typically found at the ObjRef of the containing class in the XmiSchema</param>
        /// <param name="reference">the referenced object guid</param>
        public MissingReferenceErrorInfo(string referenceGroupName, string reference) :
            base(
                string.Format(
                    Properties.Resources.MissingReference,
                    referenceGroupName,
                    reference),
                Contracts.ErrorHandling.Category.Model,
                ErrorCode.MissingReference | ErrorCode.Reader | ErrorCode.EaDb)
        {
            // Kept apart from the formatted message so callers can read the group and the
            // reference without parsing text.
            this._referenceGroupName = referenceGroupName;
            this._reference = reference;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="category">a custom category. The default is Contracts.ErrorHandling.Category.Model</param>
        /// <param name="referenceGroupName">typically found at the ObjRef of the containing class in the XmiSchema</param>
        /// <param name="reference">the referenced object guid</param>
        public MissingReferenceErrorInfo(Contracts.ErrorHandling.Category category, string referenceGroupName, string reference) :
            base(
                string.Format(
                    Properties.Resources.MissingReference,
                    referenceGroupName,
                    reference),
                category,
                ErrorCode.MissingReference | ErrorCode.Reader | ErrorCode.EaDb)
        {
            // Stored the same way as in the first constructor; only the category handed to the
            // base differs.
            this._referenceGroupName = referenceGroupName;
            this._reference = reference;
        }

        /// <summary>
        /// The name of the reference group. Typically found at the ObjRef of the containing class in the XmiSchema
        /// </summary>
        public string ReferenceGroupName 
        { 
            get { return _referenceGroupName; } 
        }

        /// <summary>
        /// The original reference guid
        /// </summary>
        public string Reference 
        { 
            get { return _reference; } 
        }

        /// <summary>
        /// Compare with another MissingReferenceErrorInfo
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Equality needs the exact same type, because obj is checked with a type pattern;
            // another ErrorInfo with an identical message is never equal. base.Equals runs first,
            // so the base rules also apply. Strings compare by ordinal value, and two null strings
            // count as equal.
            if (obj is MissingReferenceErrorInfo e &&
                base.Equals(obj) &&
                ErrorCode == e.ErrorCode &&
                ErrorMessage == e.ErrorMessage &&
                Category == e.Category &&
                ReferenceGroupName == e.ReferenceGroupName &&
                Reference == e.Reference)
                return true;

            return false;
        }

        /// <summary>
        /// Compute hash code for usage in dictionaries and collections
        /// </summary>
        /// <returns>Hash code of the object</returns>
        public override int GetHashCode()
        {
            // Every field compared in Equals must also be mixed in here, or equal objects could
            // hash differently. The multiplications wrap silently in the default unchecked context
            // instead of throwing.
            var hashCode = -2030743281;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            // The default string comparer yields 0 for null, so a null message or name does not
            // throw.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceGroupName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Reference);
            return hashCode;
        }

        /// <summary>
        /// Compare with another MissingReferenceErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public static bool operator ==(MissingReferenceErrorInfo left, MissingReferenceErrorInfo right)
        {
            // The default comparer handles null: two nulls are equal, a single null is not, and
            // otherwise Equals(object) decides.
            return EqualityComparer<MissingReferenceErrorInfo>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compare with another MissingReferenceErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>False if the objects are equal</returns>
        public static bool operator !=(MissingReferenceErrorInfo left, MissingReferenceErrorInfo right)
        {
            // Built on == so the two operators can never disagree.
            return !(left == right);
        }
    }
}
