using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlraNex.Packager.Configuration;

namespace AlraNex.Packager.Metadata
{
    /// <summary>
    /// Combined package metadata of the system. Contains the package metadata of the model, base, and repository repository.
    /// </summary>
    public class ComponentMetadata
    {
        private PackageMetadata modelPackageMetadata;
        private PackageMetadata basePackageMetadata;

        /// <summary>
        /// The package metadata with the same guid in the model.
        /// </summary>
        public PackageMetadata ModelPackageMetadata
        {
            get { return modelPackageMetadata; }
            set { modelPackageMetadata = value; }
        }

        /// <summary>
        /// The package metadata with the same guid in base file as specified in the scope manager configuration (try resolve).
        /// </summary>
        public PackageMetadata BasePackageMetadata
        {
            get { return basePackageMetadata; }
            set { basePackageMetadata = value; }
        }

        private PackageMetadata repositoryPackageMetadata;

        /// <summary>
        /// The package metadata with the same guid in the master repository.
        /// </summary>
        public PackageMetadata RepositoryPackageMetadata
        {
            get { return repositoryPackageMetadata; }
            set { repositoryPackageMetadata = value; }
        }

        private RepositoryPath repositoryPath;

        /// <summary>
        /// The repository that contains the package.
        /// </summary>
        public RepositoryPath RepositoryPath
        {
            get { return repositoryPath; }
            set { repositoryPath = value; }
        }

        private IEnumerable<RepositoryOccurrence> repositoryOccurrences = Enumerable.Empty<RepositoryOccurrence>();

        /// <summary>
        /// All occurrences of this package in the mounted repositories. How many multiple times is this package mounted.
        /// </summary>
        public IEnumerable<RepositoryOccurrence> RepositoryOccurrences
        {
            get { return repositoryOccurrences; }
            set { repositoryOccurrences = value; }
        }

        public class RepositoryOccurrence
        {
            private PackageMetadata repositoryPackageMetadata;

            /// <summary>
            /// Package from this repository occourrence.
            /// </summary>
            public PackageMetadata RepositoryPackageMetadata
            {
                get { return repositoryPackageMetadata; }
                set { repositoryPackageMetadata = value; }
            }

            private RepositoryPath repositoryPath;

            /// <summary>
            /// Path to the repository holding the package <see cref="RepositoryPackageMetadata"/>.
            /// </summary>
            public RepositoryPath RepositoryPath
            {
                get { return repositoryPath; }
                set { repositoryPath = value; }
            }
        }

        /// <summary>
        /// Sections are joined without separators, and a missing version is written as "Null".
        /// </summary>
        public string FormatLogText()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("Model: {0}", ModelPackageMetadata != null ? ModelPackageMetadata.ToString() : "Null");
            sb.AppendFormat("Base: {0}", BasePackageMetadata != null ? BasePackageMetadata.ToString() : "Null");
            sb.AppendFormat("Repository: {0}", RepositoryPackageMetadata != null ? RepositoryPackageMetadata.ToString() : "Null");

            return sb.ToString();
        }
    }
}
