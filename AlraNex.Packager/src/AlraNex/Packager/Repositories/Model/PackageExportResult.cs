using AlraNex.Packager.Metadata;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Generic;

namespace AlraNex.Packager.Repositories.Model
{
    /// <summary>
    ///     Result of Package Model Export Method
    /// </summary>
    public sealed class PackageExportResult
    {
        /// <summary>
        ///     GUID of the exported package.
        /// </summary>
        public string PackageGuid { get; }

        /// <summary>
        ///     The revision which holds the exported model.
        /// </summary>
        public ObjectId ExportedModel { get; }

        /// <summary>
        ///     All model elements which are part of the export.
        /// </summary>
        public ICollection<Identifier> AdditionalModelElements { get; }

        /// <summary>
        ///     Metadata of the exported package.
        /// </summary>
        public PackageMetadata PackageMetadata { get; }

        /// <summary>
        ///     The repository from which the package join was exported from.
        /// </summary>
        public IIntermediateRepository Repository { get; }

        /// <summary>
        ///     The current root Oid.
        /// </summary>
        public string? Root { get; }

        /// <summary>
        ///     The identifier of the last imported package.
        /// </summary>
        public string? LastImportedId { get; set; }

        /// <summary>
        ///     Instantiates a package export result.
        /// </summary>
        /// <param name="packageGuid">GUID of the intermediate export package itself.</param>
        /// <param name="exportedModel">Revision Guid, identifies the view, in which the export resides.</param>
        /// <param name="additionalModelElements">Oids contained by the package.</param>
        /// <param name="packageMetadata">Metadata of the underlying package.</param>
        /// <param name="repository">the repository from which the package was taken.</param>
        /// <param name="root">the current root oid of the underlying view.</param>
        /// <param name="lastImportedId">the identifier of the last imported package.</param>
        public PackageExportResult(string packageGuid, ObjectId exportedModel, ICollection<Identifier> additionalModelElements,
            PackageMetadata packageMetadata, IIntermediateRepository repository, string root = null,
            string lastImportedId = null)
        {
            PackageGuid = packageGuid;
            ExportedModel = exportedModel;
            // Holds the identifiers collected while creating stubs; empty when the export needed
            // none.
            AdditionalModelElements = additionalModelElements;
            PackageMetadata = packageMetadata;
            Repository = repository;
            // The tree object of the export commit as a string; it is ObjectId.Empty's string when
            // the package had no spec.
            Root = root;
            // The LastImportedId tagged value from before the export, or null when there was none.
            LastImportedId = lastImportedId;
        }
    }
}
