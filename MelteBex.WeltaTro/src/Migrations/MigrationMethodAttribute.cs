/*
 * Marks a public instance method of a migration as a migration step, carrying its ordering
 * priority, the highest model version it applies to, and details for logging.
 */
using MelteBex.WeltaTro.Contracts;
using System;

namespace MelteBex.WeltaTro.Migrations
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MigrationMethodAttribute : Attribute
    {
        /// <summary>
        /// Low unless set otherwise.
        /// </summary>
        public MigrationPriority Priority { get;set; } = MigrationPriority.Low;

        private string _upToVersion;

        public string ApplyUpToVersion { get => _upToVersion; set => _upToVersion = value; }

        private string _description;
        public string Description { get => _description; set => _description = value; }

        private string _commit;
        public string Commit { get => _commit; set => _commit = value; }

        /// <summary>
        /// The version is parsed again from the ApplyUpToVersion string on each access.
        /// </summary>
        public RawVersion UpToVersionTyped => RawVersion.FromString(_upToVersion);
    }
}
