using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Error that states an error in ea xref table
    /// </summary>
    [ErrorInfo("Stereotype Not Found", "Stereotype xref entry could not be found.")]
    public sealed class StereotypeXrefNoTargetErrorInfo : ErrorInfo
    {
        private readonly string _stereotypeName;
        private readonly string _stereotypeGuid;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stereotypeName">the missing stereotype name</param>
        /// <param name="stereotypeGuid">the missing stereotype guid</param>
        public StereotypeXrefNoTargetErrorInfo(string stereotypeName, string stereotypeGuid) :
            base(
                string.Format(
                    Properties.Resources.StereotypeXrefNoTarget, stereotypeGuid, stereotypeName),
                Contracts.ErrorHandling.Category.Model,
                ErrorCode.StereotypeXrefTargetMissing | ErrorCode.Reader | ErrorCode.EaDb)
        {
            // The guid is passed to the message before the name, so the resource text's
            // placeholder order differs from the parameter order here; keep both in step when
            // editing either.
            this._stereotypeName = stereotypeName;
            this._stereotypeGuid = stereotypeGuid;
        }

        /// <summary>
        /// The affected stereotype
        /// </summary>
        public string StereotypeName
        { get { return _stereotypeName; } }

        /// <summary>
        /// The guid of the affected stereotype
        /// </summary>
        public string StereotypeGuid
        { get { return _stereotypeGuid; } }

        /// <summary>
        /// Compare with another StereotypeXrefNoTargetErrorInfo
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Only the same type can be equal, and both name and guid must match, so two reports
            // for one name with different guids stay distinct.
            if (obj is StereotypeXrefNoTargetErrorInfo e &&
                base.Equals(obj) &&
                ErrorCode == e.ErrorCode &&
                ErrorMessage == e.ErrorMessage &&
                Category == e.Category &&
                StereotypeName == e.StereotypeName &&
                StereotypeGuid == e.StereotypeGuid)
                return true;

            return false;
        }

        /// <summary>
        /// Compute hash code for usage in dictionaries and collections
        /// </summary>
        /// <returns>Hash code of the object</returns>
        public override int GetHashCode()
        {
            // Must cover every field Equals compares, or equal reports may hash apart. Overflow
            // wraps instead of throwing.
            var hashCode = -118380455;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            // A null guid hashes to 0 rather than throwing.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeGuid);
            return hashCode;
        }

        /// <summary>
        /// Compare with another StereotypeXrefNoTargetErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public static bool operator ==(StereotypeXrefNoTargetErrorInfo left, StereotypeXrefNoTargetErrorInfo right)
        {
            // Null operands are handled by the default comparer.
            return EqualityComparer<StereotypeXrefNoTargetErrorInfo>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compare with another StereotypeXrefNoTargetErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>False if the objects are equal</returns>
        public static bool operator !=(StereotypeXrefNoTargetErrorInfo left, StereotypeXrefNoTargetErrorInfo right)
        {
            // Built on == so both operators agree.
            return !(left == right);
        }
    }
}
