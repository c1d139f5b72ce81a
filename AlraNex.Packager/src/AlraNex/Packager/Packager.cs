using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.References;
using MelteBex.WeltaTro.References.Conversion;
using MelteBex.WeltaTro.References.DataModels;
using AlraNex.Configuration.Shared;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Packager.Configuration;
using AlraNex.Packager.DTO;
using AlraNex.Packager.Dependencies;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.ModelLocation;
using AlraNex.Packager.Mpms;
using AlraNex.Packager.PackageFormats;
using AlraNex.Packager.Repositories.Model;
using AlraNex.Packager.Resources;
using AlraNex.Packager.Versioning;

namespace AlraNex.Packager
{
	/// <summary>
	/// Main entry point for all requests from the MPMS GUI
	/// </summary>
	public partial class Packager
	{
		private readonly Microsoft.Extensions.Logging.ILogger Logger;
		private readonly ILoggerFactory LoggerFactory;
		private readonly IAllowedModelSourceResolver ModelSourceResolver;
		private readonly AlraNex.Backend.DataContracts.Interfaces.IModelLoading ModelLoading;
		private ConnectionInfo ModelConnectionInfo;
		private string ModelConnectionString;
		/// <summary>
		/// Factory data from the last load; Save passes it to UpdateFactory together with
		/// LastLoadedRevisionId to get a writable factory.
		/// </summary>
		private ModelData ModelData;
		/// <summary>
		/// Revision the database is known to hold: set to the root id on load, to the saved
		/// revision after each successful Save, and back to the base id when a save is undone.
		/// </summary>
		private ObjectId LastLoadedRevisionId;
		private ModelRepositoryConfiguration MpmsRepositoryConfiguration;
		private PackagerConfiguration MpmsPackagerConfiguration;
		private RepositoryPathStore RepositoryPathConfiguration;
		/// <summary>
		/// Directory under which GetBaseRepoPathOfModel places each model's base copies;
		/// SetModelConnection resets it on every load or reload.
		/// </summary>
		private string BaseRepoDirectory;

		/// <summary>
		/// Replaced by every InvalidateCache, so callers must not keep a reference across a reload.
		/// </summary>
		internal ModelRepository Repository { get; private set; }
		/// <summary>
		/// Lazily built on first access with package dependencies hidden and the dark theme;
		/// GetDiagram with invalidateCache rebuilds it with the caller's options.
		/// </summary>
		internal MpmsDependencyGraph DependencyGraph
		{
			get
			{
				lock (LockObject)
				{
					if (p_DependencyGraph == null)
					{
						UpdateDependencyGraph(false, SharedConstants.Theme.Dark);
					}
					return p_DependencyGraph;
				}
			}
		}

		/// <summary>
		/// Every package and model in the tree, keyed by identifier; reading it builds the tree
		/// first if InvalidateTree or construction left it empty.
		/// </summary>
		private ConcurrentDictionary<Identifier, TreeNode> TreeNodes
		{
			get
			{
				lock (LockObject)
				{
					this.EnsureTreeIsFilled();
					return p_TreeNodes;
				}
			}
		}

		/// <summary>
		/// Top-level tree nodes, built together with TreeNodes so both always come from the same
		/// pass.
		/// </summary>
		private ConcurrentBag<TreeNode> TreeRoots
		{
			get
			{
				lock (LockObject)
				{
					this.EnsureTreeIsFilled();
					return p_TreeRoots;
				}
			}
		}
		/// <summary>
		/// Static, so all Packager instances in the process serialize on it; Monitor is re-entrant,
		/// so the nested locks taken by properties and helpers on the same thread do not block.
		/// </summary>
		private static readonly object LockObject = new();

		/// <summary>
		/// Component lists per context, filled by UpdatePackageCache and returned as-is by
		/// GetPackages until a call asks for invalidation.
		/// </summary>
		readonly ConcurrentDictionary<ContextType, List<ComponentMetadataDTO>> packageCache = new();
		/// <summary>
		/// Kept so that InvalidateCache and the restore path in Save can reopen the model with the
		/// same intermediate repository.
		/// </summary>
		private readonly IIntermediateRepository injectedRepository;

    #region c'tor

		/// <summary>
		/// Resolves the model-source resolver and logger factory from the container and builds its
		/// own model loader around them; SetModelConnection then loads the repository, so
		/// construction fails if the connection cannot be resolved or is a cloud connection.
		/// </summary>
		public Packager(IServiceProvider serviceProvider, string connectionString, IIntermediateRepository repository)
		{
			ModelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
			LoggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
			Logger = LoggerFactory.CreateLogger<Packager>();
			this.injectedRepository = repository;
			ModelLoading = new WeltaTroFactoryHelper(ModelSourceResolver, LoggerFactory);

			SetModelConnection(connectionString, repository);
		}

		/// <summary>
		/// As the add-in backend (065) creates it: the model is loaded and saved through modelLoading.
		/// </summary>
		public Packager(ILoggerFactory loggerFactory, string connectionString, AlraNex.Backend.DataContracts.Interfaces.IModelLoading modelLoading, IIntermediateRepository repository)
		{
			LoggerFactory = loggerFactory;
			Logger = LoggerFactory.CreateLogger<Packager>();
			ModelLoading = modelLoading;
			this.injectedRepository = repository;

			// Same loading path as the other constructor, but with the caller's loader, which Save
			// later uses for the read-write connection.
			SetModelConnection(connectionString, repository);
		}

		#endregion

		#region GUI-Queries

		/// <summary>
		/// Looks the id up as a component first; when no component has that guid or its name is
		/// empty, it falls back to the name of a model package with that id, and returns null if
		/// neither exists.
		/// </summary>
		public string GetName(string guid)
		{
			lock (LockObject)
			{
				string name = GetAllComponents().Find(x => x.Guid == guid)?.Name;
				if (string.IsNullOrEmpty(name))
				{
					return GetPackage(guid)?.Name;
				}

				return name;
			}
		}

		/// <summary>
		/// Builds a dependency graph for the two components, maps each to its model package ids and
		/// queries the repository for every origin/target pair; for example, 2 origin ids and 3
		/// target ids give 6 queries, and all references found are converted and concatenated.
		/// </summary>
		public List<IReference> GetDependencyReferences(string source, string target)
		{
			DependencyGraph graph;
			IEnumerable<Identifier> originIds;
			IEnumerable<Identifier> targetIds;

			// The graph's metadata maps component guids to package ids; GetEaPackageIds falls back
			// to treating the argument itself as a package id when the graph has no entry.
			graph = this.GetPackageDependencyGraph(source, target);
			originIds = this.GetEaPackageIds(graph, source);
			targetIds = this.GetEaPackageIds(graph, target);

			return originIds
				.SelectMany(
					originId => targetIds
						.SelectMany(
							targetId => Repository.GetReferencesBetweenPackages(originId.Id, targetId.Id)
								.Select(r => IntermediateReferenceToReference.Convert(r, Repository.WeltaTroFacade))
								.OfType<IReference>()))
				.ToList();
		}

		/// <summary>
		/// Returns the objects that reference the element through a "Represents" in-reference; the
		/// HashSet removes duplicates when several references come from the same source.
		/// </summary>
		public IEnumerable<IModelObject> GetDiagramObjects(string elementGuid)
		{
			lock (LockObject)
			{
				var ret = new HashSet<IModelObject>();


				var inRefs = Repository.WeltaTroFacade.ModelView.GetInReferences(elementGuid);

				foreach (var element in inRefs.Where(r => r.GroupName == "Represents"))
				{
					ret.Add(Repository.WeltaTroFacade.GetModelObject(element.Source.Id));
				}

				return ret;
			}
		}

		/// <summary>
		/// One DTO per installed component, built without a repository path; the contained element
		/// ids are read from the repository on each call.
		/// </summary>
		public List<ComponentMetadataDTO> GetAllComponents()
		{
			lock (LockObject)
			{
				return GetPackagesDtos(Repository.InstalledPackageMetadata.Values).ToList();
			}
		}

		/// <summary>
		/// Returns null when no installed component has the given guid, and then nothing is
		/// persisted or saved.
		/// </summary>
		public ComponentMetadataDTO UpdateComponent(string componentId, string name, string author, string description, bool isReadOnly)
		{
			lock (LockObject)
			{
				PackageMetadata package =
					Repository.InstalledPackageMetadata.Values.FirstOrDefault(x => x.Guid == componentId);
				ComponentMetadataDTO componentDto = null;
				if (package != null)
				{
					package.Name = name;
					package.Authors = author;
					package.Description = description;
					package.ReadOnly = isReadOnly;

					// The metadata change is first written to the repository and persisted, and
					// only then does Save write the model revision to the database.
					Repository.UpdatePackage(package);
					Repository.Persist();
					componentDto = GetPackageDto(package);
					if (componentDto != null)
					{
						Save();
					}
				}
				return componentDto;
			}
		}

		/// <summary>
		/// Repository paths are keyed by Location: an entry with the same location is replaced by
		/// the given one, otherwise the path is appended; either way the whole list is stored and
		/// the model saved.
		/// </summary>
		public void AddOrUpdateRepositoryPath(RepositoryPath path)
		{
			lock (LockObject)
			{
				if (RepositoryPathConfiguration.LoadRepositoryPaths().Where(x => x.Location == path.Location)
						.FirstOrDefault() == null)
				{
					if (RepositoryPathConfiguration.LoadRepositoryPaths().Any(x => x.Location == path.Location) == false)
					{
						var newEnumerable = RepositoryPathConfiguration.LoadRepositoryPaths().Append(path);
						SetRepositoryPaths(newEnumerable);
					}
				}
				else
				{
					var newEnummerable = RepositoryPathConfiguration.LoadRepositoryPaths().Where(x => x.Location != path.Location);
					newEnummerable = newEnummerable.Append(path);
					SetRepositoryPaths(newEnummerable);
				}
			}
		}

		/// <summary>
		/// Removes every configured path whose Location is among the given ids; ids that match
		/// nothing are ignored, and the remaining list is stored and saved even when nothing
		/// changed.
		/// </summary>
		public void DeleteRepositoryPaths(IEnumerable<string> repoPathIds)
		{
			lock (LockObject)
			{
				var newEnumerable =
					RepositoryPathConfiguration.LoadRepositoryPaths().Where(x => !repoPathIds.Any(y => y == x.Location));
				SetRepositoryPaths(newEnumerable);
			}
		}

