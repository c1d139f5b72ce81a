/*
 * Pairs an Identifier with an ObjectId as an immutable value that can serve as a set or dictionary
 * key and be sorted. Equality and hashing use both members, but ordering uses the Identifier
 * alone, so two pairs with the same Identifier and different ObjectIds sort as ties yet are not
 * equal.
 */
using System;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager
{
    public readonly struct IdentifierObjectIdPair:
        IComparable<IdentifierObjectIdPair>,
        IComparable,
        IEquatable<IdentifierObjectIdPair>
    {
        private readonly Identifier identifier;

        private readonly ObjectId objectId;

        public IdentifierObjectIdPair(Identifier identifier, ObjectId objectId)
        {
            this.identifier = identifier;
            this.objectId = objectId;
        }

        public Identifier Identifier => this.identifier;

        public ObjectId ObjectId => this.objectId;

        public bool Equals(IdentifierObjectIdPair other)
        {
            // The static object.Equals call lets a null Identifier on either side compare without
            // throwing, and two null Identifiers count as equal.
            return Equals(Identifier, other.Identifier) && this.ObjectId.Equals(other.ObjectId);
        }

        public override bool Equals(object? obj)
        {
            return obj is not null && obj is IdentifierObjectIdPair pair && this.Equals(pair);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                const int HashCodeSeed = 397;

                // A null identifier contributes 0, then multiplying by 397 and XOR-ing mixes in
                // the ObjectId, wrapping on overflow; for example hashes 1 and 5 give 397 ^ 5 =
                // 392.
                int hashCode = this.identifier != null ? this.identifier.GetHashCode() : 0;
                hashCode = (hashCode * HashCodeSeed) ^ this.objectId.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(IdentifierObjectIdPair left, IdentifierObjectIdPair right) => left.Equals(right);

        public static bool operator !=(IdentifierObjectIdPair left, IdentifierObjectIdPair right) => !left.Equals(right);

        public int CompareTo(IdentifierObjectIdPair other)
        {
            return Comparer<Identifier>.Default.Compare(this.Identifier, other.Identifier);
        }

        public int CompareTo(object obj)
        {
            // Any pair sorts after null, while an argument of another type throws.
            if (obj is null)
            {
                return 1;
            }

            return obj is not IdentifierObjectIdPair identifierObjectIdPair
                ? throw new ArgumentException("Object must be of type IdentifierObjectIdPair")
                : this.CompareTo(identifierObjectIdPair);
        }
    }
}
