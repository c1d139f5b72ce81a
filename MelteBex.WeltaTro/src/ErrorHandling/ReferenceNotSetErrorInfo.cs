using MelteBex.WeltaTro.Contracts.ErrorHandling;
using System;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Error that states that a reference is empty.
    /// This is useful e.g. for a missing packageclassqueue header field
    /// </summary>
    [ErrorInfo("Reference Not Set", "A reference which should be set was encountered empty.")]
    public sealed class ReferenceNotSetErrorInfo : ErrorInfo
    {
        private readonly string _referenceGroupName;
        private readonly string _referenceMemberName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="referenceGroupName">typically found at the ObjRef of the containing class in the XmiSchema</param>
        /// <param name="referenceMemberName">the name of the reference which is empty</param>
        /// <param name="code">an errorcode specifying the source of that error</param>
        public ReferenceNotSetErrorInfo(string referenceGroupName, string referenceMemberName, ErrorCode code) :
            base(
                string.Format(
                    Properties.Resources.ReferenceNotSet,
                    referenceGroupName,
                    referenceMemberName),
                Contracts.ErrorHandling.Category.Semantic,
                ErrorCode.ReferenceNotSet | code)
        {
            // The caller's code is OR-ed with ReferenceNotSet, so ErrorCode always carries the
            // ReferenceNotSet flag plus whatever source flags the caller passed; passing
            // ReferenceNotSet again changes nothing.
            this._referenceGroupName = referenceGroupName;
            this._referenceMemberName = referenceMemberName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="category">a custom category. The default is Semantic</param>
        /// <param name="referenceGroupName">typically found at the ObjRef of the containing class in the XmiSchema</param>
        /// <param name="referenceMemberName">the name of the reference which is empty</param>
        /// <param name="code">an errorcode specifying the source of that error</param>
        public ReferenceNotSetErrorInfo(Contracts.ErrorHandling.Category category, string referenceGroupName, string referenceMemberName, ErrorCode code) :
            base(
                string.Format(
                    Properties.Resources.ReferenceNotSet,
                    referenceGroupName,
                    referenceMemberName),
                category,
                ErrorCode.ReferenceNotSet | code)
        {
            // Stored exactly as in the first constructor; the category is the only difference.
            this._referenceGroupName = referenceGroupName;
            this._referenceMemberName = referenceMemberName;
        }

        /// <summary>
        /// The name of the reference group. Typically found at the ObjRef of the containing class in the XmiSchema
        /// </summary>
        public string ReferenceGroupName 
        { get { return _referenceGroupName; } }

        /// <summary>
        /// The name of the unset reference
        /// </summary>
        public string ReferenceMemberName 
        { get { return _referenceMemberName; } }

        /// <summary>
        /// Compare with another ReferenceNotSetErrorInfo
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // The type pattern rules out any other ErrorInfo subtype, even one with the same
            // message and code. Group and member names are compared as well, since different pairs
            // can still produce matching messages only if the resource text ignores them.
            if (obj is ReferenceNotSetErrorInfo e &&
                base.Equals(obj) &&
                ErrorCode == e.ErrorCode &&
                ErrorMessage == e.ErrorMessage &&
                Category == e.Category &&
                ReferenceGroupName == e.ReferenceGroupName &&
                ReferenceMemberName == e.ReferenceMemberName)
                return true;

            return false;
        }

        /// <summary>
        /// Compute hash code for usage in dictionaries and collections
        /// </summary>
        /// <returns>Hash code of the object</returns>
        public override int GetHashCode()
        {
            // Must mix in every field that Equals compares, otherwise equal reports could land in
            // different hash buckets. Arithmetic wraps on overflow.
            var hashCode = -615088572;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            // Null names hash to 0 through the default comparer instead of throwing.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceGroupName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceMemberName);
            return hashCode;
        }

        /// <summary>
        /// Compare with another ReferenceNotSetErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public static bool operator ==(ReferenceNotSetErrorInfo left, ReferenceNotSetErrorInfo right)
        {
            // Handles null operands: both null gives true, one null gives false.
            return EqualityComparer<ReferenceNotSetErrorInfo>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compare with another ReferenceNotSetErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>False if the objects are equal</returns>
        public static bool operator !=(ReferenceNotSetErrorInfo left, ReferenceNotSetErrorInfo right)
        {
            // Negates == so the two operators never disagree.
            return !(left == right);
        }
    }
}