		/// <summary>
		/// Yields only root objects that are packages, so root models and other root elements are
		/// skipped.
		/// </summary>
		internal IEnumerable<IMyPackage> GetRootPackages()
		{
			foreach (IModelObject modelObject in Repository.WeltaTroFacade.GetRootModelObjects())
			{
				if (modelObject is not IMyPackage myPackage)
				{
					continue;
				}

				yield return myPackage;
			}
		}

		/// <summary>
		/// The element ids of a component are the targets of its package model dependencies.
		/// </summary>
		internal IEnumerable<Identifier> GetPackageElementIds(Identifier key)
		{
			return Repository.GetPackageModelElements(key.Id).Select(d => d.Target);
		}
		/// <summary>
		/// Walks Parent links upward, yielding each ancestor but not the key itself; for a tree A
		/// &gt; B &gt; C, GetAncestors(C) yields B then A. It stops when a node is not in the tree
		/// or has no parent.
		/// </summary>
		public IEnumerable<Identifier> GetAncestors(Identifier key)
		{
			while (true)
			{
				lock (LockObject)
				{
					if (TreeNodes.ContainsKey(key))
					{
						string parent = TreeNodes[key].Parent;
						if (parent != null)
						{
							key = parent;
							yield return key;
							continue;
						}
					}
					yield break;
				}
			}
		}

		/// <summary>
		/// Replaces the diagram selection and reports whether it changed: current [a, b] and new
		/// [b, a] give false, current [a] and new [a, c] give true because the counts differ. A
		/// null array clears the selection.
		/// </summary>
		public bool SelectInDiagram(string[] ids)
		{
			lock (LockObject)
			{
				if (ids == null)
				{
					ids = Array.Empty<string>();
				}

				bool selectionChanged = DependencyGraph.SelectedOnDiagram.Count != ids.Length
				                        || DependencyGraph.SelectedOnDiagram.Except(ids).Any();
				DependencyGraph.SelectedOnDiagram = ids.ToList();
				return selectionChanged;
			}
		}

		/// <summary>
		/// Does not lock, invalidate or save; callers such as CreateComponent take the lock and
		/// call Save afterwards.
		/// </summary>
		internal ComponentMetadataDTO CreateComponentFromPackages(Identifier[] eaPackages, string name, bool isReadOnly = false)
		{
			PackageMetadata newPackage = Repository.CreatePackage(eaPackages);
			newPackage.Name = name;
			newPackage.ReadOnly = isReadOnly;
			Repository.UpdatePackage(newPackage);
			Repository.Persist();
			return GetPackageDto(newPackage);
		}

		/// <summary>
		/// Create a component from the given EA packages.
		/// </summary>
		/// <param name="eaPackages"></param>
		/// <param name="isReadOnly"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public ComponentMetadataDTO CreateComponent(Identifier[] eaPackages, bool isReadOnly = false, string name = "")
		{
			// When no name is given, candidates are the selected packages that are not ancestors
			// of another selected package; selecting P and its child Q puts P in the ancestor set,
			// so only Q's tree title is used. The alphabetically first non-blank title wins, else
			// "Unnamed Component".
			lock (LockObject)
			{
				var ancestors = new HashSet<Identifier>();
				foreach (var package in eaPackages) ancestors.UnionWith(GetAncestors(package));
				var childIsNamedLikeParent = eaPackages.Where(x => !ancestors.Contains(x)).ToList();

				if (string.IsNullOrEmpty(name))
				{
					name = childIsNamedLikeParent.Where(TreeNodes.ContainsKey)
						.Select(x => TreeNodes[x].Title)
						.Where(x => !string.IsNullOrWhiteSpace(x))
						.OrderBy(x => x)
						.FirstOrDefault() ?? "Unnamed Component";
				}

				// Reloads the repository before the component is created, so it is added to
				// freshly loaded model data.
				this.InvalidateCache();

				ComponentMetadataDTO newComponent = this.CreateComponentFromPackages(eaPackages, name, isReadOnly);

				Save();

				return newComponent;
			}
		}

		/// <summary>
		/// Deletes the given components.
		/// </summary>
		/// <param name="componentIds"> </param>
		/// <param name="deleteFromModel"> </param>
		/// <returns></returns>
		public int DeleteComponents(string[] componentIds, bool deleteFromModel)
		{
			// Null or empty input returns 0 without reloading or saving.
			lock (LockObject)
			{
				if (componentIds == null || componentIds.Length == 0)
				{
					return 0;
				}

				this.InvalidateCache();

				int removed = DeleteComponents_Internal(componentIds, deleteFromModel);

				Save();

				return removed;
			}
		}

		/// <summary>
		/// Counts only the removals the repository reports as successful, so unknown ids do not
		/// raise the result; the repository is persisted once after the loop.
		/// </summary>
		internal int DeleteComponents_Internal(string[] componentIds, bool deleteFromModel = false)
		{
			int removed = 0;
			foreach (string packageId in componentIds)
			{
				if (Repository.RemovePackage(packageId, deleteFromModel))
				{
					removed++;
				}
			}

			Repository.Persist();
			return removed;
		}

		/// <summary>
		/// Writes the in-memory model changes to the database through a read-write connection; on
		/// ColumnOverflowException it writes the base revision back, resets the repository to it
		/// and rethrows, and the connection is closed in every case.
		/// </summary>
		internal void Save()
		{
			var hasLogged0 = false;
			ModelData modelData = null;
			var connectionHelper = ModelLoading;

			// Log the number of save steps once
			SaveProgressHandler progressHandler = (_, _, maxSteps) =>
			{
				if (hasLogged0) return;

				Logger.LogInformation("Writing/Updating/Deleting in {0} steps.", maxSteps);
				hasLogged0 = true;
			};

			try
			{
				// Reopens the model read-write from the last known revision so that only changes
				// made since then are written.
				modelData = connectionHelper.UpdateFactory(ModelData, LastLoadedRevisionId, ModelConnectionString,
					ConnectionMode.ReadWrite);

				var saveOptions = new SaveOptions { OnSaveProgress = progressHandler };

				// Taken before the save so that LastLoadedRevisionId records the revision that was
				// written.
				var currentRevisionId = modelData.WeltaTroFacade.ModelView.CurrentRevision;
				modelData.Repository.Save(modelData.BaseId, modelData.WeltaTroFacade.ModelView.CurrentRevision,
					modelData.Writer, saveOptions);

				LastLoadedRevisionId = currentRevisionId;
			}
			catch (ColumnOverflowException ex)
			{
				// writing failed, restore data
				Logger.LogWarning(ex, "Overflow exception when writing, undoing changes to the model...");
				// A separate connection is opened because modelData's connection may be unusable
				// after the failed write; saving from the base id restores what was there before.
				var modelDataForRestore = connectionHelper.GetFactory(ModelConnectionString,
					ConnectionMode.ReadWrite, injectedRepository);
				try
				{
					modelDataForRestore.Repository.Save(modelDataForRestore.BaseId, modelData.BaseId,
						modelData.Writer, SaveOptions.Default);
				}
				finally
				{
					modelDataForRestore?.CloseConnection();
					LastLoadedRevisionId = modelData.BaseId;
					// The in-memory repository is reset to the restored base so memory and
					// database agree before the exception propagates.
					Repository.ResetToData(LastLoadedRevisionId);
				}

				throw;
			}
			finally
			{
				modelData?.CloseConnection();
			}
		}

		/// <summary>
		/// The store keeps the paths in the model, so the change only reaches the database through
		/// the following Save.
		/// </summary>
		internal void SetRepositoryPaths(IEnumerable<RepositoryPath> paths)
		{
			RepositoryPathConfiguration.SaveRepositoryPaths(paths);
			this.Save();
		}

		#region showChanges

		/// <summary>
		/// Dispatches by context; each variant builds the component set for the given ids and shows
		/// a comparison without changing the model. Any other context value throws.
		/// </summary>
		public void ShowChanges(ContextType contextType, string[] packageIds,
			IPackagerAlraNexInteraction packagerAlraNexInteraction)
		{
			lock (LockObject)
			{
				switch (contextType)
				{
					case ContextType.Publish:
						ShowChangesPublish(packageIds, packagerAlraNexInteraction);
						break;
					case ContextType.Import:
						ShowChangesImport(packageIds, packagerAlraNexInteraction);
						break;
					case ContextType.Revert:
						ShowChangesRevert(packageIds, packagerAlraNexInteraction);
						break;
					default:
						throw new ArgumentOutOfRangeException("contextType");
				}
			}
		}

		internal void ShowChangesPublish(string[] packageIds, IPackagerAlraNexInteraction packagerAlraNexInteraction)
		{
			// Publish and Import show the same three-way comparison of base, model and repository
			// packages.
			ComponentSet selectedSourcePackages = this.GetRepositoryPackagesFromComponents().GetComponentsForIds(packageIds);
			this.CompareSelectedPackages(selectedSourcePackages, packagerAlraNexInteraction);
		}

		/// <summary>
		/// Lists components that exist in the model; the repository path is the component's own
		/// when it has repository metadata, otherwise the first configured path, which may be null
		/// when none is set.
		/// </summary>
		internal IEnumerable<ComponentMetadataDTO> GetPackagesToPublish(bool showAll = false)
		{
			var components = this.GetComponentsToPublish(showAll).GetComponents();
			RepositoryPath defaultRepositoryPath = this.GetCorrentBaseRepoPathOrDefault();
			foreach (ComponentMetadata package in components)
			{
				if (package.ModelPackageMetadata == null)
				{
					continue;
				}
				var info = new ComponentMetadataDTO(package.ModelPackageMetadata,
					this.GetRepositoryPath(package, defaultRepositoryPath),
					this.GetPackageElementIds(package.ModelPackageMetadata.Guid).ToList())
				{
					RepositoryOccurrences = package.RepositoryOccurrences
				};

				yield return info;
			}
		}
		#endregion

