using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace MelteBex.WeltaTro.ErrorHandling
{
    /// <summary>
    /// Error that states an error in ea xref table
    /// </summary>
    [ErrorInfo("Stereotype Not Applicable", "Stereotype could no be applied.")]
    public sealed class StereotypeXrefNotApplicableErrorInfo : ErrorInfo
    {
        /// <summary>
        /// These six values are all part of equality and hashing, so they must not change while an
        /// instance is stored in a hashed collection.
        /// </summary>
        private readonly string _stereotypeName;
        private readonly string _stereotypeGuid;
        private readonly string _stereotypeAppliesTo;
        private readonly string _assigneeEaTable;
        private readonly string _assigneeEaType;
        private readonly string _assigneeUmlType;

        /// <summary>
        /// The stereotype name of the stereotype which could not be applied
        /// </summary>
        public string StereotypeName
        { get { return _stereotypeName; } }

        /// <summary>
        /// The stereotype guid of the stereotype which could not be applied
        /// </summary>
        public string StereotypeGuid
        { get { return _stereotypeGuid; } }

        /// <summary>
        /// The list of applicable uml elements GetAppliesTo() of the stereotype
        /// </summary>
        public string StereotypeAppliesTo
        { get { return _stereotypeAppliesTo; } }

        /// <summary>
        /// The ea table, the stereotype should be applied to (may be anything)
        /// </summary>
        public string AssigneeEaTable
        { get { return _assigneeEaTable; } }

        /// <summary>
        /// The ea type, the stereotype should be applied to (may be anything)
        /// </summary>
        public string AssigneeEaType
        { get { return _assigneeEaType; } }

        /// <summary>
        /// The uml type, the stereotype should be applied to (may be anything)
        /// </summary>
        public string AssigneeUmlType
        { get { return _assigneeUmlType; } }

        /// <summary>
        /// Compare with another StereotypeXrefNotApplicableErrorInfo
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Every one of the six stereotype and assignee values must match, besides the type,
            // the base check, code, message and category. Two nulls in the same field count as
            // equal.
            if (obj is StereotypeXrefNotApplicableErrorInfo e &&
                base.Equals(obj) &&
                ErrorCode == e.ErrorCode &&
                ErrorMessage == e.ErrorMessage &&
                Category == e.Category &&
                StereotypeName == e.StereotypeName &&
                StereotypeGuid == e.StereotypeGuid &&
                StereotypeAppliesTo == e.StereotypeAppliesTo &&
                AssigneeEaTable == e.AssigneeEaTable &&
                AssigneeEaType == e.AssigneeEaType &&
                AssigneeUmlType == e.AssigneeUmlType)
                return true;

            return false;
        }

        /// <summary>
        /// Compute hash code for usage in dictionaries and collections
        /// </summary>
        /// <returns>Hash code of the object</returns>
        public override int GetHashCode()
        {
            // Mixes in the same ten values that Equals compares; keep both lists identical when
            // adding a field. Overflow wraps rather than throwing.
            var hashCode = 1132173903;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeGuid);
            // Null values contribute 0 through the default comparer, so unset fields do not throw.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StereotypeAppliesTo);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssigneeEaTable);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssigneeEaType);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssigneeUmlType);
            return hashCode;
        }

        /// <summary>
        /// Compare with another StereotypeXrefNotApplicableErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>True if the objects are equal</returns>
        public static bool operator ==(StereotypeXrefNotApplicableErrorInfo left, StereotypeXrefNotApplicableErrorInfo right)
        {
            // Both null gives true, one null gives false; otherwise Equals(object) decides.
            return EqualityComparer<StereotypeXrefNotApplicableErrorInfo>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compare with another StereotypeXrefNotApplicableErrorInfo
        /// </summary>
        /// <param name="left">The left hand side object to compare with</param>
        /// <param name="right">The right hand side object to compare with</param>
        /// <returns>False if the objects are equal</returns>
        public static bool operator !=(StereotypeXrefNotApplicableErrorInfo left, StereotypeXrefNotApplicableErrorInfo right)
        {
            // Negates == so the operators stay consistent.
            return !(left == right);
        }
    }
}
