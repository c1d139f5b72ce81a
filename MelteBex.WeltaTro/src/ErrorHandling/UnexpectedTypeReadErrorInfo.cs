/*
 * Reports a value, read at some location, whose raw text did not fit an expected .NET type. The
 * caller chooses the category, and the code joins the unexpected-type, reader and database flags.
 * Only the simple name of the expected type is kept, both in the message and in ExpectedType.
 * Equality and hashing add the raw data, the expected type name and the location to the message,
 * code and category.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
    [ErrorInfo("Unexpected Type", "Encountered a value of a unexpected type.")]
    public sealed class UnexpectedTypeReadErrorInfo : ErrorInfo
    {
        private readonly string _rawData;
        private readonly string _expectedType;
        private readonly string _location;


        /// <summary>
        /// The placeholders receive location, raw data and type name in that order. expectedType is
        /// read for its Name while the base arguments are built, so a null type throws before any
        /// field is set.
        /// </summary>
        public UnexpectedTypeReadErrorInfo(string location, string rawData, Type expectedType, Category category)
            : base(string.Format(Resources.UnexpectedType, location, rawData, expectedType.Name), category, ErrorCode.UnexpectedType|ErrorCode.Reader|ErrorCode.EaDb)
        {
            _rawData = rawData;
            // Keeping only Name drops the namespace, so System.Int32 and another type called Int32
            // give the same ExpectedType and compare equal here.
            _expectedType = expectedType.Name;
            _location = location;
        }

        public string RawData => _rawData;


        public string ExpectedType => _expectedType;


        public string Location => _location;

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            if (!(obj is UnexpectedTypeReadErrorInfo item))
                return false;

            return base.Equals(obj) &&
                   ErrorCode == item.ErrorCode &&
                   ErrorMessage == item.ErrorMessage &&
                   Category == item.Category &&
                   RawData == item.RawData &&
                   ExpectedType == item.ExpectedType &&
                   Location == item.Location;
        }

        /// <see cref="object.GetHashCode()"/>
        public override int GetHashCode()
        {
            // The three stored strings are hashed in the same order as Equals compares them; a
            // null among them adds zero through the default comparer.
            var hashCode = 1763057951;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(RawData);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ExpectedType);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Location);
            return hashCode;
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator ==(UnexpectedTypeReadErrorInfo left, UnexpectedTypeReadErrorInfo right)
        {
            return EqualityComparer<UnexpectedTypeReadErrorInfo>.Default.Equals(left, right);
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator !=(UnexpectedTypeReadErrorInfo left, UnexpectedTypeReadErrorInfo right)
        {
            return !(left == right);
        }
    }
}