		#region ShowChangesImport
		/// <summary>
		/// Uses the same comparison as ShowChangesPublish; the context only decides which list the
		/// caller offered.
		/// </summary>
		internal void ShowChangesImport(string[] packageIds, IPackagerAlraNexInteraction packagerAlraNexInteraction)
		{
			var selectedSourcePackages = this.GetRepositoryPackagesFromComponents().GetComponentsForIds(packageIds);
			this.CompareSelectedPackages(selectedSourcePackages, packagerAlraNexInteraction);
		}
		/// <summary>
		/// Lists components that have a repository file, marking each as New when it is not in the
		/// model, Unmodified when it is in the model and neither to be added nor updated, and
		/// Modified otherwise.
		/// </summary>
		internal IEnumerable<ComponentMetadataDTO> GetPackagesToImport(bool showAll = false)
		{
			foreach (ComponentMetadata package in this.GetComponentsToImport(showAll).GetComponents())
			{
				if (package.RepositoryPackageMetadata == null)
				{
					continue;
				}
				var info = new ComponentMetadataDTO(package.RepositoryPackageMetadata, package.RepositoryPath,
					this.GetPackageElementIds(package.RepositoryPackageMetadata.Guid).ToList())
				{
					RepositoryOccurrences = package.RepositoryOccurrences
				};

				// Here the name means the component is missing from the model; ExistsInModel is
				// its negation.
				bool componentIsReadOnly = package.ModelPackageMetadata == null;
				info.ExistsInModel = !componentIsReadOnly;
				if (!(this.IsToBeAdded(package) || this.IsToBeUpdated(package)) && !componentIsReadOnly)
				{
					info.DiffState = DiffState.Unmodified;
				}
				else if (componentIsReadOnly)
				{
					info.DiffState = DiffState.New;
				}
				else
				{
					info.DiffState = DiffState.Modified;
				}

				if (info.ExistsInModel)
				{
					// Only components present in the model take the model's read-only flag; others
					// keep the flag from the repository file.
					info.ReadOnly = package.ModelPackageMetadata.ReadOnly;
				}

				yield return info;
			}
		}
		#endregion

		internal void SetBaseRepoDirectory(string baseRepoDirectory)
		{
			this.BaseRepoDirectory = baseRepoDirectory;
		}

		#region showChangesRevert
		/// <summary>
		/// Lists base copies of components whose model state differs from their base, that is, what
		/// a revert would restore.
		/// </summary>
		internal IEnumerable<ComponentMetadataDTO> GetPackagesToRevert()
		{
			return GetPackagesDtos(GetModifiedComponents().ListBasePackages());
		}
		/// <summary>
		/// Compares the working model against the base copies only, without a repository side.
		/// </summary>
		internal void ShowChangesRevert(string[] packageIds, IPackagerAlraNexInteraction packagerAlraNexInteraction)
		{
			ComponentSet packagesToBeReverted = this.GetRepositoryPackagesFromComponents().GetComponentsForIds(packageIds);
			this.CompareWorkingModelWithBase(packagesToBeReverted, packagerAlraNexInteraction);
		}

		#endregion

		#endregion

		#region oldMpmsCommon

		/// <summary>
		/// Without showAll only components passing ShouldBePublished are kept; with showAll every
		/// assembled component is returned.
		/// </summary>
		private ComponentSet GetComponentsToPublish(bool showAll = false)
		{
			ComponentSet components = this.GetRepositoryPackagesFromComponents();
			if (!showAll)
			{
				return components.Filter(this.ShouldBePublished);
			}

			return components;
		}

		/// <summary>
		/// PropertyChanged returns true when both package infos compare equal, so isUnchanged is
		/// true when model and repository hold the same info; a component is published when
		/// complete, not matching the repository and not under the specification package.
		/// </summary>
		private bool ShouldBePublished(ComponentMetadata component)
		{
			bool isComplete = this.IsComplete(component.ModelPackageMetadata);
			bool isUnchanged = this.PropertyChanged(component.ModelPackageMetadata, component.RepositoryPackageMetadata);
			bool isSpecification = component.ModelPackageMetadata != null &&
			                       this.IsInSpecificationPackage(component.ModelPackageMetadata);
			return isComplete && !isUnchanged && !isSpecification;
		}

