/*
 * Flattens a PackageMetadata, its repository path and a list of identifiers into a display object.
 * The copied name, guid, description, authors, unresolved flag and dependencies are fixed once
 * built. Status, read-only flag, repository occurrences, model presence and diff state stay
 * settable afterwards. The three-argument constructor first chains to the parameterless one for
 * blank defaults, then overwrites them from the metadata when it is not null.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.Packager.Configuration;
using AlraNex.Packager.Metadata;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.DTO
{
	public sealed class ComponentMetadataDTO
	{
		private readonly string name;
		private readonly string guid;
		private readonly string description;
		private readonly string authors;
		private PackageMetadata.PackageStatus status;
		private readonly bool unresolved;
		private readonly List<PackageDependency> dependencies;
		private readonly RepositoryPath repositoryPath;
		private IEnumerable<ComponentMetadata.RepositoryOccurrence> repositoryOccurrences = Enumerable.Empty<ComponentMetadata.RepositoryOccurrence>();
		private bool readOnly;
		private List<Identifier> eaPackages;

		/// <summary>
		/// Builds a fresh instance on every read, so changes made to one Empty result never show up
		/// in another.
		/// </summary>
		public static ComponentMetadataDTO Empty
		{
			get { return new ComponentMetadataDTO(); }
		}

		public ComponentMetadataDTO()
		{
			// Initialize fields
			this.name = "";
			this.guid = "";
			this.description = "";
			this.authors = "";
			this.status = PackageMetadata.PackageStatus.Ok;
			this.dependencies = new List<PackageDependency>();
			this.EaPackages = new List<Identifier>();
			this.readOnly = false;
		}

		public ComponentMetadataDTO(PackageMetadata packageMetadata, RepositoryPath repositoryPath, List<Identifier> eaPackages)
			: this()
		{
			// With null metadata the blank defaults stay: empty strings, Ok status, not
			// unresolved, not read-only and no dependencies. The repository path and identifier
			// list below are still stored.
			if (packageMetadata != null)
			{
				// Initialize fields
				this.name = packageMetadata.Name;
				this.guid = packageMetadata.Guid;
				this.description = packageMetadata.Description;
				this.readOnly = packageMetadata.ReadOnly;
				this.authors = packageMetadata.Authors;
				this.status = packageMetadata.Status;
				this.unresolved = packageMetadata.Unresolved;
				// Dependencies are added to this object's own list, so later changes to the
				// metadata's collection do not reach it.
				foreach (PackageDependency dependency in packageMetadata.Dependencies)
				{
					this.dependencies.Add(dependency);
				}
			}

			this.repositoryPath = repositoryPath;
			// Replaces the empty list set by the chained constructor, so passing null here leaves
			// EaPackages null.
			this.EaPackages = eaPackages;
		}

		public string Name
		{
			get { return this.name; }
		}

		public string Guid
		{
			get { return this.guid; }
		}

		public string Description
		{
			get { return this.description; }
		}

		public string Authors
		{
			get { return this.authors; }
		}

		public PackageMetadata.PackageStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

		public bool Unresolved
		{
			get { return this.unresolved; }
		}
		public IEnumerable<PackageDependency> Dependencies
		{
			get { return this.dependencies; }
		}

		public RepositoryPath RepositoryPath
		{
			get { return this.repositoryPath; }
		}

		public IEnumerable<ComponentMetadata.RepositoryOccurrence> RepositoryOccurrences
		{
			get { return this.repositoryOccurrences; }
			set { this.repositoryOccurrences = value; }
		}

		/// <summary>
		/// Only code in the same assembly can set this, and it reads false until then.
		/// </summary>
		public bool ExistsInModel
		{
			get { return existsInModel; }
			internal set { existsInModel = value; }
		}

		/// <summary>
		/// Stays at its type's default value until set from inside the assembly.
		/// </summary>
		public DiffAndMerge.DataContracts.Model.DiffState DiffState
		{
			get { return diffState; }
			internal set { diffState = value; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		private bool existsInModel = false;
		private DiffAndMerge.DataContracts.Model.DiffState diffState;
		public List<Identifier> EaPackages
		{
			get { return eaPackages; }
			set { eaPackages = value; }
		}
	}
}
