/*
 * Carries an immutable id and an optional package id. Each getter returns the given fallback when
 * its value is null or empty, and Empty is a shared instance with both values null.
 */
namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class ResolveValue
    {
        private static readonly ResolveValue _empty = new ResolveValue(null, null);

        public static ResolveValue Empty => _empty;
        public string Id { get; }
        public string PackageId { get;  }

        /// <summary>
        /// Empty counts as missing, so ResolveValue("") gives the default just as null does.
        /// </summary>
        public string GetId(string defaultValue = null)
        {
            if (!string.IsNullOrEmpty(Id))
                return Id;

            return defaultValue;
        }

        public string GetPackageId(string defaultValue = null)
        {
            if (!string.IsNullOrEmpty(PackageId))
                return PackageId;

            return defaultValue;
        }

        public ResolveValue(string id, string packageId = null)
        {
            Id = id;
            PackageId = packageId;
        }
    }
}