		/// <summary>
		/// Loads each model package of the component and checks it and all its owners against one
		/// fixed identifier; packages that cannot be loaded are skipped, so a component whose
		/// packages are all missing yields false.
		/// </summary>
		private bool IsInSpecificationPackage(PackageMetadata package)
		{
			foreach (KeyValuePair<Identifier, ObjectId> attributeVersion in package.ModelPackageInfo.EaPackageAttributeVersions)
			{
				IModelObject modelObject = this.LoadModelObject(attributeVersion.Key.Id);
				if (modelObject == null)
				{
					continue;
				}

				if (OwnershipQueries.GetAncestorsAndSelf(modelObject)
				    .Any(x => x.Identifier.Id == "{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}"))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Imports each repository package file directly into the model, without a merge; used for
		/// components that are new to the model.
		/// </summary>
		private void AddPackages(ComponentSet components, Dictionary<string, bool> readOnlyOverrides)
		{
			foreach (PackageMetadata package in components.ListRepositoryPackages())
			{
				var file = new FileInfo(package.FilePath);
				this.AddPackage(file, package, readOnlyOverrides);
			}
		}

		private void AddPackage(FileInfo file, PackageMetadata package, Dictionary<string, bool> readOnlyOverrides)
		{
			// The file content goes into the intermediate repository first; Import then applies
			// that revision to the model with the resolved read-only flag.
			ObjectId packageImportId =
				this.MpmsPackagerConfiguration.ExportPackageStrategy.LoadPackageIntoRepository(
					this.Repository.IntermediateRepository, file);
			this.Repository.Import(packageImportId, package, this.IsPackageSetToReadOnly(package, readOnlyOverrides));
		}

		/// <summary>
		/// Without showAll only components that need an add or an update are listed.
		/// </summary>
		private ComponentSet GetComponentsToImport(bool showAll = false)
		{
			ComponentSet components = this.GetRepositoryPackagesFromComponents();
			if (!showAll)
			{
				return components.Filter(x => this.IsToBeAdded(x) || this.IsToBeUpdated(x));
			}

			return components;
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, isRenewed holds when model and repository
		/// exist with no base, or when PropertyChanged(model, base) is true while
		/// PropertyChanged(base, repository) is false; isNew holds when only the repository side
		/// exists.
		/// </summary>
		private bool IsToBeAdded(ComponentMetadata component)
		{
			bool isNew = component.ModelPackageMetadata == null && component.RepositoryPackageMetadata != null;
			bool isRenewed = component.ModelPackageMetadata != null && component.RepositoryPackageMetadata != null &&
			                 component.BasePackageMetadata == null
			                 || this.PropertyChanged(component.ModelPackageMetadata, component.BasePackageMetadata) &&
			                 !this.PropertyChanged(component.BasePackageMetadata, component.RepositoryPackageMetadata);
			return isNew | isRenewed;
		}

		/// <summary>
		/// Needs all three sides, both model and repository writable, and PropertyChanged false for
		/// both model/base and base/repository; these components go through a three-way merge in
		/// Import.
		/// </summary>
		private bool IsToBeUpdated(ComponentMetadata component)
		{
			return component.ModelPackageMetadata != null && component.BasePackageMetadata != null &&
			       component.RepositoryPackageMetadata != null && !component.RepositoryPackageMetadata.ReadOnly &&
			       !component.ModelPackageMetadata.ReadOnly &&
			       !this.PropertyChanged(component.ModelPackageMetadata, component.BasePackageMetadata) &&
			       !this.PropertyChanged(component.BasePackageMetadata, component.RepositoryPackageMetadata);
		}

		private ComponentSet GetModifiedComponents()
		{
			return this.GetRepositoryPackagesFromComponents().Filter(this.IsModified);
		}

		/// <summary>
		/// A component counts as modified when model and base exist and PropertyChanged reports
		/// them as not equal.
		/// </summary>
		private bool IsModified(ComponentMetadata component)
		{
			return component.ModelPackageMetadata != null && component.BasePackageMetadata != null &&
			       !this.PropertyChanged(component.ModelPackageMetadata, component.BasePackageMetadata);
		}

		/// <summary>
		/// Builds the component set from three sources: installed model metadata, every configured
		/// repository path and the per-model base directory. Returns an empty set when no
		/// repository path is configured, even if components are installed.
		/// </summary>
		private ComponentSet GetRepositoryPackagesFromComponents()
		{
			ComponentSet metadataCatalog = new ComponentSet();
			if (!this.AnyRepositoryPathIsSet())
			{
				return metadataCatalog;
			}

			foreach (KeyValuePair<string, PackageMetadata> installedPackage in this.Repository.InstalledPackageMetadata)
			{
				PackageMetadata packageMetaData = installedPackage.Value;
				// The current model package info is refreshed before adding, so later comparisons
				// against repository and base use the model's present state.
				packageMetaData.ModelPackageInfo = this.Repository.GetCurrentModelPackageInfo(packageMetaData.Guid);
				metadataCatalog.AddModelPackageMetadata(packageMetaData);
			}

			RepositoryPath internalRepository = this.GetBaseRepoPathOfModel();
			foreach (RepositoryPath repositoryPath in this.RepositoryPathConfiguration.LoadRepositoryPaths())
			{
				// A failing repository path is logged and skipped so the others still contribute.
				try
				{
					foreach (PackageMetadata packageMetaData in GetPackagesOfDirectory(repositoryPath))
					{
						metadataCatalog.AddRepositoryPackageMetadata(packageMetaData, repositoryPath);
					}
				}
				catch (Exception e)
				{
					this.Logger.LogWarning(e, e.Message);
				}
			}

			foreach (PackageMetadata packageMetaData in GetPackagesOfDirectory(internalRepository))
			{
				metadataCatalog.AddBasePackageMetadata(packageMetaData);
			}

			// Components installed and present in a repository but lacking a base copy use their
			// repository metadata as base, so three-way comparisons still have a base side.
			var installedPackages = metadataCatalog.Filter(x =>
				x.ModelPackageMetadata != null && x.RepositoryPackageMetadata != null && x.BasePackageMetadata == null);
			foreach (PackageMetadata installedPackage in installedPackages.ListRepositoryPackages())
			{
				metadataCatalog.AddBasePackageMetadata(installedPackage);
				this.Logger.LogInformation(string.Format("Package {0} could not be found in the install directory. Using repository package instead.", installedPackage.ToString()));
			}

			if (this.Logger.IsEnabled(LogLevel.Debug))
			{
				this.Logger.LogDebug(metadataCatalog.Describe());
			}
			return metadataCatalog;
		}

		/// <summary>
		/// The file name comes from the package format strategy, so the base copy is named the way
		/// that strategy names packages.
		/// </summary>
		private string GetBaseRepoFilePath(PackageMetadata repositoryPackage)
		{
			return Path.Combine(this.GetFullRepositoryFilePath(this.GetBaseRepoPathOfModel()),
				this.MpmsPackagerConfiguration.ExportPackageStrategy.CreatePackageFilename(repositoryPackage));
		}

		private string GetModelDir()
		{
			return Path.GetDirectoryName(this.ModelConnectionString);
		}

		/// <summary>
		/// Reads metadata from every *.mpms file in the resolved directory and returns an empty
		/// list when the directory is missing.
		/// </summary>
		private IEnumerable<PackageMetadata> GetPackagesOfDirectory(RepositoryPath repositoryPath)
		{
			string fullRepositoryPath = this.GetFullRepositoryFilePath(repositoryPath);
			var list = new List<PackageMetadata>();

			if (Directory.Exists(fullRepositoryPath) == false)
			{
				this.Logger.LogWarning("Directory " + fullRepositoryPath + " could not be found.");
				return list;
			}

			foreach (string file in Directory.GetFiles(fullRepositoryPath, "*.mpms"))
			{
				try
				{
					PackageMetadata packageMetaData =
						this.MpmsPackagerConfiguration.ExportPackageStrategy.ReadMetadata(new FileInfo(file));
					// FilePath is set so that later steps can load or overwrite the exact file.
					packageMetaData.FilePath = file;
					list.Add(packageMetaData);
				}
				catch (Exception e)
				{
					this.Logger.LogWarning(e, e.Message);
					// An unreadable file still appears as an Unreadable entry named after the
					// file; its Guid is the path's string hash code, not a package id.
					var packageMetaData = new PackageMetadata
					{
						Name = Path.GetFileName(file),
						Status = PackageMetadata.PackageStatus.Unreadable,
						Guid = file.GetHashCode().ToString()
					};
					list.Add(packageMetaData);
				}
			}
			return list;
		}

		/// <summary>
		/// A null package counts as incomplete, so ShouldBePublished rejects components missing
		/// from the model.
		/// </summary>
		private bool IsComplete(PackageMetadata package)
		{
			return package != null && package.Status != PackageMetadata.PackageStatus.Incomplete &&
			       package.Status != PackageMetadata.PackageStatus.Missing;
		}

		/// <summary>
		/// Returns true when both are null or their ModelPackageInfo compares equal with ==, and
		/// false when exactly one is null; callers read true as "same".
		/// </summary>
		private bool PropertyChanged(PackageMetadata? oldValue, PackageMetadata? newValue)
		{
			if (oldValue == null && newValue == null)
			{
				return true;
			}

			if (oldValue == null)
			{
				return false;
			}

			if (newValue == null)
			{
				return false;
			}

			return oldValue.ModelPackageInfo == newValue.ModelPackageInfo;
		}

		/// <summary>
		/// Loads base packages as target and repository packages as source into temporary
		/// revisions, then compares base, the current cleaned model and the repository, restricted
		/// to the installed packages plus both loaded sets.
		/// </summary>
		private void CompareSelectedPackages(ComponentSet componentMetadataCatalog,
			IPackagerAlraNexInteraction packagerLemondTreeInteraction)
		{
			if (!componentMetadataCatalog.AnyComponentsStored())
			{
				return;
			}
			List<PackageMetadata> sourcePackages = componentMetadataCatalog.ListRepositoryPackages().ToList();
			List<PackageMetadata> targetPackages = componentMetadataCatalog.ListBasePackages().ToList();
			// Taken before LoadPackages, which resets the repository to the model revision after
			// each load.
			ObjectId modelRevision = this.Repository.GetCleanedView(this.Repository.WeltaTroFacade.ModelView).CurrentRevision;

			List<Identifier> installedPackages = this.Repository.InstalledPackageMetadata.Values.SelectMany(x => x.ModelPackageInfo.EaPackageAttributeVersions.Select(x => x.Key)).ToList();
			this.LoadPackages(targetPackages, out ObjectId targetRepositoryId, out var targetSubTreeFilter);
			this.LoadPackages(sourcePackages, out ObjectId selectedRepositoryId, out var selectedSubTreeFilter);

			var Filter = this.MergePackageFilter(installedPackages, targetSubTreeFilter, selectedSubTreeFilter);

			// Arguments follow the interaction's order: repository, base revision, model revision
			// with its alias, then the other revision with its alias and the package filter.
			packagerLemondTreeInteraction.Compare(this.Repository.IntermediateRepository, targetRepositoryId, modelRevision, Resource.MergeAliasModel, selectedRepositoryId, Resource.MergeAliasRepository, Filter);

		}

		/// <summary>
		/// Compares the current model with the base copies, passing the model revision both as base
		/// and as one side.
		/// </summary>
		private void CompareWorkingModelWithBase(ComponentSet packagesToBeReverted,
			IPackagerAlraNexInteraction packagerAlraNexInteraction)
		{
			if (!packagesToBeReverted.AnyComponentsStored())
			{
				return;
			}
			List<PackageMetadata> targetPackages = packagesToBeReverted.ListBasePackages().ToList();
			ObjectId modelRevision = this.Repository.GetCleanedView(this.Repository.WeltaTroFacade.ModelView).CurrentRevision;

			List<Identifier> installedEaPackages = this.Repository.InstalledPackageMetadata.Values.SelectMany(x => x.ModelPackageInfo.EaPackageAttributeVersions.Select(x => x.Key)).ToList();
			this.LoadPackages(targetPackages, out ObjectId baseRepositoryId, out var baseSubTreeFilter);

			var filter = this.MergePackageFilter(installedEaPackages, baseSubTreeFilter);

			packagerAlraNexInteraction.Compare(this.Repository.IntermediateRepository, modelRevision, modelRevision, Resource.MergeAliasModel, baseRepositoryId, Resource.MergeAliasInstalled, filter);
		}

		/// <summary>
		/// Merges updated components with the base as ancestor, the model as one side and the
		/// repository as the other; an empty set returns Failure without loading anything.
		/// </summary>
		private AlraNex.DiffAndMerge.DataContracts.MergeResult AddOrUpdatePackages(ComponentSet components,
			IPackagerAlraNexInteraction packagerAlraNexInteraction, Dictionary<string, bool> readOnlyOverrides)
		{
			if (!components.AnyComponentsStored())
			{
				return AlraNex.DiffAndMerge.DataContracts.MergeResult.Failure;
			}
			List<PackageMetadata> repositoryPackages = components.ListRepositoryPackages().ToList();
			List<PackageMetadata> basePackages = components.ListBasePackages().ToList();
			ObjectId modelRevision = this.Repository.GetCleanedView(this.Repository.WeltaTroFacade.ModelView).CurrentRevision;

			List<Identifier> installedPackages = this.Repository.InstalledPackageMetadata.SelectMany(x => x.Value.ModelPackageInfo.EaPackageAttributeVersions.Select(y => y.Key)).ToList();
			// Both loads use the read-only overrides, so merged packages get the same read-only
			// flags that a direct import would give.
			this.LoadPackages(basePackages, out ObjectId baseRevision, out var baseFilter, readOnlyOverrides);
			this.LoadPackages(repositoryPackages, out ObjectId repositoryRevision, out var repositoryFilter, readOnlyOverrides);

			var filter = this.MergePackageFilter(installedPackages, baseFilter, repositoryFilter);

			return packagerAlraNexInteraction.Merge(this.Repository.IntermediateRepository, baseRevision, modelRevision,
				Resource.MergeAliasModel, repositoryRevision, Resource.MergeAliasRepository, filter, ModelConnectionInfo);
		}

		/// <summary>
		/// Exports each selected component, writes the package file to its repository path and a
		/// copy to the base directory; when repository and model both differ from base, a merge
		/// must succeed first or the component is skipped. The model is saved only when no salt is
		/// given.
		/// </summary>
		public AlraNex.DiffAndMerge.DataContracts.MergeResult Publish(string[] componentGuids,
			IPackagerAlraNexInteraction packagerAlraNexInteraction,
			Dictionary<string, RepositoryPath> repositoryPathOverrides = null, string releaseNotes = "",
			bool invalidateCache = false, bool forcePathOverrides = false, string salt = null)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
				}

				ComponentSet selectedComponents =
					GetRepositoryPackagesFromComponents().GetComponentsForIds(componentGuids);
				// With forcePathOverrides, or when overrides are given and nothing was found with
				// the configured paths, the component set is rebuilt after replacing the
				// configured paths.
				if (forcePathOverrides || (repositoryPathOverrides != null && !selectedComponents.AnyComponentsStored()))
				{
					// We try it again, but this time with path overrides set
					selectedComponents = this.DefineRepositoryPaths(componentGuids, repositoryPathOverrides);
				}

				if (!selectedComponents.AnyComponentsStored())
				{
					return AlraNex.DiffAndMerge.DataContracts.MergeResult.Failure;
				}
				RepositoryPath internalRepositoryPath = this.GetCorrentBaseRepoPathOrDefault();

				foreach (string componentId in componentGuids)
				{
					ComponentMetadata package = selectedComponents.GetComponent(componentId);
					PackageMetadata packageMetadataModel = package.ModelPackageMetadata;
					PackageMetadata packageMetadataRepo = package.RepositoryPackageMetadata;
					PackageMetadata packageMetadataBase = package.BasePackageMetadata;
					// A merge is needed only when both repository and model info differ from the
					// base, meaning both sides have moved since the last import.
					if (packageMetadataRepo != null && packageMetadataBase != null &&
					    packageMetadataRepo.ModelPackageInfo != packageMetadataBase.ModelPackageInfo &&
					    packageMetadataModel.ModelPackageInfo != packageMetadataBase.ModelPackageInfo)
					{
						ObjectId baseRevision = this.Repository.GetCleanedView(this.Repository.WeltaTroFacade.ModelView).CurrentRevision;
						List<Identifier> installedPackages = this.Repository.InstalledPackageMetadata.SelectMany(x => x.Value.ModelPackageInfo.EaPackageAttributeVersions.Select(x => x.Key)).ToList();

						// Base and repository packages are loaded into temporary revisions; the
						// repository is reset after each load, so only the returned revision ids
						// are used afterwards.
						LoadPackages(new SingleElementList<PackageMetadata>(packageMetadataBase), out ObjectId sourceRepositoryRevision,
							out List<Identifier> sourceFilter);
						LoadPackages(new SingleElementList<PackageMetadata>(packageMetadataRepo), out ObjectId targetRepositoryRevision,
							out List<Identifier> targetFilter);

						// The first export exists only to provide the model revision for the
						// merge; the export after the merge is what gets written.
						var modelPackageExport = this.Repository.Export(packageMetadataModel, true);
						if (!string.IsNullOrWhiteSpace(salt))
						{
							modelPackageExport = this.AnonymizePackage(modelPackageExport, salt);
							this.Repository.UpdatePackageContext(modelPackageExport);
						}

						modelPackageExport.PackageMetadata.ReleaseNotes = releaseNotes;
						List<Identifier> allEaPackages = this.MergePackageFilter(sourceFilter, targetFilter,
							modelPackageExport.PackageMetadata.ModelPackageInfo.EaPackageAttributeVersions.Select(x => x.Key));

						AlraNex.DiffAndMerge.DataContracts.MergeResult mergeResult = packagerAlraNexInteraction.Merge(
							this.Repository.IntermediateRepository, sourceRepositoryRevision,
							modelPackageExport.ExportedModel, "Current Model", targetRepositoryRevision, "Repository",
							allEaPackages,
							ModelConnectionInfo);
						this.Logger.LogInformation($"MergeResult: {(int)mergeResult}");
						// A failed, cancelled or fatal merge skips this component only; the loop
						// continues with the next, and the method still returns Success at the
						// end.
						if (mergeResult != AlraNex.DiffAndMerge.DataContracts.MergeResult.Success)
						{
							this.Logger.LogInformation(
								"MergeResult does not indicate success. Skipping writing the component files.");
							continue;
						}
					}

					{
						// Exported again after a possible merge so the package file reflects any
						// merge result applied to the model.
						var modelPackageExport = this.Repository.Export(packageMetadataModel, true);

						if (!string.IsNullOrWhiteSpace(salt))
						{
							modelPackageExport = this.AnonymizePackage(modelPackageExport, salt);
							this.Repository.UpdatePackageContext(modelPackageExport);
						}

						// Persisted before creating the package so that metadata changes from the
						// export and anonymization are stored in the repository.
						this.Repository.Persist();
						modelPackageExport.PackageMetadata.ReleaseNotes = releaseNotes;
						PackageFile exporterResult =
							this.MpmsPackagerConfiguration.ExportPackageStrategy.CreatePackage(
								modelPackageExport.Repository, modelPackageExport.ExportedModel,
								modelPackageExport.PackageMetadata);

						RepositoryPath repositoryPath = null;
						if (repositoryPathOverrides != null && repositoryPathOverrides.ContainsKey(componentId))
						{
							repositoryPath = repositoryPathOverrides[componentId];
						}
						else
						{
							repositoryPath = GetRepositoryPath(package, internalRepositoryPath);
						}

						this.Logger.LogDebug("Target Repository:");
						this.LogPath(repositoryPath);
						// An existing repository file is overwritten in place, keeping its name
						// and location; otherwise the file goes to the chosen repository path
						// under the strategy's repository file name.
						if (packageMetadataRepo != null && File.Exists(packageMetadataRepo.FilePath))
						{
							exporterResult.CopyTo(packageMetadataRepo.FilePath, true);
						}
						else
						{
							this.CopyPackageFileToRepositoryPath(exporterResult, repositoryPath, exporterResult.RepoFileName);
						}

						var baseRepositoryPath = GetBaseRepoPathOfModel();
						this.Logger.LogDebug("Base Repository:");
						this.LogPath(baseRepositoryPath);
						// The base copy is what later comparisons use as ancestor, so it is
						// refreshed on every publish.
						this.CopyPackageFileToRepositoryPath(exporterResult, baseRepositoryPath,
							exporterResult.BaseFileName);
						// The temporary file is deleted after both copies exist.
						exporterResult.TempFile.Delete();
					}
				}
				if (string.IsNullOrWhiteSpace(salt))
				{
					this.Save();
				}
				return AlraNex.DiffAndMerge.DataContracts.MergeResult.Success;
			}
		}

