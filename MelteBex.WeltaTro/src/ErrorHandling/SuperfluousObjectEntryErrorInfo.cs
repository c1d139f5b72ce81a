using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Error that states that an object entry was found where it shouldn't be
    /// </summary>
    [ErrorInfo("Superfluous Object Entry", "Found a root element with an object entry.")]
    public sealed class SuperfluousObjectEntryErrorInfo : ErrorInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SuperfluousObjectEntryErrorInfo()
            : base(
                Properties.Resources.SuperfluousObjectEntry,
                Contracts.ErrorHandling.Category.Writer,
                ErrorCode.SuperfluousObjectEntry | ErrorCode.EaDb | ErrorCode.Reader)
        { }

        /// <summary>
        /// Compare with another SuperfluousObjectEntryErrorInfo
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // With no fields of its own, equality rests on type, the base check, code, message and
            // category; since the constructor fixes all of these, any two instances are equal
            // unless the base decides otherwise.
            if (obj is SuperfluousObjectEntryErrorInfo e &&
                base.Equals(obj) &&
                ErrorCode == e.ErrorCode &&
                ErrorMessage == e.ErrorMessage &&
                Category == e.Category)
                return true;

            return false;
        }

        /// <summary>
        /// Compute hash code for usage in dictionaries and collections
        /// </summary>
        /// <returns>Hash code of the object</returns>
        public override int GetHashCode()
        {
            // Covers the same values as Equals. Overflow wraps rather than throwing.
            var hashCode = 566800519;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Compare with another SuperfluousObjectEntryErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public static bool operator ==(SuperfluousObjectEntryErrorInfo left, SuperfluousObjectEntryErrorInfo right)
        {
            // Both null gives true, one null gives false; otherwise Equals(object) decides.
            return EqualityComparer<SuperfluousObjectEntryErrorInfo>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compare with another SuperfluousObjectEntryErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>False if the objects are equal</returns>
        public static bool operator !=(SuperfluousObjectEntryErrorInfo left, SuperfluousObjectEntryErrorInfo right)
        {
            // Negates == so the two operators never disagree.
            return !(left == right);
        }
    }
}
