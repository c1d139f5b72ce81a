/*
 * Holds the outcome of a package export: the exported model's ObjectId, a set of external
 * identifiers, the package metadata, an intermediate repository, the package GUID, and the new and
 * last ids. Every field is readonly and exposed through a getter only.
 */
using System.Collections.Generic;

using AlraNex.Packager.Metadata;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager
{
    /// <summary>
    /// The result of a package ProjectExport.
    /// </summary>
    public class PackageExportResult
    {
        private readonly ObjectId exportedModel;
        private readonly HashSet<Identifier> externalIdentifiers;
        private readonly PackageMetadata metadata;
        private readonly string newId;
        private readonly string lastId;
        private readonly string packageGuid;
        private readonly IIntermediateRepository repository;

        public ObjectId ExportedModel { get => this.exportedModel; }

        public HashSet<Identifier> ExternalIdentifiers => this.externalIdentifiers;

        public PackageMetadata PackageMetadata { get => this.metadata; }

        public string NewId { get => this.newId; }

        public string LastId { get => this.lastId; }

        public string PackageGuid { get => this.packageGuid; }

        public IIntermediateRepository Repository { get => this.repository; }

        /// <summary>
        /// Stores each argument as given, with no null checks or copying, so the caller's HashSet
        /// is the same instance ExternalIdentifiers returns and later changes to it show through.
        /// </summary>
        public PackageExportResult(string packageGuid, ObjectId exportedModel, HashSet<Identifier> externalIdentifiers, PackageMetadata metadata, IIntermediateRepository repository, string newId, string lastId)
        {
            this.packageGuid = packageGuid;
            this.exportedModel = exportedModel;
            this.externalIdentifiers = externalIdentifiers;
            this.metadata = metadata;
            this.repository = repository;
            this.newId = newId;
            this.lastId = lastId;
        }
    }
}
