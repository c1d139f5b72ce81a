/*
 * Holds a four-part version whose parts may each be missing, parses it from dotted text and orders
 * versions part by part. Equality and hashing compare the raw nullable parts. Ordering treats a
 * missing part as larger than any present one. The relational operators go through
 * Comparer<RawVersion>.Default, so they accept null operands.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MelteBex.WeltaTro.Contracts;

public class RawVersion : IComparable<RawVersion>, IComparable, IEquatable<RawVersion>
{
    public bool Equals(RawVersion other)
    {
        if (ReferenceEquals(null, other)) return false;
        if (ReferenceEquals(this, other)) return true;
        return Major == other.Major && Minor == other.Minor && Patch == other.Patch && Revision == other.Revision;
    }

    #region Overrides

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != this.GetType()) return false;
        return Equals((RawVersion)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Missing parts hash as zero; equal versions have identical parts, so they still hash
            // alike.
            int hashCode = Major.GetValueOrDefault(0);
            hashCode = hashCode * 397 ^ Minor.GetValueOrDefault(0);
            hashCode = hashCode * 397 ^ Patch.GetValueOrDefault(0);
            hashCode = hashCode * 397 ^ Revision.GetValueOrDefault(0);
            return hashCode;
        }
    }

    public static bool operator ==(RawVersion left, RawVersion right)
    {
        return Equals(left, right);
    }

    public static bool operator !=(RawVersion left, RawVersion right)
    {
        return !Equals(left, right);
    }
    #endregion
    public int CompareTo(RawVersion other)
    {
        if (ReferenceEquals(this, other)) return 0;
        if (ReferenceEquals(null, other)) return 1;
        // A missing part counts as int.MaxValue, so 1.2 with no patch sorts after 1.2.5: patch
        // MaxValue against 5 is positive.
        int majorComparison = Major.GetValueOrDefault(int.MaxValue).CompareTo(other.Major.GetValueOrDefault(int.MaxValue));
        if (majorComparison != 0) return majorComparison;
        int minorComparison = Minor.GetValueOrDefault(int.MaxValue).CompareTo(other.Minor.GetValueOrDefault(int.MaxValue));
        if (minorComparison != 0) return minorComparison;
        int patchComparison = Patch.GetValueOrDefault(int.MaxValue).CompareTo(other.Patch.GetValueOrDefault(int.MaxValue));
        if (patchComparison != 0) return patchComparison;
        return Revision.GetValueOrDefault(int.MaxValue).CompareTo(other.Revision.GetValueOrDefault(int.MaxValue));
    }

    public int CompareTo(object obj)
    {
        if (ReferenceEquals(null, obj)) return 1;
        if (ReferenceEquals(this, obj)) return 0;
        // Treats null as smaller than this instance and throws ArgumentException for an object of
        // any other type.
        return obj is RawVersion other ? CompareTo(other) : throw new ArgumentException("Object must be of type " + nameof(RawVersion));
    }
    
    public static bool operator <(RawVersion left, RawVersion right)
    {
        // Comparer.Default places null before any instance and treats two nulls as equal, so these
        // operators do not throw on null operands.
        return Comparer<RawVersion>.Default.Compare(left, right) < 0;
    }

    public static bool operator >(RawVersion left, RawVersion right)
    {
        return Comparer<RawVersion>.Default.Compare(left, right) > 0;
    }

    public static bool operator <=(RawVersion left, RawVersion right)
    {
        return Comparer<RawVersion>.Default.Compare(left, right) <= 0;
    }

    public static bool operator >=(RawVersion left, RawVersion right)
    {
        return Comparer<RawVersion>.Default.Compare(left, right) >= 0;
    }
    

    public int? Major { get; private set; }

    public int? Minor { get; private set; }

    public int? Patch { get; private set; }

    public int? Revision { get; private set; }
    
    /// <summary>
    /// Stores the parts as given with no range check, so negative values are kept.
    /// </summary>
    public RawVersion(int? major, int? minor, int? patch, int? revision)
    {
        Major = major;
        Minor = minor;
        Patch = patch;
        Revision = revision;
    }
    
    public override string ToString()
    {
        // Missing parts print as empty text, so major 1 with minor 2 alone gives "1.2..", and all
        // three dots are always present.
        return $"{Major.ToString()}.{Minor.ToString()}.{Patch.ToString()}.{Revision.ToString()}";
    }
    
    public static RawVersion FromString(string version)
    {
        if (version is null) throw new ArgumentNullException(nameof(version));
        // Split returns at least one element; "" yields [""], which leaves all four parts null.
        string[] parts = version.Split('.');
        // Only the major part may be empty; an empty later part, as in "1.", fails TryParse and
        // throws.
        int? major = parts.Length < 1 ? null : parts[0] is "" ? null: int.TryParse(parts[0], out int majorValue) ? majorValue : throw new ArgumentException("Version must be a valid integer", nameof(version));
        int? minor = parts.Length < 2 ? null : int.TryParse(parts[1], out int minorValue) ? minorValue : throw new ArgumentException("Version must be a valid integer", nameof(version));
        int? patch = parts.Length < 3 ? null : int.TryParse(parts[2], out int patchValue) ? patchValue : throw new ArgumentException("Version must be a valid integer", nameof(version));
        // Parts past the fourth are ignored, so "1.2.3.4.5" parses as 1.2.3.4.
        int? revision = parts.Length < 4 ? null : int.TryParse(parts[3], out int revisionValue) ? revisionValue : throw new ArgumentException("Version must be a valid integer", nameof(version));

        return new RawVersion(major, minor, patch, revision);
    }
}
