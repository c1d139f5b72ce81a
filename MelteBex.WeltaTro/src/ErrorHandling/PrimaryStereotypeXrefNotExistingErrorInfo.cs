using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Error that states an error in ea xref table
    /// </summary>
    [ErrorInfo("Incomplete Stereotype", "Stereotype without xref entry found.")]
    public sealed class PrimaryStereotypeXrefNotExistingErrorInfo : ErrorInfo
    {
        private readonly string _stereotypeName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stereotypeName">the stereotype name not found</param>
        public PrimaryStereotypeXrefNotExistingErrorInfo(string stereotypeName)
            : base(
                string.Format(
                    Properties.Resources.PrimaryStereotypeXrefNotExisting, stereotypeName),
                Contracts.ErrorHandling.Category.Repository,
                ErrorCode.PrimaryStereotypeXrefNotExisting | ErrorCode.Reader | ErrorCode.EaDb)
        {
            // The raw name is kept beside the formatted message so callers need not parse the text
            // to find the stereotype.
            this._stereotypeName = stereotypeName;
        }

        /// <summary>
        /// The affected stereotype.
        /// </summary>
        public string StereotypeName
        { get { return _stereotypeName; } }

        /// <summary>
        /// Compare with another PrimaryStereotypeXrefNotExistingErrorInfo
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Only another PrimaryStereotypeXrefNotExistingErrorInfo can be equal; base.Equals is
            // checked first, then the stored values. Two null stereotype names count as equal.
            if (obj is PrimaryStereotypeXrefNotExistingErrorInfo e &&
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
            // Keep this in step with Equals: a field compared there but left out here breaks
            // lookups in hashed collections. Overflow wraps instead of throwing.
            var hashCode = 1639595781;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            // A null name contributes 0 rather than throwing.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            return hashCode;
        }

        /// <summary>
        /// Compare with another PrimaryStereotypeXrefNotExistingErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public static bool operator ==(PrimaryStereotypeXrefNotExistingErrorInfo left, PrimaryStereotypeXrefNotExistingErrorInfo right)
        {
            // Null on either side is handled by the default comparer before Equals(object) is
            // reached.
            return EqualityComparer<PrimaryStereotypeXrefNotExistingErrorInfo>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compare with another PrimaryStereotypeXrefNotExistingErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>False if the objects are equal</returns>
        public static bool operator !=(PrimaryStereotypeXrefNotExistingErrorInfo left, PrimaryStereotypeXrefNotExistingErrorInfo right)
        {
            // Defined as the negation of == so both stay consistent.
            return !(left == right);
        }
    }
}