		/// <summary>
		/// Replaces the package content of an export by copies whose identifiers derive from the salt
		/// and points the package spec at the new roots. Roots without an owner (models) keep their ids.
		/// </summary>
		private PackageExportResult AnonymizePackage(PackageExportResult packageExport, string salt)
		{
			// Works on a view of the exported revision, so the model revision is not changed by
			// the replacement.
			IModelView view = packageExport.Repository.GetView(packageExport.ExportedModel, null);
			var spec = Spec.PackageSpec.Get(this.LoggerFactory, MelteBex.WeltaTro.Facade.WeltaTroFacadeFactory.CreateFacade(view, false),
				this.MpmsRepositoryConfiguration.LocationStrategy.SpecNamingStrategy);
			List<ModelDependency> dependencies = this.Repository.GetPackageModelElements(packageExport.PackageGuid).ToList();
			// Only dependency targets that have an owner are replaced; their salted copies get new
			// identifiers, returned as old-to-new pairs.
			IDictionary<Identifier, Identifier> replacements = view.ReplaceObjectsBySaltedCopies(salt,
				dependencies.Select(x => x.Target).Where(x => view.GetOwner(x) != null).ToArray());
			// Linked elements in the spec are rewritten with the new ids, keeping the original id
			// for targets that were not replaced; nothing happens when no spec is found.
			spec?.UpdateLinkedElements(dependencies
				.Select(x => new ModelDependency(replacements.TryGetValue(x.Target, out Identifier id) ? id : x.Target, x.HintName)).ToArray());

			ObjectId revision = view.CurrentRevision;
			// The root is the object of the commit entry at the new revision, or null when the
			// object is not a commit entry.
			string root = (packageExport.Repository.GetObject(revision) as MelteBex.WeltaTro.Contracts.ObjectStore.CommitEntry)?.Object.ToString();
			return new PackageExportResult(packageExport.PackageGuid, revision, packageExport.AdditionalModelElements,
				packageExport.PackageMetadata, packageExport.Repository, root, packageExport.LastImportedId);
		}

		/// <summary>
		/// A single override replaces the configured repository paths and saves the model before
		/// the set is rebuilt; any other count yields an empty set, which makes Publish return
		/// Failure.
		/// </summary>
		private ComponentSet DefineRepositoryPaths(string[] componentIds,
			Dictionary<string, RepositoryPath> repositoryPathOverrides)
		{
			ComponentSet selectedComponents;
			if (repositoryPathOverrides.Count == 1)
			{
				// we try it again, but now we set the repo paths configuration with the given override ones
				SetRepositoryPaths(repositoryPathOverrides.Values.ToArray());
				selectedComponents = this.GetRepositoryPackagesFromComponents().GetComponentsForIds(componentIds);
			}
			else
			{
				selectedComponents = new ComponentSet();
			}

			return selectedComponents;
		}

		/// <summary>
		/// New components are imported directly, existing ones are merged, then the model is saved,
		/// installed packages are set read-only and each repository file is copied into the base
		/// directory.
		/// </summary>
		public AlraNex.DiffAndMerge.DataContracts.MergeResult Import(string[] componentGuids,
			IPackagerAlraNexInteraction packagerAlraNexInteraction, Dictionary<string, bool> readOnlyOverrides = null,
			bool invalidateCache = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
				}

				ComponentSet availableComponents =
					GetRepositoryPackagesFromComponents().GetComponentsForIds(componentGuids);
				ComponentSet toBeAdded = availableComponents.Filter(this.IsToBeAdded);
				ComponentSet toBeUpdated = availableComponents.Filter(this.IsToBeUpdated);

				// Runs even when nothing needs an update, then returning Failure; that value only
				// reaches the caller when no component was selected.
				AlraNex.DiffAndMerge.DataContracts.MergeResult importResult = this.AddOrUpdatePackages(toBeUpdated, packagerAlraNexInteraction, readOnlyOverrides);
				if (toBeAdded.AnyComponentsStored())
				{
					this.AddPackages(toBeAdded, readOnlyOverrides);
				}

				Repository.Persist();
				this.Save();
				// Applied after Save, to the in-memory model view.
				ModelRepository.SetInstalledPackagesReadOnly(Repository.WeltaTroFacade.ModelView);
				this.EnsureDirectoryExists(GetBaseRepoPathOfModel());
				foreach (PackageMetadata metadataToBeImported in availableComponents.ListRepositoryPackages())
				{
					// The base copies written here are what later comparisons use as ancestor for
					// these components.
					File.Copy(metadataToBeImported.FilePath, GetBaseRepoFilePath(metadataToBeImported), true);
				}

