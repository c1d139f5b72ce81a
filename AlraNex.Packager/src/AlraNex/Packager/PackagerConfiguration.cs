/*
 * Holds the settings for a packaging run: a versioning strategy and a package format strategy,
 * both fixed at construction, and a list of regular expressions for ignored files. IgnoredFiles
 * returns the field itself, so patterns added to that list take effect on this instance.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using AlraNex.Packager.PackageFormats;
using AlraNex.Packager.Versioning;

namespace AlraNex.Packager
{
    public sealed class PackagerConfiguration
    {
        public IVersioningStrategy VersioningStrategy => _versioningStrategy;

        private readonly IVersioningStrategy _versioningStrategy;

        public IPackageFormatStrategy ExportPackageStrategy => _exportPackageStrategy;

        private readonly IPackageFormatStrategy _exportPackageStrategy;

        public List<Regex> IgnoredFiles => _ignoredFiles;

        private readonly List<Regex> _ignoredFiles = new List<Regex>();
        
        public PackagerConfiguration(IVersioningStrategy versioningStrategy, IPackageFormatStrategy exportPackageStrategy)
        {
            // Both strategies are required, and a null argument throws ArgumentNullException
            // before any field is set.
            ArgumentNullException.ThrowIfNull(versioningStrategy);
            ArgumentNullException.ThrowIfNull(exportPackageStrategy);

            _versioningStrategy = versioningStrategy;
            _exportPackageStrategy = exportPackageStrategy;
        }
    }
}
