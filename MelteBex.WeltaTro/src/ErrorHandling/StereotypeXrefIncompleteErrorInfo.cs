using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Error that states an error in ea xref table
    /// </summary>
    [ErrorInfo("Incomplete Stereotype", "Stereotype with incomplete xref entry found.")]
    public sealed class StereotypeXrefIncompleteErrorInfo : ErrorInfo
    {
        private readonly string _stereotypeName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stereotypeName">the incomplete stereotype name</param>
        public StereotypeXrefIncompleteErrorInfo(string stereotypeName) :
            base(
                string.Format(
                    Properties.Resources.StereotypeXrefIncomplete, stereotypeName),
                Contracts.ErrorHandling.Category.Model,
                ErrorCode.StereotypeXrefIncomplete | ErrorCode.Reader | ErrorCode.EaDb)
        {
            // The name is kept separately so it can be read without parsing the formatted message.
            this._stereotypeName = stereotypeName;
        }

        /// <summary>
        /// The affected stereotype.
        /// </summary>
        public string StereotypeName
        { 
            get { return _stereotypeName; } 
        }

        /// <summary>
        /// Compare with another StereotypeXrefIncompleteErrorInfo
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Only the same type can be equal; base.Equals runs first, then code, message,
            // category and name. Null names on both sides compare equal.
            if (obj is StereotypeXrefIncompleteErrorInfo e &&
                base.Equals(obj) &&
                ErrorCode == e.ErrorCode &&
                ErrorMessage == e.ErrorMessage &&
                Category == e.Category &&
                StereotypeName == e.StereotypeName)
                return true;

            return false;
        }

        /// <summary>
        /// Compute hash code for usage in dictionaries and collections
        /// </summary>
        /// <returns>Hash code of the object</returns>
        public override int GetHashCode()
        {
            // Any field added to Equals must be added here too, or equal instances may hash
            // differently. Overflow wraps rather than throwing.
            var hashCode = 1639595781;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            return hashCode;
        }

        /// <summary>
        /// Compare with another StereotypeXrefIncompleteErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public static bool operator ==(StereotypeXrefIncompleteErrorInfo left, StereotypeXrefIncompleteErrorInfo right)
        {
            // Null operands are handled by the default comparer before Equals(object) runs.
            return EqualityComparer<StereotypeXrefIncompleteErrorInfo>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compare with another StereotypeXrefIncompleteErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>False if the objects are equal</returns>
        public static bool operator !=(StereotypeXrefIncompleteErrorInfo left, StereotypeXrefIncompleteErrorInfo right)
        {
            // Defined through == so both operators agree.
            return !(left == right);
        }
    }
}