				// Any selected component makes the result Success, whatever the merge returned.
				return availableComponents.AnyComponentsStored() ? AlraNex.DiffAndMerge.DataContracts.MergeResult.Success : importResult;
			}
		}

		/// <summary>
		/// A component without a repository file takes the given fallback path.
		/// </summary>
		private RepositoryPath GetRepositoryPath(ComponentMetadata package,
			RepositoryPath forAlternativeUseRepositoryPath)
		{
			return package.RepositoryPackageMetadata != null ? package.RepositoryPath : forAlternativeUseRepositoryPath;
		}
		/// <summary>
		/// Reimports the base copies of the selected components; an empty selection returns
		/// Failure.
		/// </summary>
		public AlraNex.DiffAndMerge.DataContracts.MergeResult Revert(string[] packageIds, bool invalidateCache = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
				}

				ComponentSet packagesToBeReverted =
					GetRepositoryPackagesFromComponents().GetComponentsForIds(packageIds);
				return RevertPackages(packagesToBeReverted);
			}
		}

		/// <summary>
		/// Serializes all installed package metadata, wrapped in a ValueBox, as indented JSON.
		/// </summary>
		public string ExportManifest(bool invalidateCache = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
				}

				var serialized = new ValueBox<Dictionary<string, PackageMetadata>.ValueCollection>(this.Repository.InstalledPackageMetadata.Values);
				var serializer = JsonSerializer.Create();
				using (var memoryStream = new MemoryStream())
				{
					// leaveOpen keeps the memory stream open after the writer is disposed, so it
					// can be rewound and read back.
					using (var streamWriter = new StreamWriter(memoryStream, System.Text.Encoding.UTF8, bufferSize: 1024,
						leaveOpen: true))
					{
						serializer.Formatting = Formatting.Indented;
						serializer.Serialize(streamWriter, serialized);
					}

					memoryStream.Seek(0, SeekOrigin.Begin);
					using (var streamReader = new StreamReader(memoryStream))
					{
						return streamReader.ReadToEnd();
					}
				}
			}
		}
		#endregion

		#region DependencyTree

		/// <summary>
		/// With invalidateCache the repository is reloaded and the tree rebuilt from it before the
		/// roots are returned.
		/// </summary>
		public ConcurrentBag<TreeNode> GetEaPackageTreeRoots(bool invalidateCache = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
					this.InvalidateTree();
				}

				return TreeRoots;
			}
		}

		/// <summary>
		/// Returns the live value collection of the node dictionary, which is replaced, not
		/// cleared, by a later rebuild.
		/// </summary>
		public ICollection<TreeNode> GetEaPackageTree(bool invalidateCache = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
					this.InvalidateTree();
				}

				return TreeNodes.Values;
			}
		}

		/// <summary>
		/// With invalidateCache the package list for the context is also rebuilt, using showAll.
		/// </summary>
		public PackagerInfo GetPackagerInfo(ContextType contextType, bool invalidateCache = false,
			bool showAll = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
					this.UpdatePackageCache(contextType, showAll);
				}

				var result = new PackagerInfo()
				{
					HasRepository = AnyRepositoryPathIsSet(), HasAnyComponent = this.GetAllComponents().Count > 0,
				};

				return result;
			}
		}

		/// <summary>
		/// Returns the direct children of a node, each mapped to its entry in TreeNodes; an unknown
		/// key gives an empty list.
		/// </summary>
		public List<TreeNode> GetSubtree(string key)
		{
			lock (LockObject)
			{
				return TreeNodes.ContainsKey(key) ? TreeNodes[key].Children.Select(GetTreeNode).ToList() : new List<TreeNode>();
			}
		}

		public IEnumerable<RepositoryPath> GetRepositoryPaths(bool invalidateCache = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
				}

				return RepositoryPathConfiguration.LoadRepositoryPaths();
			}
		}

		/// <summary>
		/// When a cached list exists and no invalidation is requested, it is returned regardless of
		/// showAll.
		/// </summary>
		public List<ComponentMetadataDTO> GetPackages(ContextType contextType, bool invalidateCache = false,
			bool showAll = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.InvalidateCache();
				}

				if (invalidateCache || !packageCache.ContainsKey(contextType))
				{
					UpdatePackageCache(contextType, showAll);
				}

				return packageCache[contextType];
			}
		}

		/// <summary>
		/// Collects the model packages of all components, optionally adding their ancestors and
		/// descendants, for example so callers can tell which packages are already covered.
		/// </summary>
		public HashSet<Identifier> GetAlreadyMappedEaPackages(bool includingAncestors = false,
			bool includingDescendants = false)
		{
			lock (LockObject)
			{
				var mapped = new HashSet<Identifier>();

				foreach (Identifier eaPackages in GetAllComponents()
					         .SelectMany(GetEaPackagesIdsOfComponent))
				{
					mapped.Add(eaPackages);
					if (includingAncestors)
					{
						mapped.UnionWith(GetAncestors(eaPackages));
					}

					if (includingDescendants)
					{
						mapped.UnionWith(GetDescendants(eaPackages.Id));
					}
				}

				return mapped;
			}
		}
		#region Dependency Graph

		/// <summary>
		/// Replaces the selection with the clicked ids that the graph knows as a node or component;
		/// unknown ids are dropped, and null or empty input clears the selection.
		/// </summary>
		public void DiagramClick(string[] clickedIds)
		{
			lock (LockObject)
			{
				DependencyGraph.SelectedOnDiagram.Clear();
				if (clickedIds?.Any() == true)
				{
					foreach (string clickedId in clickedIds)
					{
						if (DependencyGraph.HasNode(clickedId) || DependencyGraph.HasComponent(clickedId))
						{
							DependencyGraph.SelectedOnDiagram.Add(clickedId);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns SVG for the current graph or an empty string when it has no nodes; without
		/// invalidateCache the filter, theme and dependency flag are ignored and the existing graph
		/// is rendered.
		/// </summary>
		public string GetDiagram(bool showDependencies, string filter, SharedConstants.Theme appliedTheme,
			bool invalidateCache = false)
		{
			lock (LockObject)
			{
				if (invalidateCache)
				{
					this.UpdateDependencyGraph(showDependencies, appliedTheme, filter);
				}

				return DependencyGraph.Nodes.Any() ? DependencyGraph.RenderSvg() : "";
			}
		}

		/// <summary>
		/// Get a set of all dependencies for the given packages
		/// </summary>
		/// <param name="contextType"></param>
		/// <param name="packageIds"></param>
		/// <returns></returns>
		public HashSet<string> GetDependencies(ContextType contextType, string[] packageIds)
		{
			var resolvedDependencies = new HashSet<string>();
			var componentMetadataDtos = GetPackages(contextType);
			foreach (string packageId in packageIds)
			{
				// A new visited set per requested id means a component reachable from several
				// requested ids is searched again, while the shared result set stops repeated
				// recursion into targets already found.
				GetDependenciesRecursive(packageId, resolvedDependencies,
					new HashSet<string>(), componentMetadataDtos);
			}

			return resolvedDependencies;
		}
		#endregion
		#endregion


		#region DependencyGraph

		/// <summary>
		/// The repository builds the graph; metadata then adds a name and an owning component guid
		/// for every node.
		/// </summary>
		private DependencyGraph GetPackageDependencyGraph(params string[] componentIds)
		{
			var graph = Repository.GetPackageDependencyGraph(componentIds);

			graph.Metadata =
				GetDependencyMetadata(
					graph.Nodes.ToList()); //use the dependencies found in the dependency nodes plus the source and target maps Ids
			return graph;
		}
		private DependencyMetadata GetDependencyMetadata(List<Identifier> additionalIds)
		{
			// Loading every installed component's elements once gives both maps from the same
			// data.
			var tuples = this.GetDependentModelObjectTuplesByComponentGuid();
			var idsWithName = GetModelObjectNames(tuples, additionalIds);
			var idsToGuids = this.GetComponentGuids(tuples, additionalIds);

			return new DependencyMetadata(idsToGuids, idsWithName);
		}

		private Dictionary<Identifier, string> GetModelObjectNames(Dictionary<string, IEnumerable<Tuple<Identifier, IModelObject>>> tuples, List<Identifier> additionalIds)
		{
			// Names come first from the installed components' loaded elements; ids from the graph
			// that are not among them are loaded one by one.
			var idsWithName = tuples.SelectMany(x => x.Value).Distinct().Where(x => !string.IsNullOrEmpty(x.Item1.Id)).ToDictionary(x => x.Item1, x => x.Item2?.GetSafeName());
			foreach (Identifier id in additionalIds.Except(idsWithName.Keys).ToList())
			{
				idsWithName.Add(id, this.LoadModelObject(id.Id).GetSafeName());
			}

			return idsWithName;
		}
		/// <summary>
		/// Each id maps to the first component whose element list contains it, or to null when none
		/// does.
		/// </summary>
		private Dictionary<Identifier, string> GetComponentGuids(
			Dictionary<string, IEnumerable<Tuple<Identifier, IModelObject>>> tuples, List<Identifier> additionalIds)
		{
			//invert the dictionary to be able to link the packages to their guids
			Dictionary<Identifier, string> idsToGuids =
				additionalIds.ToDictionary(x => x,
					x => tuples.Where(y => y.Value.Any(z => Equals(z.Item1, x))).Select(y => y.Key).FirstOrDefault());
			return idsToGuids;
		}

		/// <summary>
		/// Loads every element of every installed component; cost grows with the total element
		/// count.
		/// </summary>
		private Dictionary<string, IEnumerable<Tuple<Identifier, IModelObject>>> GetDependentModelObjectTuplesByComponentGuid()
		{
			var results = this.Repository.InstalledPackageMetadata
				.Select(x => new Tuple<string, PackageMetadata>(x.Key, x.Value))
				.ToList();
			var tuples = new Dictionary<string, IEnumerable<Tuple<Identifier, IModelObject>>>();
			foreach (Tuple<string, PackageMetadata> result in results)
			{
				var foundDependencyObjects = GetPackageElementIds(result.Item1)
					.Select(x => new Tuple<Identifier, IModelObject>(x, LoadModelObject(x.Id))).ToArray();

				tuples[result.Item1] = foundDependencyObjects;
			}
			return tuples;
		}
		#endregion
		/// <summary>
		/// Children stored in a node are mapped back to the entry in TreeNodes with the same key.
		/// </summary>
		private TreeNode GetTreeNode(TreeNode key)
		{
			return this.TreeNodes[key.Key];
		}

		#region private misc methods

		/// <summary>
		/// Loads the model object with the given id.
		/// </summary>
		private IModelObject LoadModelObject(string id)
		{
			return Repository.WeltaTroFacade.GetModelObject(id);
		}

		private IMyPackage GetPackage(string id)
		{
			return Repository.WeltaTroFacade.GetModelObject(id) as IMyPackage;
		}

		/// <summary>
		/// When the graph metadata has no packages for the id, the id itself is tried as a model
		/// package; the result is never null.
		/// </summary>
		private IEnumerable<Identifier> GetEaPackageIds(DependencyGraph graph, string componentId)
		{
			IEnumerable<Identifier> eaPackageIds = graph.Metadata.GetEaPackageIdsByComponent(componentId);
			if (eaPackageIds == null || !eaPackageIds.Any())
			{
				IMyPackage package = GetPackage(componentId);
				if (package != null)
				{
					eaPackageIds = new SingleElementList<Identifier>(package.Identifier.Id);
				}
			}

			return eaPackageIds ?? Array.Empty<Identifier>();
		}

		/// <summary>
		/// Resolves the connection, rejects cloud connections, builds the versioning, location and
		/// package format strategies, sets the base directory under the temp path and loads the
		/// repository. Called from both constructors and by InvalidateCache, so a reload also
		/// resets any directory set earlier via SetBaseRepoDirectory.
		/// </summary>
		private void SetModelConnection(string connectionString, IIntermediateRepository injectedRepository)
		{
			this.ModelConnectionString = connectionString;
			this.ModelConnectionInfo =
				EaDbConnectionProvider.ResolveConnectionString(this.ModelConnectionString);
			if (this.ModelConnectionInfo.IsCloud)
			{
				throw new ArgumentException("Connections to cloud server are not supported.", "Packager");
			}

			var versioningStrategy = new StringVersionStrategy();
			// The location strategy passed to the original-location strategy is used for elements
			// that cannot be placed by original name.
			var fixedModelLocationStrategy = new FixedModelLocationStrategy(this.LoggerFactory, "Referenced Components",
				"MPMS Specification and Configuration", SpecNamingStrategy.NameAndGuid, true);
			var origModelLocationStrategy = new OriginalModelLocationStrategy(this.LoggerFactory, "MPMS Specification and Configuration",
				OriginalLocationStrategyMatching.Name, true, SpecNamingStrategy.NameAndGuid, fixedModelLocationStrategy);
			var packageFormatStrategy = new MpmsPackageFormatStrategy(this.LoggerFactory, true, false);

			this.MpmsRepositoryConfiguration = new ModelRepositoryConfiguration(versioningStrategy,
				origModelLocationStrategy);
			this.MpmsPackagerConfiguration = new PackagerConfiguration(versioningStrategy, packageFormatStrategy);
			SetBaseRepoDirectory(Path.Combine(Path.GetTempPath(), "ExampleVendor", "MPMS"));

			this.LoadRepositoryFromModel(injectedRepository);
		}

		private string GetBaseRepoDirectory()
		{
			return this.BaseRepoDirectory;
		}

		/// <summary>
		/// Opens the model read-only, builds and initializes the repository, records the root as
		/// last loaded revision and closes the connection; later writes reopen through Save.
		/// </summary>
		private void LoadRepositoryFromModel(IIntermediateRepository injectedRepository)
		{
			this.ModelData = this.ModelLoading.GetFactory(this.ModelConnectionString, ConnectionMode.ReadOnly, injectedRepository);

			this.Repository = new ModelRepository(this.LoggerFactory, this.ModelData.Repository, this.ModelData.WeltaTroFacade,
				this.MpmsRepositoryConfiguration);
			this.Repository.Initialize();

			this.LastLoadedRevisionId = this.ModelData.RootId;
			this.ModelData.CloseConnection();

			this.RepositoryPathConfiguration = new RepositoryPathStore(this.LoggerFactory, this.ModelData.WeltaTroFacade,
				this.MpmsRepositoryConfiguration);
		}

		/// <summary>
		/// Builds and stores the list for one context; any other context value throws and leaves
		/// the cache unchanged.
		/// </summary>
		private void UpdatePackageCache(ContextType contextType, bool showAll = false)
		{
			List<ComponentMetadataDTO> packages;
			switch (contextType)
			{
				case ContextType.Publish:
					packages = GetPackagesToPublish(showAll).ToList();
					break;
				case ContextType.Import:
					packages = GetPackagesToImport(showAll).ToList();
					break;
				case ContextType.Revert:
					packages = GetPackagesToRevert().ToList();
					break;
				default:
					throw new ArgumentOutOfRangeException("contextType");
			}

			packageCache[contextType] = packages;
		}

		private IEnumerable<ComponentMetadataDTO> GetPackagesDtos(IEnumerable<PackageMetadata> packageMetadatas,
			RepositoryPath repositoryPath = null)
		{
			return packageMetadatas.Select(x => GetPackageDto(x, repositoryPath));
		}

		/// <summary>
		/// The repository path is null unless a caller passes one.
		/// </summary>
		private ComponentMetadataDTO GetPackageDto(PackageMetadata package,
			RepositoryPath repositoryPath = null)
		{
			return new ComponentMetadataDTO(package, repositoryPath, this.GetPackageElementIds(package.Guid).ToList());
		}

		/// <summary>
		/// Reads the ProjectGUID tagged value from the usys_system element under the model root to
		/// name this model's base folder.
		/// </summary>
		private RepositoryPath GetBaseRepoPathOfModel()
		{
			IModelObject modelObject = this.Repository.WeltaTroFacade.GetModelObject(ReferenceData.Instance.Root.Id);

			// Each model keeps its base copies in a folder named by its ProjectGUID; a model without
			// a usys_system element or ProjectGUID (a .qeax file) gets the base directory itself.
			string projectGuid = ((IMyUmlElement)modelObject)
				.OwnedElements
				.FirstOrDefault(x => x.GetSafeName() == "usys_system" &&
				            x.HasStereotype("EA Specifics 1.0::usys_system", StringComparison.Ordinal))
				?.GetTaggedValueByName("ProjectGUID")
				.FirstOrDefault()?.Value;

			// Marked absolute, so GetFullRepositoryFilePath returns Location unchanged for the
			// base path.
			var repo = new RepositoryPath()
			{
				Alias = "BaseRepo", IsRelative = false, Location = Path.Combine(this.GetBaseRepoDirectory(), projectGuid ?? string.Empty)
			};
			this.Logger.LogDebug("GetBaseRepoPathOfModel result:");
			this.LogPath(repo);
			return repo;
		}

		private bool AnyRepositoryPathIsSet()
		{
			return this.RepositoryPathConfiguration.LoadRepositoryPaths().Any();
		}

		/// <summary>
		/// Absolute paths are returned as stored; relative ones are resolved against the directory
		/// of the connection string, so a Location of "../repo" with a model file in /data/model/
		/// gives /data/repo. Without a file connection an empty string is returned.
		/// </summary>
		private string GetFullRepositoryFilePath(RepositoryPath repositoryPath)
		{
			this.LogPath(repositoryPath);
			if (repositoryPath.IsRelative == false)
			{
				string path = repositoryPath.Location;
				this.Logger.LogDebug("GetAbsoluteRepositoryPath result: " + path);
				return path;
			}

			if (this.ModelConnectionInfo.IsFile)
			{
				string modelPath = this.GetModelDir();
				this.Logger.LogDebug("ModelPath: " + modelPath);
				string fullPath = Path.GetFullPath(Path.Combine(modelPath, repositoryPath.Location));
				this.Logger.LogDebug("GetAbsoluteRepositoryPath result: " + fullPath);
				return fullPath;
			}

			this.Logger.LogInformation("Could not determine repository path");
			return string.Empty;
		}

		private void LogPath(RepositoryPath repo)
		{
			if (repo == null)
			{
				return;
			}
			this.Logger.LogDebug($"RepositoryPath:");
			this.Logger.LogDebug($"Alias:" + repo.Alias);
			this.Logger.LogDebug($"Location:" + repo.Location);
			this.Logger.LogDebug($"IsRelative:{repo.IsRelative}");
		}

		/// <summary>
		/// Creates the target directory first and overwrites any file of the same name.
		/// </summary>
		private void CopyPackageFileToRepositoryPath(PackageFile exporterResult, RepositoryPath repositoryPath,
			string fileName)
		{
			this.EnsureDirectoryExists(repositoryPath);
			var fileInfo = new FileInfo(Path.Combine(this.GetFullRepositoryFilePath(repositoryPath), fileName));
			File.Copy(exporterResult.TempFile.FullName, fileInfo.FullName, true);
		}

		/// <summary>
		/// This extra method is used to really create the directories - even if they are empty.
		/// Important for exports - where automatically a Base Export is triggered
		/// </summary>
		/// <param name="repositoryPath"></param>
		private void EnsureDirectoryExists(RepositoryPath repositoryPath)
		{
			// Failures are logged, not thrown, so a later copy into the directory is where the
			// error surfaces.
			string absolueRepositoryPath = GetFullRepositoryFilePath(repositoryPath);
			try
			{
				if (!Directory.Exists(absolueRepositoryPath))
				{
					this.Logger.LogInformation(string.Format("Creating directory {0}", absolueRepositoryPath));
					Directory.CreateDirectory(absolueRepositoryPath);
				}
			}
			catch (Exception e)
			{
				this.Logger.LogWarning(e, "Ensure directory exists failed");
			}
		}

		/// <summary>
		/// For each base copy: remember the read-only state, remove the package from the model,
		/// load and import the base file with that state, persist and save. Any exception stops the
		/// loop and returns Fatal; packages handled before it stay reverted.
		/// </summary>
		private AlraNex.DiffAndMerge.DataContracts.MergeResult RevertPackages(
			ComponentSet packagesToBeReverted)
		{
			if (!packagesToBeReverted.AnyComponentsStored())
			{
				return AlraNex.DiffAndMerge.DataContracts.MergeResult.Failure;
			}

			var revertedPackages = packagesToBeReverted.ListBasePackages().ToList();
			try
			{
				foreach (PackageMetadata packageToBeReverted in revertedPackages)
				{
					bool readOnly = this.Repository.IsCurrentlyReadonly(packageToBeReverted.Guid);
					var file = new FileInfo(packageToBeReverted.FilePath);
					// Removing with true also deletes the package content from the model, so the
					// import recreates it from the base file.
					this.Repository.RemovePackage(packageToBeReverted.Guid, true);
					ObjectId packageImportId =
						this.MpmsPackagerConfiguration.ExportPackageStrategy.LoadPackageIntoRepository(
							this.Repository.IntermediateRepository, file);
					this.Repository.Import(packageImportId, packageToBeReverted, readOnly);
					this.Repository.Persist();
					this.Save();
				}
			}
			catch (Exception e)
			{
				this.Logger.LogError(e, "Error during revert.");
				return AlraNex.DiffAndMerge.DataContracts.MergeResult.Fatal;
			}

			return AlraNex.DiffAndMerge.DataContracts.MergeResult.Success;
		}

		/// <summary>
		/// Concatenates all given id lists in order, keeping duplicates.
		/// </summary>
		private List<Identifier> MergePackageFilter(params IEnumerable<Identifier>[] filter)
		{
			var list = new List<Identifier>();
			foreach (IEnumerable<Identifier> identifiers in filter)
			{
				list.AddRange(identifiers);
			}

			return list;
		}

		/// <summary>
		/// Imports each package file into the repository to produce a revision that contains them,
		/// returns that revision and the packages' model ids, then resets the repository to the
		/// model revision so the model itself is left as it was.
		/// </summary>
		private void LoadPackages(IEnumerable<PackageMetadata> packageMetadata,
			out ObjectId repositoryModelRevision, out List<Identifier> filter,
			Dictionary<string, bool> readOnlyOverrides = null)
		{
			ObjectId currentModelRevision =
				this.Repository.GetCleanedView(this.Repository.WeltaTroFacade.ModelView).CurrentRevision;
			filter = new List<Identifier>();
			try
			{
				foreach (PackageMetadata package in packageMetadata)
				{
					var file = new FileInfo(package.FilePath);

					ObjectId packageId =
						this.MpmsPackagerConfiguration.ExportPackageStrategy.LoadPackageIntoRepository(
							this.Repository.IntermediateRepository, file);

					filter.AddRange(package.ModelPackageInfo.EaPackageAttributeVersions.Select(x => x.Key));

					this.Repository.Import(packageId, package, this.IsPackageSetToReadOnly(package, readOnlyOverrides));
				}

				var packagerCleanedView = this.Repository.GetCleanedView(this.Repository.WeltaTroFacade.ModelView);

				repositoryModelRevision = packagerCleanedView.CurrentRevision;
			}
			finally
			{
				// In finally, so a failed load still leaves the repository at the model revision.
				this.Repository.ResetToData(currentModelRevision);
			}
		}

		/// <summary>
		/// An override for the package guid takes precedence over the flag stored in the package.
		/// </summary>
		private bool IsPackageSetToReadOnly(PackageMetadata package, Dictionary<string, bool> readOnlyOverrides)
		{
			if (readOnlyOverrides != null && readOnlyOverrides.ContainsKey(package.Guid))
			{
				return readOnlyOverrides[package.Guid];
			}

			return package.ReadOnly;
		}

		/// <summary>
		/// Returns the first configured repository path, or null when none is configured.
		/// </summary>
		private RepositoryPath GetCorrentBaseRepoPathOrDefault()
		{
			foreach (RepositoryPath repositoryPath in this.RepositoryPathConfiguration.LoadRepositoryPaths().ToList())
			{
				return repositoryPath;
			}

			return null;
		}

		/// <summary>
		/// Returns as soon as the component with the key has been handled, and does nothing for
		/// keys with no matching DTO.
		/// </summary>
		private void GetDependenciesRecursive(string key, HashSet<string> resolvedDependencies,
			HashSet<String> searchedOnes, List<ComponentMetadataDTO> componentMetadataDtos)
		{
			if (searchedOnes.Contains(key))
			{
				return;
			}

			searchedOnes.Add(key);

			foreach (ComponentMetadataDTO componentMetadataDto in componentMetadataDtos)
			{
				if (componentMetadataDto.Guid != key)
				{
					continue;
				}

				foreach (string item in componentMetadataDto.Dependencies.Select(x => x.Target))
				{
					if (resolvedDependencies.Add(item))
					{
						this.GetDependenciesRecursive(item, resolvedDependencies, searchedOnes,
							componentMetadataDtos);
					}
				}

				return;
			}
		}

		private IEnumerable<Identifier> GetEaPackagesIdsOfComponent(ComponentMetadataDTO component)
		{
			return this.GetPackageElementIds(component.Guid);
		}

		/// <summary>
		/// Builds a new graph of all components, keeps the previous selection, marks components
		/// that match no filter term as filtered out, and only then replaces the stored graph.
		/// </summary>
		private void UpdateDependencyGraph(
			bool showPackageDependencies,
			SharedConstants.Theme applied,
			string filter = null)
		{
			lock (LockObject)
			{
				List<string> selected = this.p_DependencyGraph?.SelectedOnDiagram;
				var allComponents = this.GetAllComponents();
				var graph = this.GetPackageDependencyGraph(allComponents.Select(x => x.Guid).ToArray());
				var p_DependencyGraph = new MpmsDependencyGraph(this.LoggerFactory);

				//Transfer the selection to the new dependency graph
				if (selected != null)
				{
					p_DependencyGraph.SelectedOnDiagram = selected;
				}

				//Add the filter
				p_DependencyGraph.FilteredOut.Clear();
				// A component stays visible when the trimmed filter matches its status, name, a
				// package id, a model package id or name, or is part of the word "Missing" or
				// "Incomplete" for components in that state; the filter "iss" keeps every
				// component that has an unnamed package.
				if (!string.IsNullOrWhiteSpace(filter))
				{
					filter = filter.Trim();

					foreach (var component in allComponents)
					{
						bool aliasMissing = false,
							aliasMayBeIncomplete = false;

						if (component.Status == PackageMetadata.PackageStatus.Incomplete ||
						    component.Status == PackageMetadata.PackageStatus.Missing)
						{
							aliasMissing = "Missing".Contains(filter,
								StringComparison.InvariantCultureIgnoreCase);
						}

						if (component.Status == PackageMetadata.PackageStatus.Incomplete)
						{
							aliasMayBeIncomplete = "Incomplete".Contains(filter,
								StringComparison.InvariantCultureIgnoreCase);
						}

						int countMissing = 0,
							countExisting = 0;
						foreach (Identifier aliasId in component.EaPackages)
						{
							// A package with no name in the graph metadata counts as missing; a
							// mix of missing and named packages also counts as incomplete.
							if (string.IsNullOrEmpty(graph.Metadata.GetEaPackageName(aliasId)))
							{
								aliasMissing = "Missing".Contains(filter,
									StringComparison.InvariantCultureIgnoreCase);
								countMissing++;
							}
							else
							{
								countExisting++;
							}

							if (countMissing > 0 && countExisting > 0)
							{
								aliasMayBeIncomplete = "Incomplete".Contains(filter,
									StringComparison.InvariantCultureIgnoreCase);
							}
						}

						bool matchStatus = component.Status.ToString().Contains(filter,
							StringComparison.InvariantCultureIgnoreCase),
							matchName = component.Name.Contains(filter,
								StringComparison.InvariantCultureIgnoreCase),
							matchComponent = component.EaPackages.Any(child =>
								child.Id.Contains(filter, StringComparison.InvariantCultureIgnoreCase)),
							matchModelPackage = component.EaPackages
								.Select(x => this.GetPackage(x.Id))
								.Where(x => x != null)
								.Any(x => x.Identifier.Id.Contains(filter,
									          StringComparison.InvariantCultureIgnoreCase)
								          || x.Name.Contains(filter, StringComparison.InvariantCultureIgnoreCase));

						if (!aliasMissing && !aliasMayBeIncomplete
						                  && !matchStatus
						                  && !matchName
						                  && !matchComponent
						                  && !matchModelPackage)
						{
							p_DependencyGraph.FilteredOut.Add(component.Guid);
						}
					}
				}

				p_DependencyGraph.Set(graph,
					allComponents,
					showPackageDependencies,
					applied);

				this.p_DependencyGraph = p_DependencyGraph;
			}
		}
		#region tree
		/// <summary>
		/// Reloads the repository and repository paths from the connection; the package cache, tree
		/// and diagram are not cleared here.
		/// </summary>
		private void InvalidateCache()
		{
			lock (LockObject)
			{
				this.SetModelConnection(this.ModelConnectionString, this.injectedRepository);
			}
		}

		/// <summary>
		/// Builds the tree only when both collections are empty, from root packages minus the
		/// special folders, recursing through owned packages and models.
		/// </summary>
		private void EnsureTreeIsFilled()
		{
			lock (LockObject)
			{
				if (p_TreeNodes != null && p_TreeRoots != null)
				{
					return;
				}
				p_TreeNodes = new ConcurrentDictionary<Identifier, TreeNode>();
				p_TreeRoots = new ConcurrentBag<TreeNode>();

				foreach (IMyPackage rootPackage in GetRootPackagesWithoutSpecialFolders())
				{
					TreeNode idTreeNode = GetOrAdd(rootPackage, p_TreeNodes);
					p_TreeRoots.Add(idTreeNode);
				}
			}
		}

		private ConcurrentBag<TreeNode> p_TreeRoots;

		/// <summary>
		/// Skips null entries and root packages whose names appear in the special folder list.
		/// </summary>
		private List<IMyPackage> GetRootPackagesWithoutSpecialFolders()
		{
			var packages = new List<IMyPackage>();
			foreach (IMyPackage rootPackage in GetRootPackages())
			{
				if (rootPackage == null)
				{
					continue;
				}

				if (!PackageFolders.SpecialFolders.Contains(rootPackage.Name))
				{
					packages.Add(rootPackage);
				}
			}

			return packages;
		}

		/// <summary>
		/// A node without children yields its own key; otherwise each child key is yielded followed
		/// by that child's descendants. An unknown key yields nothing.
		/// </summary>
		public IEnumerable<Identifier> GetDescendants(string key)
		{
			lock (LockObject)
			{
				if (TreeNodes.ContainsKey(key))
				{
					if (TreeNodes[key].Children.Count == 0)
					{
						yield return key;
					}
					else
					{
						foreach (TreeNode child in TreeNodes[key].Children)
						{
							yield return child.Key;
							foreach (Identifier desc in this.GetDescendants(child.Key))
							{
								yield return desc;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds immediately, so the next reader sees a tree from the current repository.
		/// </summary>
		private void InvalidateTree()
		{
			lock (LockObject)
			{
				this.p_TreeRoots = null;
				p_TreeNodes = null;
				this.EnsureTreeIsFilled();
			}
		}
		/// <summary>
		/// Creates a node for the element, titled with its stereotype when present, for example
		/// stereotype "x" and name "Y" give "«x» Y", and recursively adds only owned models and
		/// packages as children with Parent set.
		/// </summary>
		private static TreeNode GetOrAdd(IMyUmlElement element, ConcurrentDictionary<Identifier, TreeNode> nodes)
		{
			var idTreeNode = new TreeNode()
			{
				Key = element.Identifier.Id,
				Title = element.GetSafeName()
			};
			if (!string.IsNullOrWhiteSpace(element.StereotypeString))
			{
				idTreeNode.Title = "«" + element.StereotypeString + "» " + element.GetSafeName();
			}
			// TryAdd keeps the first node stored for a key.
			nodes.TryAdd(idTreeNode.Key, idTreeNode);

			foreach (IMyUmlElement child in element.OwnedElements)
			{
				if (child is not IMyModel && child is not IMyPackage)
				{
					continue;
				}

				TreeNode node = GetOrAdd(child, nodes);
				idTreeNode.Children.Add(node);
				node.Parent = idTreeNode.Key;
			}

			return idTreeNode;
		}

		private ConcurrentDictionary<Identifier, TreeNode> p_TreeNodes;
		private MpmsDependencyGraph p_DependencyGraph;
		#endregion
		#endregion
	}
}
