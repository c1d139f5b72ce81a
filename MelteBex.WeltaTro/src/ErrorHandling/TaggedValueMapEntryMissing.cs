/*
 * Reports an error, with the tagged-value-map-entry-missing, reader and profile flags combined,
 * when a tagged value name has no map entry. The name is formatted into the resource message and
 * is not kept as a field. Equality and hashing therefore rest on the base class, the error code,
 * the message text and the category.
 */
using System;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Properties;

namespace MelteBex.WeltaTro.ErrorHandling
{
    [ErrorInfo("TaggedValueMap Entry missing", "TaggedValueMap doesn't contain entry for taggad value read from profile.")]
    public sealed class TaggedValueMapEntryMissing : ErrorInfo
    {
        public TaggedValueMapEntryMissing(string taggedValueFqName)
            : base(string.Format(Resources.TaggedValueMapEntryMissing, taggedValueFqName), Category.Error, ErrorCode.TaggedValueMapEntryMissing|ErrorCode.Reader|ErrorCode.Profile)
        {}

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            // The class is sealed, so the pattern match succeeds only for another instance of
            // exactly this type; null fails it and yields false.
            if (!(obj is TaggedValueMapEntryMissing item))
                return false;

            return base.Equals(obj) &&
                   ErrorCode == item.ErrorCode &&
                   ErrorMessage == item.ErrorMessage &&
                   Category == item.Category;
        }

        /// <see cref="object.GetHashCode()"/>
        public override int GetHashCode()
        {
            // Folds in the same members that Equals compares, multiplying by a fixed constant at
            // each step; a member added to Equals needs a matching step here so that equal objects
            // keep equal hashes.
            var hashCode = 556211883;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + ErrorCode.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ErrorMessage);
            hashCode = hashCode * -1521134295 + Category.GetHashCode();
            return hashCode;
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator ==(TaggedValueMapEntryMissing left, TaggedValueMapEntryMissing right)
        {
            // EqualityComparer treats two nulls as equal and a single null as unequal, and
            // otherwise calls the Equals override above.
            return System.Collections.Generic.EqualityComparer<TaggedValueMapEntryMissing>.Default.Equals(left, right);
        }

        /// <see cref="System.IComparable.Equals(object)"/>
        public static bool operator !=(TaggedValueMapEntryMissing left, TaggedValueMapEntryMissing right)
        {
            return !(left == right);
        }
    }
}
