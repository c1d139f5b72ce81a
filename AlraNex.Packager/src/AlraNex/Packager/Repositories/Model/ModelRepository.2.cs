/*
 * Keeps an in-memory registry of packages keyed by GUID, where each entry holds the package
 * metadata, its top-level model elements and every identifier beneath them. Initialize fills the
 * registry from the spec store and builds a reference index and an ownership map over
 * Factory.ModelView. CreatePackages, UpdatePackage, RemovePackage and Import then change the
 * registry and the map, and afterwards recompute inter-package dependencies and each package's
 * status. Export builds a separate commit in the intermediate repository holding the package, the
 * reference data it needs and stub copies of external targets. Persist writes the registry back,
 * and the index and map stay null until Initialize has run.
 */
namespace AlraNex.Packager.Repositories.Model
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;

    using AlraNex.Packager.Exceptions;
    using AlraNex.Packager.Metadata;
    using AlraNex.Packager.ModelLocation;
    using AlraNex.Packager.Spec;

    using MelteBex.DataModels.MyUml.BuiltInQueries;
    using MelteBex.DataModels.MyUml.Factory;
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.Profiles;
    using MelteBex.WeltaTro;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.ErrorHandling;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Contracts.ModelReaders;
    using MelteBex.WeltaTro.Contracts.ObjectStore;
    using MelteBex.WeltaTro.Extensions;
    using MelteBex.WeltaTro.Facade.MyUml;
    using MelteBex.WeltaTro.Facades;
    using MelteBex.WeltaTro.ModelViews;

    using Microsoft.Extensions.Logging;

    #endregion

    public sealed partial class ModelRepository
    {
        #region constants
        /// <summary>
        /// Identifier of the package named "MPMS" that ExportInternal creates under the temporary
        /// export root; the package's top-level elements that are not models are moved into it.
        /// </summary>
        internal const string IntermediateLevelGuid = "{EA1D0A51-F03B-4840-ACBA-B41F592304EE}";

        /// <summary>
        /// ReplacePlaceholderName puts this in front of names and leaves a name that already starts
        /// with it unchanged.
        /// </summary>
        private const string PlaceholderPrefix = "[placeholder]";
        #endregion

        #region static fields
        /// <summary>
        /// Static, so every instance shares one logger; each constructor replaces it. The static
        /// SetInstalledPackagesReadOnly also uses it and finds it null until an instance has been
        /// constructed.
        /// </summary>
        private static ILogger logger;

        /// <summary>
        /// Also replaced by each constructor and passed to every spec store lookup, so all
        /// instances create spec stores with the factory of the last one constructed.
        /// </summary>
        private static ILoggerFactory loggerFactory;
        #endregion

        #region fields
        /// <summary>
        /// Maps a top-level package element, or a root gathered by CollectRootOwnership, to the set
        /// of elements collected as owned by it. The dictionary is immutable, so every change
        /// produces a new instance that is assigned back; RemovePackage compares instances by
        /// reference to report a change.
        /// </summary>
        private ImmutableDictionary<Identifier, HashSet<Identifier>> modelDependencies;

        /// <summary>
        /// Set only at the end of a successful Initialize and cleared by ResetToData, which makes
        /// Initialize a no-op after its first success.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Only Initialize takes this lock; no other method synchronizes on it.
        /// </summary>
        private readonly object initLocker;
        #endregion

        #region constructors and destructors

        /// <summary>
        /// The constructor does not read the model: the registry is empty, and the index and
        /// ownership map are null until Initialize runs.
        /// </summary>
        public ModelRepository(
            ILoggerFactory loggerFactory,
            IIntermediateRepository repository,
            IWeltaTroFactory factory,
            ModelRepositoryConfiguration configuration)
        {
            // Assigning the static fields here makes this instance's logger factory apply to all
            // existing instances as well.
            ModelRepository.loggerFactory = loggerFactory;
            ModelRepository.logger = loggerFactory.CreateLogger<ModelRepository>();
            this.IntermediateRepository = repository;
            this.Factory = factory;
            this.Configuration = configuration;

            this.packageMetadata = new Dictionary<string, PackageEntry>();
            this.isInitialized = false;
            this.initLocker = new object();
        }
        #endregion

        #region properties
        /// <summary>
        /// Name given to the placeholder root package that RemovePackage creates when content it
        /// deletes is still referenced from outside that content.
        /// </summary>
        public static readonly string PlaceholderRootName = "Placeholders";

        public IWeltaTroFactory Factory { get; private set; }

        public ModelRepositoryConfiguration Configuration { get; }

        /// <summary>
        /// Registry keyed by package GUID. Its values are PackageEntry structs, so an entry is
        /// changed by assigning a whole new entry to its key, never by editing a copy that was read
        /// out.
        /// </summary>
        private Dictionary<string, PackageEntry> packageMetadata { get; }

        /// <summary>
        /// Builds a new dictionary on each read, so adding or removing keys in it does not reach
        /// the registry. The PackageMetadata objects in it are the same instances the registry
        /// holds, because ToDictionary copies references.
        /// </summary>
        public Dictionary<string, PackageMetadata> InstalledPackageMetadata => packageMetadata.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Metadata);

        public IIntermediateRepository IntermediateRepository { get; }
        #endregion

        #region properties
        /// <summary>
        /// Index of references between model elements, built from Factory.ModelView. Initialize,
        /// Export and Import rebuild it so it matches the view at that moment; it answers
        /// dependency, dependent, reference and ownership queries.
        /// </summary>
        private DependencyIndex packageDependencyGraph { get; set; }
        #endregion

        #region public methods

        /// <summary>
        /// The order of steps matters: the index must exist before ownership is collected and
        /// statuses are computed, and the registry must be filled from the specs before those
        /// per-package steps can find any package.
        /// </summary>
        public void Initialize()
        {
            lock (initLocker)
            {
                if (isInitialized)
                {
                    return;
                }

                // The whole initialization runs under the lock and the flag is set only once it has
                // finished, so a concurrent caller waits for it and a failed run is repeated on the
                // next call.

                logger.LogInformation("Initializing Model Repository");
                var stopwatch = new Stopwatch();
                stopwatch.Start();

                // Only errors of category ModelStructure stop initialization; errors of any other
                // category are tolerated.
                var modelErrors = IntermediateRepository.GetModelErrors(Factory.ModelView.CurrentRevision);
                if (modelErrors.Any(errorInstance => errorInstance.Error.Category == Category.ModelStructure))
                {
                    throw new ModelExportException("Model has fatal inconsistencies, this is not allowed.", IntermediateRepository, Factory.ModelView);
                }

                packageDependencyGraph = new DependencyIndex(Factory.ModelView);
                // Starts the ownership map from the model roots, passing a predicate that is false
                // for every element.
                this.modelDependencies = this.packageDependencyGraph.CollectRootOwnership(Factory, element => false);

                var specStore = Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory);

                if (specStore != null)
                {
                    var packageSpecs = specStore.ReadSpecs();
                    foreach (var spec in packageSpecs)
                    {
                        var metadata = spec.ReadMetadata();
                        // Keeps only the spec's model dependencies that belong to this package
                        // GUID; these become the package's top-level elements.
                        var modelDependency = ModelDependencyFilter.ForPackage(spec.ReadModelDependencies(), metadata.Guid).ToArray();
                        // ElementIds holds every identifier beneath the top-level targets.
                        // IsInPackage, GetPackageMetadata and IsCurrentlyReadonly search this
                        // array, so nested elements count as package content.
                        var elementIds = Factory.ModelView.GetAllIdentifiers(modelDependency.Select(element => element.Target)).ToArray();
                        // A later spec with the same GUID replaces the entry written by an earlier
                        // one.
                        packageMetadata[metadata.Guid] =
                            new PackageEntry
                                {
                                    Metadata = metadata,
                                    ModelDependencies = modelDependency,
                                    ElementIds = elementIds
                                };
                    }
                }

                // The identifiers of every top-level element of every package are collected before
                // the loop. This lets each CollectOwnershipFor call see all package boundaries;
                // its predicate is true for the top-level element of any package.
                var packageGuids = packageMetadata.SelectMany(package => package.Value.ModelDependencies.Select(dependency => dependency.Target).Select(identifier => identifier.Id)).ToList();
                foreach (var packageMetadataItem in packageMetadata)
                {
                    var metadata = packageMetadataItem.Value;
                    foreach (var modelDependency in metadata.ModelDependencies)
                    {
                        // Each call returns a new map that adds ownership for one top-level
                        // target, and the result is passed into the next call.
                        this.modelDependencies = this.packageDependencyGraph.CollectOwnershipFor(
                            Factory,
                            this.modelDependencies,
                            modelDependency.Target,
                            element => packageGuids.Contains(element.Guid));
                    }
                }

                // Inter-package dependencies are derived first. The per-package status pass then
                // validates against the dependency lists just written.
                UpdatePackageStatus();
                RecalculateModelDependencyTree();

                stopwatch.Stop();
                logger.LogInformation("Finished initializing model repository in '{0:c}' with {1} Packages.", stopwatch.Elapsed, packageMetadata.Count);

                // This line is reached only when no step has thrown, so a failed run leaves the
                // flag false.
                isInitialized = true;
            }
        }


        /// <summary>
        /// Resets the model repository to the state of the corresponding commit with the given ObjectId. This function will override all cached data, to be used with caution.
        /// </summary>
        /// <param name="viewId">The ObjectId of the corresponding commit.</param>
        public void ResetToData(ObjectId viewId)
        {
            // The view is switched first so that Initialize reads specs and model errors at the
            // new revision. Clearing the registry drops packages whose specs do not exist there.
            Factory.ModelView.SwitchToRevision(viewId);
            packageMetadata.Clear();
            // Without resetting the flag, Initialize would return at once and the cleared registry
            // would stay empty.
            isInitialized = false;
            Initialize();
        }

        /// <summary>
        /// Retrieves the package metadata based on the given package identifier.
        /// </summary>
        /// <param name="modelPackageIdent">The identifier of the model package.</param>
        /// <returns>The package metadata associated with the specified model package identifier, or null if not found.</returns>
        public PackageMetadata GetPackageMetadata(Identifier modelPackageIdent)
        {
            if (modelPackageIdent == null)
            {
                return null;
            }

            // When no package contains the identifier, FirstOrDefault yields a default
            // PackageEntry whose Metadata is null, which produces the null result. When several
            // packages contain it, the first one in dictionary order wins.
            return packageMetadata.Values.FirstOrDefault(wrapper => wrapper.ElementIds.Contains(modelPackageIdent)).Metadata;
        }

        /// <summary>
        /// Determines whether the specified package is currently read-only.
        /// </summary>
        /// <param name="packageGuid">The GUID of the package to check.</param>
        /// <returns>True if the package is currently read-only, false otherwise.</returns>
        public bool IsCurrentlyReadonly(string packageGuid)
        {
            // An unknown GUID throws KeyNotFoundException from the indexer. Every element id of
            // the package is checked, nested ones included, and the first flags value holding the
            // read-only marker returns true.
            var package = packageMetadata[packageGuid];
            var commonView = IntermediateRepository.GetView(Factory.ModelView.CurrentRevision);
            foreach (var packageElement in package.ElementIds)
            {
                var intermediateObject = commonView.GetObject(packageElement);
                // The empty default means an element without the flags tagged value counts as
                // writable.
                var tagValue = intermediateObject.GetTagValue("EA Specifics 1.0::Flags", "");
                if (tagValue.Contains("ReadOnly=1;"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified model package identifier represents a package.
        /// </summary>
        /// <param name="modelPackageIdent">The model package identifier to check.</param>
        /// <returns>True if the specified model package identifier represents a package; otherwise, false.</returns>
        public bool IsPackage(Identifier modelPackageIdent)
        {
            // Only top-level targets count. An element nested inside a package gives false here,
            // although IsInPackage returns true for it.
            var isPackage = packageMetadata.Any(kvp => kvp.Value.ModelDependencies.Any(dependency => dependency.Target == modelPackageIdent));
            return isPackage;
        }

        /// <summary>
        /// Determines whether the specified model element is part of a package.
        /// </summary>
        /// <param name="modelElement">The model element to check.</param>
        /// <returns>True if the model element is part of a package; otherwise, false.</returns>
        public bool IsInPackage(Identifier modelElement)
        {
            // Searches every identifier beneath the top-level elements, so nested elements count
            // as well.
            return packageMetadata.Values.Any(wrapper => wrapper.ElementIds.Contains(modelElement));
        }

        /// <summary>
        /// Retrieves the model elements of a package with the specified ID.
        /// </summary>
        /// <param name="packageId">The ID of the package.</param>
        /// <returns>An enumerable collection of ModelDependency representing the model elements of the package.</returns>
        public IEnumerable<ModelDependency> GetPackageModelElements(string packageId)
        {
            // An unknown package id returns an empty list instead of throwing, so
            // GetCurrentModelPackageInfo yields empty info for it.
            if (!packageMetadata.TryGetValue(packageId, out var wrapper))
            {
                return new List<ModelDependency>(0);
            }

            return wrapper.ModelDependencies;
        }


        /// <summary>
        /// Retrieves the current package information of a Linked-Element package.
        /// </summary>
        /// <param name="packageGuid">The GUID of the package.</param>
        /// <returns>The current package information.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the packageGuid is null.</exception>
        public ModelPackageInfo GetCurrentModelPackageInfo(string packageGuid)
        {
            if (packageGuid == null)
            {
                throw new ArgumentNullException("packageGuid");
            }

            var elementIdPackageIdKeyValuePairs = new List<KeyValuePair<Identifier, ObjectId>>();
            foreach (var element in GetPackageModelElements(packageGuid))
            {
                // Pairs each top-level element with its cleaned oid. When the element cannot be
                // resolved, GetCleanedOid logs a warning and returns the uncleaned oid, which may
                // be ObjectId.Empty.
                elementIdPackageIdKeyValuePairs.Add(new KeyValuePair<Identifier, ObjectId>(element.Target, GetCleanedOid(Factory.ModelView, element.Target)));
            }

            var packageInfo = new ModelPackageInfo(elementIdPackageIdKeyValuePairs);
            return packageInfo;
        }

        /// <summary>
        /// Retrieves the last exported version of a package based on the package GUID.
        /// </summary>
        /// <param name="packageGuid">The GUID of the package.</param>
        /// <returns>The last exported version of the package.</returns>
        public string GetBaseVersionOfPackage(string packageGuid)
        {
            // Reads straight from the spec store rather than the registry, so the result is the
            // setting ExportInternal last wrote. It is null when there is no store, no spec for
            // the GUID, or no such setting, because the default passed is null.
            var modelSpecs = this.Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory);
            var spec = modelSpecs?.ReadSpecs().FirstOrDefault(spec => spec.ReadPackageGuid() == packageGuid);

            return spec?.ReadSetting("Last Exported Version", null);
        }

        /// <summary>
        /// Computes an element's oid as it would be without read-only markers and without an owner
        /// reference.
        /// </summary>
        internal ObjectId GetCleanedOid(IModelView editView, Identifier modelElementId)
        {
            var cleanedView = GetCleanedView(editView, modelElementId);
            var oid = cleanedView.GetOid(modelElementId);
            // An empty oid means the element is not in the cleaned view.
            if (oid != ObjectId.Empty)
            {
                var io = IntermediateRepository.GetObject(oid);
                if (io is ModelEntry me0)
                {
                    // The owner reference is removed before ObjectId.Get, so the returned id is
                    // computed for the entry without its owner and does not depend on where the
                    // element sits.
                    var me = me0.WithOwnerReference(null);
                    var cleanedOid = ObjectId.Get(me);
                    return cleanedOid;
                }

                logger.LogWarning("Could not find element '{0}' in model (no object) - no cleaned oid is available.", modelElementId);
            }
            else
            {
                logger.LogWarning("Could not find element '{0}' in model (no oid) - no cleaned oid is available.", modelElementId);
            }

            // Both failure paths return the oid as found: ObjectId.Empty when the element is
            // missing, otherwise the uncleaned oid of an object that is not a ModelEntry.
            return oid;
        }

        /// <summary>
        /// Strips the read-only marker from every property beneath a fixed root element and returns
        /// the edited view. The edits go into the view the repository returns for the same
        /// revision, not into the view passed in.
        /// </summary>
        public IModelView GetCleanedView(IModelView view)
        {
            var commonView = IntermediateRepository.GetView(view.CurrentRevision);

            // The same fixed root element is used by SetInstalledPackagesReadOnly and by
            // RemovePackage's spec location lookup.
            var readOnlyElements = commonView.GetAllIdentifiers((Identifier)"{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}");
            foreach (var roEl in readOnlyElements)
            {
                var intermediateObject = commonView.GetObject(roEl);
                // Only properties are checked; elements of any other UML type keep their flags
                // unchanged.
                if (intermediateObject.GetUmlType() == AllUmlTypes.MyProperty)
                {
                    var tagValue = intermediateObject.GetTagValue("EA Specifics 1.0::Flags", "");
                    if (tagValue.Contains("ReadOnly=1;"))
                    {
                        // Replace removes every occurrence of the marker, so "X=1;ReadOnly=1;"
                        // becomes "X=1;" and the other flags stay as they were.
                        commonView.AddObject(intermediateObject.AddOrUpdateTag("EA Specifics 1.0::Flags", tagValue.Replace("ReadOnly=1;", "")));
                    }
                }
            }

            return commonView;
        }

        /// <summary>
        /// Same cleaning as the other overload, but limited to the subtree of one element.
        /// GetCleanedOid and ExportInternal use it so that exported copies carry no read-only
        /// marker.
        /// </summary>
        public IModelView GetCleanedView(IModelView view, Identifier modelElement)
        {
            var commonView = IntermediateRepository.GetView(view.CurrentRevision);

            var modelElements = commonView.GetAllIdentifiers(modelElement);
            foreach (var ownedElement in modelElements)
            {
                var intermediateObject = commonView.GetObject(ownedElement);
                if (intermediateObject.GetUmlType() == AllUmlTypes.MyProperty)
                {
                    var tagValue = intermediateObject.GetTagValue("EA Specifics 1.0::Flags", "");
                    if (tagValue.Contains("ReadOnly=1;"))
                    {
                        commonView.AddObject(intermediateObject.AddOrUpdateTag("EA Specifics 1.0::Flags", tagValue.Replace("ReadOnly=1;", "")));
                    }
                }
            }

            return commonView;
        }

        public IQueryable<KeyValuePair<string, PackageMetadata>> Query()
        {
            // ToDictionary takes a snapshot, so packages added or removed later do not appear in a
            // query that was already built.
            var result = packageMetadata.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Metadata)
                .AsQueryable();
            return result;
        }

        /// <summary>
        /// Unregisters a package and optionally deletes its content from the model, leaving stubs
        /// for elements that are still referenced. It returns true when the ownership map instance
        /// was replaced during the call. ImmutableDictionary.Remove returns the same instance for
        /// an absent key, but the status pass at the end can also replace the map.
        /// </summary>
        public bool RemovePackage(string packageGuid, bool deletePackageContent)
        {
            if (!packageMetadata.ContainsKey(packageGuid))
            {
                // An unknown GUID throws before anything has changed; the exception receives the
                // metadata of every registered package.
                throw new PackageMetadataBundle(packageGuid, packageMetadata.Select(kvp => kvp.Value.Metadata).ToArray());
            }

            var package = packageMetadata[packageGuid];
            logger.LogDebug("Removing package '{0}'.", packageGuid);

            // Only the top-level targets are taken; their ownership entries are removed, and when
            // content is deleted, their subtrees define that content.
            var packageElements = GetPackageModelElements(packageGuid).Select(element => element.Target).ToList();
            logger.LogDebug("Found {0} associated model packages, removing from graph.", packageElements.Count);
            // The current map instance is kept for the reference comparison in the return value.
            var oldGraph = this.modelDependencies;
            foreach (var element in packageElements)
            {
                this.modelDependencies = this.modelDependencies.Remove(element);
            }

            // Other packages lose their dependency edges to this package before it leaves the
            // registry.
            RemovePackageDependencies(packageGuid);

            packageMetadata.Remove(packageGuid);

            var specStore = this.Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory);
            if (specStore != null)
            {
                logger.LogDebug("Removing metadata for package '{0}'.", packageGuid);
                specStore.RemovePackage(packageGuid);
            }

            if (deletePackageContent)
            {
                // Starts from every identifier beneath the model roots. After the removal at 405,
                // it holds only elements that stay in the model. Passed to
                // CopyNecessaryElementsFromOwner as elements already present, it keeps those
                // elements from being copied as stubs.
                HashSet<Identifier> stubs = new(this.Factory.ModelView.GetAllIdentifiers(this.Factory.ModelView.GetRootIdentifiers()));

                HashSet<Identifier> packageContent = new();
                foreach (var packageElement in packageElements)
                {
                    packageContent.UnionWith(Factory.ModelView.GetAllIdentifiers(packageElement));
                }

                stubs.ExceptWith(packageContent);

                // Collects references from outside the removed content into it. Each of them
                // becomes a missing reference whose target receives a stub copy.
                var allPackageReferences = packageContent
                    .SelectMany(contentId =>
                        Factory.ModelView.GetInReferences(contentId)
                            .Where(reference => !packageContent.Contains(reference.Source)))
                    .ToList();

                // Any such reference means a placeholder root package may be needed to own the
                // stubs.
                bool hasParents = allPackageReferences.Count > 0;

                var commonView = this.IntermediateRepository.GetView(this.Factory.ModelView.CurrentRevision);
                foreach (var packageElement in packageElements)
                {
                    // The top-level elements are detached from their owners before the new
                    // revision is built from this view.
                    commonView.SetOwner(packageElement, null);
                }

                var referencesView = commonView.CurrentRevision;
                // When the current revision is a commit, its first sub-object is the root of the
                // object tree. The removal works on that tree, and a new commit wraps the result
                // afterwards.
                var oldCommitObject = IntermediateRepository.GetObject(referencesView) as CommitEntry;
                if (oldCommitObject != null)
                {
                    referencesView = oldCommitObject.SubObjects[0];
                }

                // Each pass removes one element's oid from the root object, stores the result and
                // continues from it. For elements A and B, root R becomes R without A, then R
                // without A and B.
                foreach (var packageElement in packageElements)
                {
                    var io = IntermediateRepository.GetObject(referencesView);
                    io = io.WithoutObject(commonView.GetOid(packageElement));
                    IntermediateRepository.AddObject(io);
                    referencesView = io.ObjectId;
                }

                if (oldCommitObject != null)
                {
                    // The new commit keeps the old commit's metadata and lists the old commit as
                    // its only parent.
                    var newCommit = new CommitEntry(referencesView, oldCommitObject.Metadata, new[] { oldCommitObject.ObjectId });
                    IntermediateRepository.AddObject(newCommit);
                    referencesView = newCommit.ObjectId;
                }

                commonView = IntermediateRepository.GetView(referencesView);
                var umlFactory = MyUmlFacadeFactory.CreateFactory(commonView, false);

                // recreate stub root package if necessary
                var stubPackageId = PackageSpecLocationStrategy.GetStubModelPackageGuid(Configuration);
                // The placeholder root is created only when removed content is still referenced
                // and no object with that id exists yet.
                if (hasParents && commonView.GetObject((Identifier)stubPackageId) == null)
                {
                    logger.LogDebug("Creating Placeholders root package in Model with id " + stubPackageId + ".");
                    var rootPackage = umlFactory.CreateNewModelObject<IMyModel>(null, stubPackageId);
                    rootPackage.Name = ModelRepository.PlaceholderRootName;
                }

                // Copies stub versions of the referenced removed elements into the new view,
                // grouped in placeholder packages under the placeholder root.
                this.CopyNecessaryElementsFromOwner(
                    stubPackageId,
                    this.Factory.ModelView,
                    this.Factory,
                    commonView,
                    umlFactory,
                    stubs,
                    allPackageReferences);

                // Switching the factory view to the new revision makes the following deletions act
                // on the model that already holds the stubs.
                Factory.ModelView.SwitchToRevision(commonView.CurrentRevision);
                // Locates the removed package's spec entry beneath the fixed spec root, so it can
                // be deleted from the model.
                var modelSpecRootElement = FixedModelLocationStrategy.GetLocation((Identifier)"{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}", package.Metadata);

                Factory.DeleteModelObjects(modelSpecRootElement);

                var rootViewPackage = FixedModelLocationStrategy.GetRootViewPackage();
                var packagesInRootViewPackage = Factory.ModelView.GetOwned((Identifier)rootViewPackage);
                // The root view package is deleted once no package is left inside it.
                if (!packagesInRootViewPackage.Any())
                {
                    Factory.DeleteModelObjects(rootViewPackage);
                }

                // Removes stubs that nothing references anymore.
                CleanupStubs();
            }

            // Dependencies and statuses are recomputed whether or not content was deleted.
            UpdatePackageStatus();
            RecalculateModelDependencyTree();
            return !ReferenceEquals(oldGraph, this.modelDependencies);
        }

        /// <summary>
        /// Removes every edge that targets the given package from the other packages by assigning
        /// new lists; a package without such an edge keeps its list instance.
        /// </summary>
        private void RemovePackageDependencies(string source)
        {
            var listOfDependentPackages = packageMetadata.Values.Where(wrapper =>
                wrapper.Metadata.Guid != source
                && wrapper.Metadata.Dependencies.Any(dependency => dependency.Target == source)).ToList();

            foreach (var package in listOfDependentPackages)
            {
                var newSet = package.Metadata.Dependencies.ToList();
                newSet.RemoveAll(dependency => dependency.Target == source);
                package.Metadata.Dependencies = newSet;
            }
        }

        /// <summary>
        /// Creates a package in the model repository.
        /// </summary>
        /// <param name="modelElementGuids">The identifiers of the model elements to be part of the package.</param>
        /// <returns>The metadata of the created package.</returns>
        public PackageMetadata CreatePackage(params Identifier[] modelElementGuids)
        {
            // Returns null when none of the given identifiers has a non-empty Id, because
            // CreatePackageInternal returns null for such a list.
            return CreatePackages(modelElementGuids)[0];
        }

        /// <summary>
        /// Creates multiple packages in the model repository.
        /// </summary>
        /// <param name="modelElementGuidArrays">An array of model element identifiers for each package.</param>
        /// <returns>A list of metadata objects representing the created packages.</returns>
        public List<PackageMetadata> CreatePackages(params IEnumerable<Identifier>[] modelElementGuidArrays)
        {
            // All lists are flattened so that the checks cover every package at once; an element
            // given in two lists counts as a duplicate.
            var modelElementGuids = modelElementGuidArrays.SelectMany(arr => arr).ToArray();

            // The duplicate check runs before anything changes, so a rejected call leaves the
            // registry untouched.
            if (modelElementGuids.Distinct().Count() < modelElementGuids.Length)
            {
                throw new ArgumentException("Duplicate Guids in element lists");
            }

            // An element that lies anywhere inside an existing package, nested ones included, is
            // rejected. One such element throws its own exception, and several throw an
            // AggregateException; in both cases nothing has been created yet.
            List<Identifier> alreadyPackageContent = modelElementGuids.Where(elementGuid => IsInPackage(elementGuid)).ToList();

            if (alreadyPackageContent.Any())
            {
                logger.LogDebug("The following model elements are already part of a package:");
                var exceptionsToThrow = new List<Exception>();
                foreach (var element in alreadyPackageContent)
                {
                    logger.LogDebug(" > {0}", element);
                    PackageMetadata metadata = GetPackageMetadata(element);
                    var ex = new AlreadyPartOfPackageException(element, metadata);
                    exceptionsToThrow.Add(ex);
                }

                if (exceptionsToThrow.Count > 1)
                {
                    throw new AggregateException(exceptionsToThrow);
                }

                throw exceptionsToThrow.First();
            }

            var newPackages = new List<PackageMetadata>();
            // One package is created per inner list, in order. A list without usable ids adds null
            // to the result.
            foreach (var innerModelElementGuidArray in modelElementGuidArrays)
            {
                newPackages.Add(CreatePackageInternal(innerModelElementGuidArray));
            }

            // Dependencies are derived once for all packages. New packages then get their status,
            // and older packages that are not Ok are checked again, because validation uses
            // IsInPackage and the new packages can change its answer.
            UpdatePackageStatus();
            var newIds = newPackages.Where(p => p != null).Select(p => p.Guid).ToList();

            foreach (var id in newIds)
            {
                UpdatePackageStatus(id, packageMetadata[id]);
            }

            foreach (var innerPackage in packageMetadata.Where(p => !newIds.Contains(p.Key) && p.Value.Metadata.Status != PackageMetadata.PackageStatus.Ok).ToList())
            {
                UpdatePackageStatus(innerPackage.Key, innerPackage.Value);
            }

            return newPackages;
        }

        private PackageMetadata CreatePackageInternal(IEnumerable<Identifier> modelElementGuids)
        {
            // Identifiers whose Id is null or empty are dropped before the GUID is derived.
            var ids = modelElementGuids.Where(el => !string.IsNullOrEmpty(el.Id)).ToArray();
            if (ids.Length == 0)
            {
                return null;
            }

            var idList = ids.Select(id => id.Id).ToList();

            // A fixed value is appended to the element ids before the package GUID is derived from
            // the list.
            idList.Add("{87035A26-BBBF-4DDB-90E5-3062A39A9FAF}");
            string packageGuid = GuidGenerator.GetGuid(idList.ToArray());

            // The explicit cast throws InvalidCastException for an object that is not an
            // IMyNamedElement. A missing object stays null, and the name then falls back to the
            // GUID.
            var firstElement = (IMyNamedElement)Factory.GetModelObjectByGuid(ids.First().Id);

            // This local shadows the registry property of the same name, so the registry is
            // reached through this.packageMetadata from here on.
            var packageMetadata = new PackageMetadata
                            {
                                Guid = packageGuid,
                                Name = firstElement == null || string.IsNullOrEmpty(firstElement.Name) ? packageGuid : firstElement.Name,
                                Version = Configuration.VersioningStrategy.DefaultVersion,
                                Tags = "",
                                Authors = "",
                                Copyright = "",
                                Description = firstElement?.Documentation,
                                ReadOnly = false,
                                Status = PackageMetadata.PackageStatus.Ok
                            };

            // The dependency name is null when the element is missing or has no name.
            var modelDependency = ids.Select(id => new ModelDependency(id, (Factory.GetModelObjectByGuid(id.Id) as IMyNamedElement)?.Name)).ToArray();

            // The Union makes the top-level ids themselves part of ElementIds, without duplicates,
            // whatever GetAllIdentifiers returns for them.
            Identifier[] packageElementIds = Factory.ModelView.GetAllIdentifiers(
                modelDependency
                    .Select(element => element.Target))
                .Union(ids)
                .ToArray();

            // The entry is stored before ownership is collected, so the new package's elements are
            // already among the package boundaries built at 610.
            this.packageMetadata[packageGuid] =
                new PackageEntry
                {
                    Metadata = packageMetadata,
                    ElementIds = packageElementIds,
                    ModelDependencies = modelDependency
                };

            // Rebuilt after the insertion, so the predicate also stops at the new package's own
            // top-level elements.
            var packageGuids = this.packageMetadata.SelectMany(package => package.Value.ModelDependencies.Select(dependency => dependency.Target)).Select(identifier => identifier.Id).ToList();
            foreach (var modelElementGuid in ids)
            {
                this.modelDependencies = this.packageDependencyGraph.CollectOwnershipFor(
                    Factory,
                    this.modelDependencies,
                    modelElementGuid,
                    element => packageGuids.Contains(element.Guid));
            }

            logger.LogDebug("Created package '{0}' in model repository", packageMetadata);
            return packageMetadata;
        }

        /// <summary>
        /// Updates the package metadata and performs necessary validation and updates.
        /// </summary>
        /// <param name="packageMetadata">The package metadata to be updated.</param>
        /// <returns>The updated package metadata.</returns>
        public PackageMetadata UpdatePackage(PackageMetadata packageMetadata)
        {
            // Checks run in this order: sources, targets, then version rules. The first failing
            // group throws, carrying only its own offending dependencies, and nothing is stored.
            var invalidEdges = packageMetadata.Dependencies
                .Where(dependency => !this.packageMetadata.ContainsKey(dependency.Source)).ToList();

            if (invalidEdges.Any())
            {
                logger.LogDebug("{0} invalid source dependencies found:", invalidEdges.Count);
                foreach (var invalidDependency in invalidEdges)
                {
                    logger.LogDebug(" > {0}", invalidDependency);
                }

                throw new DependencyResult(packageMetadata.Guid, DependencyResult.DependencyKind.Second, invalidEdges);
            }

            var invalidTargetEdges = packageMetadata.Dependencies
                .Where(dependency => !this.packageMetadata.ContainsKey(dependency.Target)).ToList();

            if (invalidTargetEdges.Any())
            {
                logger.LogDebug("{0} invalid target dependencies found:", invalidTargetEdges.Count);
                foreach (var invalidDependency in invalidTargetEdges)
                {
                    logger.LogDebug(" > {0}", invalidDependency);
                }

                throw new DependencyResult(packageMetadata.Guid, DependencyResult.DependencyKind.First, invalidTargetEdges);
            }

            var invalidRuleEdges = packageMetadata.Dependencies
                .Where(dependency => !Configuration.VersioningStrategy.IsValidVersionRule(dependency.VersionConstraint)).ToList();

            if (invalidRuleEdges.Any())
            {
                logger.LogDebug("{0} invalid rule dependencies found:", invalidRuleEdges.Count);
                foreach (var invalidDependency in invalidRuleEdges)
                {
                    logger.LogDebug(" > {0}", invalidDependency);
                }

                throw new DependencyResult(packageMetadata.Guid, DependencyResult.DependencyKind.Third, invalidRuleEdges);
            }

            // The new metadata replaces the registered one, and ownership for the package's
            // top-level elements is collected again.
            return this.UpdatePackageMetadataInternal(packageMetadata);
        }

        /// <summary>
        /// Gets the package dependency graph.
        /// </summary>
        /// <param name="includedPackageIds">The IDs of the packages to include in the graph.</param>
        /// <returns>The package dependency graph.</returns>
        public DependencyGraph GetPackageDependencyGraph(params string[] includedPackageIds)
        {
            // Builds an element-level graph for the requested packages and for the packages they
            // depend on. Elements inside ownership sets are replaced by the top-level element that
            // owns them, and the graph is completed with the strongly connected components of its
            // edges.
            var nodes = new HashSet<Identifier>();
            var unvisitedNodes = new HashSet<Identifier>();
            var edges = new HashSet<Tuple<Identifier, Identifier>>();
            var sources = new HashSet<Identifier>();
            var stubsRootId = PackageSpecLocationStrategy.GetStubModelPackageGuid(Configuration);

            // With no package ids, an empty graph with only the placeholder root id is returned.
            if (includedPackageIds.Length == 0)
            {
                return new DependencyGraph(nodes, edges, sources, Identifier.Create(stubsRootId), new HashSet<Tuple<Identifier, Identifier>>(), new HashSet<IList<Identifier>>());
            }

            // Ids that are not registered are ignored without an error.
            var packagesToScan = this.packageMetadata.Values
                .Where(wrapper => includedPackageIds.Contains(wrapper.Metadata.Guid)).ToList();
            // Dependency targets outside the requested set; this query is lazy and is evaluated by
            // the filters at 700 and 702.
            var externalPackageIds = packagesToScan
                .SelectMany(wrapper => wrapper.Metadata.Dependencies.Select(dependency => dependency.Target))
                .Where(target => packagesToScan.All(wrapper => wrapper.Metadata.Guid != target));

            var packagesToTreatAsExternal = this.packageMetadata.Values
                .Where(wrapper => externalPackageIds.Contains(wrapper.Metadata.Guid));
            // External packages contribute their top-level elements as nodes, but only the
            // requested packages are scanned for references.
            var allPackages = packagesToScan.Union(packagesToTreatAsExternal).Distinct().ToList();
            var allNodesOfPackages = allPackages
                .SelectMany(wrapper => wrapper.ModelDependencies.Select(dependency => dependency.Target)).ToList();
            var idsToScan = packagesToScan
                .SelectMany(wrapper => wrapper.ModelDependencies.Select(dependency => dependency.Target)).ToList();

            nodes.UnionWith(allNodesOfPackages);

            // Maps each owned element to the top-level element whose ownership set contains it.
            // Dictionary.Add throws ArgumentException when an element appears in the sets of two
            // such keys.
            var placeholders = new Dictionary<Identifier, Identifier>();
            foreach (var dependency in this.modelDependencies)
            {
                if (allNodesOfPackages.Contains(dependency.Key))
                {
                    foreach (var target in dependency.Value)
                    {
                        placeholders.Add(target, dependency.Key);
                    }
                }
            }

            // Maps related elements to their owning package element and records an edge for each of them
            List<Identifier> FindMatchingDependencies(
                Identifier element,
                IEnumerable<Identifier> dependingElements,
                Func<Identifier, Identifier, Tuple<Identifier, Identifier>> tupleFactory)
            {
                // For a top-level element P and a related element X owned by key K, the edge uses
                // K in place of X: (K, P) for dependents and (P, K) for dependencies. An unowned X
                // stays itself.
                var equivalentRootElements = new List<Identifier>();
                foreach (var dependingDependency in dependingElements)
                {
                    if (!placeholders.TryGetValue(dependingDependency, out var alternativeElement))
                    {
                        alternativeElement = dependingDependency;
                    }

                    edges.Add(tupleFactory(alternativeElement, element));
                    equivalentRootElements.Add(alternativeElement);
                }

                return equivalentRootElements;
            }

            // Dependents become nodes directly, while dependencies are gathered in unvisitedNodes
            // and merged at 752, so both kinds end up in the graph.
            foreach (var packageDependency in idsToScan)
            {
                var dependencies = this.packageDependencyGraph.GetDependents(packageDependency).ToList();
                var unvisitedDependencies = this.packageDependencyGraph.GetDependencies(packageDependency).ToList();

                nodes.UnionWith(FindMatchingDependencies(packageDependency, dependencies, (alternativeElement, element) => Tuple.Create(alternativeElement, element)));
                unvisitedNodes.UnionWith(FindMatchingDependencies(packageDependency, unvisitedDependencies, (alternativeElement, element) => Tuple.Create(element, alternativeElement)));
            }

            nodes.UnionWith(unvisitedNodes);
            nodes.UnionWith(allNodesOfPackages);
            // The configured spec root element is excluded, together with every edge that touches
            // it.
            nodes.Remove(this.Configuration.PackageSpecRootElement);

            var edgesWithinExcludedPackages = edges.Where(tuple => tuple.Item1 == this.Configuration.PackageSpecRootElement || tuple.Item2 == this.Configuration.PackageSpecRootElement).ToList();
            foreach (var edgeToRemove in edgesWithinExcludedPackages)
            {
                edges.Remove(edgeToRemove);
            }

            // Sources are nodes that belong to no ownership set and whose owner chain reaches the
            // placeholder root, which are stub elements.
            foreach (var node in nodes)
            {
                if (!placeholders.TryGetValue(node, out _)
                    && Factory.GetModelObjectByGuid(node.Id) is IMyNamedElement element
                    && IsAt(element, (Identifier)stubsRootId))
                {
                    sources.Add(node);
                }
            }

            // The strongly connected components and their dependency set are derived from the
            // final edge set only.
            var stronglyConnectedComponents = Helpers.FindStronglyConnectedComponents(edges.ToArray());
            var sccDependencySet = Helpers.CreateSccDependencySet(stronglyConnectedComponents);

            return new DependencyGraph(nodes, edges, sources, Identifier.Create(stubsRootId), sccDependencySet, stronglyConnectedComponents);
        }

        /// <summary>
        /// Returns true for the element itself or any of its ancestors. The recursion depth equals
        /// the length of the owner chain.
        /// </summary>
        private bool IsAt(IMyNamedElement member, Identifier referenceId)
        {
            if (member.Guid == referenceId.Id)
            {
                return true;
            }

            if (member.Owner == null)
            {
                return false;
            }

            return IsAt(member.Owner, referenceId);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Updates the cached metadata, dependencies and element ids of a package from the model
        /// of the given package export result.
        /// </summary>
        /// <param name="packageExportResult">The package export result containing information about the exported package.</param>
        public void UpdatePackageContext(PackageExportResult packageExportResult)
        {
            // Works on the exported model in the export result's repository, not on
            // Factory.ModelView.
            var commonView = packageExportResult.Repository.GetView(packageExportResult.ExportedModel);
            var factory = MyUmlFacadeFactory.CreateFactory(commonView, false);

            var modelSpecs = this.Configuration.LocationStrategy.GetOrCreateSpecStore(ModelRepository.loggerFactory, factory);
            var spec = PackageSpec.Get(ModelRepository.loggerFactory, factory, this.Configuration.LocationStrategy.SpecNamingStrategy);

            // The metadata is written into the spec and then read back, so the registry holds what
            // the spec actually stores.
            spec.UpdateMetadata(packageExportResult.PackageMetadata);
            var newPackageMetadata = spec.ReadMetadata();
            var newPackageDependencies = ModelDependencyFilter.ForPackage(spec.ReadModelDependencies(), newPackageMetadata.Guid).ToArray();
            // Element ids come from the exported model's view, so they describe the exported
            // content.
            var newPackageElementIds = factory.ModelView.GetAllIdentifiers(newPackageDependencies.Select(dependency => dependency.Target)).ToArray();

            // Replaces the entry for that GUID, or adds one when the GUID was not registered.
            this.packageMetadata[newPackageMetadata.Guid] =
                new PackageEntry
                    {
                        Metadata = newPackageMetadata,
                        ModelDependencies = newPackageDependencies,
                        ElementIds = newPackageElementIds
                    };
        }

        /// <summary>
        /// Validates and persists the metadata of all packages to the spec store, which is created if necessary.
        /// </summary>
        public void Persist()
        {
            logger.LogDebug("Persist metadata always - creating spec store if not already there.");
            var specStore = this.Configuration.LocationStrategy.GetOrCreateSpecStore(ModelRepository.loggerFactory, Factory);

            foreach (var keyValuePair in this.packageMetadata)
            {
                logger.LogDebug("Validating metadata of '{0}'.", keyValuePair.Value.Metadata);

                // Each package is validated before it is written. The first invalid package throws
                // a flattened AggregateException, and packages handled before it have already been
                // persisted.
                var exceptions = this.ValidateMetadata(keyValuePair.Key);
                if (exceptions.Any())
                {
                    throw new AggregateException(exceptions).Flatten();
                }

                logger.LogDebug("Persisting package information for '{0}'.", keyValuePair.Value.Metadata);
                // SingleOrDefault throws InvalidOperationException when two specs share the GUID;
                // a missing spec is created.
                var spec = specStore.ReadSpecs().SingleOrDefault(spec => spec.ReadPackageGuid() == keyValuePair.Key);
                if (spec == null)
                {
                    spec = specStore.CreatePackage(keyValuePair.Value.Metadata.Guid);
                }

                spec.UpdateMetadata(keyValuePair.Value.Metadata);
                // The linked elements written are the package's top-level model dependencies.
                spec.UpdateLinkedElements(keyValuePair.Value.ModelDependencies);
            }

            // Writing specs can leave stubs unreferenced, so they are removed afterwards.
            CleanupStubs();
        }

        /// <summary>
        /// This is a lazy iterator: nothing runs, including the trace log, until it is enumerated,
        /// and it then uses the ownership map and index of that moment.
        /// </summary>
        public IEnumerable<IntermediateReference> GetReferencesBetweenPackages(Identifier source, Identifier target)
        {
            ModelRepository.logger.LogTrace("Get references between packages '{0}' and '{1}'", source, target);

            // An element without an ownership entry stands for itself alone.
            if (!this.modelDependencies.TryGetValue(target, out var dependingElements))
            {
                dependingElements = new HashSet<Identifier>();
                dependingElements.Add(target);
            }

            if (!this.modelDependencies.TryGetValue(source, out var dependencies))
            {
                dependencies = new HashSet<Identifier>();
                dependencies.Add(source);
            }

            // Each element owned by the source is checked against the whole set owned by the
            // target.
            foreach (var dependency in dependencies)
            {
                foreach (var reference in this.packageDependencyGraph.EnumerateReferences(dependency, dependingElements))
                {
                    yield return reference;
                }
            }
        }

        /// <summary>
        /// Validates the metadata of a package by checking for various conditions and generating exceptions accordingly.
        /// </summary>
        /// <param name="packageId">The ID of the package to validate.</param>
        /// <returns>An enumerable collection of exceptions that were encountered during the validation process.</returns>
        public IEnumerable<Exception> ValidatePackage(string packageId)
        {
            // Returns every problem instead of throwing: an unknown package gives one entry, and
            // otherwise reference errors come first, followed by metadata errors.
            var exceptions = new List<Exception>();
            if (!this.packageMetadata.ContainsKey(packageId))
            {
                logger.LogDebug("ValidatePackage of '{0}' failed because it is not a defined package.", packageId);

                exceptions.Add(new PackageMetadataBundle(packageId, this.packageMetadata.Select(kvp => kvp.Value.Metadata).ToArray()));
                return exceptions;
            }

            // Elements of reference data and lost-and-found are allowed as external dependents.
            HashSet<Identifier> referenceDataIds = ReferenceData.Instance.Identifiers;
            HashSet<Identifier> lostAndFoundIds = LostAndFound.Instance.Identifiers;
            var elementsInPackage = this.packageMetadata[packageId].ModelDependencies.Select(dependency => dependency.Target);

            var excludedIds = new HashSet<Identifier>();
            excludedIds.UnionWith(referenceDataIds);
            excludedIds.UnionWith(lostAndFoundIds);
            // Collects, for every top-level element, the map entries whose keys are elements
            // outside it and whose values EnumerateReferences turns into concrete references.
            var externalDependencies = elementsInPackage
                .SelectMany(id => this.packageDependencyGraph.GetDependentsMap(id))
                .ToList();

            var invalidReferencesInsideExternalDependency = new List<KeyValuePair<Identifier, HashSet<IntermediateReference>>>();
            foreach (var kvDependency in externalDependencies)
            {
                var parentId = kvDependency.Key;
                // An external element is allowed when it is excluded or lies inside any registered
                // package.
                if (excludedIds.Contains(parentId) || IsInPackage(parentId))
                {
                    continue;
                }

                invalidReferencesInsideExternalDependency.Add(
                    new KeyValuePair<Identifier, HashSet<IntermediateReference>>(
                        kvDependency.Key,
                        new HashSet<IntermediateReference>(this.packageDependencyGraph.EnumerateReferences(kvDependency.Key, kvDependency.Value))));
            }

            if (invalidReferencesInsideExternalDependency.Count != 0)
            {
                logger.LogDebug("ValidatePackage of '{0}' failed because external references, which are not in packages, exist.", packageId);
                // The IsEnabled check keeps the spec store from being read when trace logging is
                // off.
                if (logger.IsEnabled(LogLevel.Trace))
                {
                    logger.LogTrace("Found {0} outgoing references not within packages.", invalidReferencesInsideExternalDependency.Count);

                    foreach (var keyValuePair in invalidReferencesInsideExternalDependency)
                    {
                        // The spec is looked up by the element's Id; a missing store or spec logs
                        // null.
                        var package = this.Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory)?.ReadSpecs()
                            .SingleOrDefault(spec => spec.ReadPackageGuid() == keyValuePair.Key.Id)
                            ?.ReadMetadata();
                        logger.LogTrace("Element {0} from Package '{1}' has references:", keyValuePair.Key, package);
                        foreach (var intermediateReference in keyValuePair.Value)
                        {
                            logger.LogTrace(" > {0}", intermediateReference);
                        }
                    }
                }

                exceptions.Add(new IntermediateReferenceMap(packageId, invalidReferencesInsideExternalDependency));
            }

            var metadataExceptions = this.ValidateMetadata(packageId);
            exceptions.AddRange(metadataExceptions);

            return exceptions;
        }

        /// <summary>
        /// Returns the problems with a package's dependency list. An unknown package gives one
        /// entry, and a null Dependencies list gives a single Fourth-kind result.
        /// </summary>
        private IEnumerable<Exception> ValidateMetadata(string packageId)
        {
            var exceptions = new List<Exception>();
            if (!this.packageMetadata.ContainsKey(packageId))
            {
                logger.LogError("MetadataValidation of '{0}' failed because it is not a defined package.", packageId);

                exceptions.Add(new PackageMetadataBundle(packageId, this.packageMetadata.Select(kvp => kvp.Value.Metadata).ToArray()));
                return exceptions;
            }

            var metadata = this.packageMetadata[packageId].Metadata;
            if (metadata.Dependencies != null)
            {
                var invalidSourceDependencies = metadata.Dependencies
                    .Where(dependency => dependency.Source != null && !this.packageMetadata.ContainsKey(dependency.Source)).ToList();
                if (invalidSourceDependencies.Any())
                {
                    logger.LogDebug("{0} invalid dependencies found:", invalidSourceDependencies.Count);
                    foreach (var invalidDependency in invalidSourceDependencies)
                    {
                        logger.LogDebug(" > {0}", invalidDependency);
                    }

                    exceptions.Add(new DependencyResult(packageId, DependencyResult.DependencyKind.Second, invalidSourceDependencies));
                }

                var invalidTargetDependencies = metadata.Dependencies
                    .Where(dependency => dependency.Target == null || !this.packageMetadata.ContainsKey(dependency.Target)).ToList();
                if (invalidTargetDependencies.Any())
                {
                    logger.LogDebug("{0} invalid dependencies found:", invalidTargetDependencies.Count);
                    foreach (var invalidDependency in invalidTargetDependencies)
                    {
                        logger.LogDebug(" > {0}", invalidDependency);
                    }
                }

                // Each dependency's version constraint must be accepted by the configured
                // versioning strategy.
                var invalidRuleDependencies = metadata.Dependencies
                    .Where(dependency => !this.Configuration.VersioningStrategy.IsValidVersionRule(dependency.VersionConstraint)).ToList();
                if (invalidRuleDependencies.Any())
                {
                    logger.LogDebug("{0} invalid dependencies found:", invalidRuleDependencies.Count);
                    foreach (var invalidDependency in invalidRuleDependencies)
                    {
                        logger.LogDebug(" > {0}", invalidDependency);
                    }

                    exceptions.Add(new DependencyResult(packageId, DependencyResult.DependencyKind.Third, invalidRuleDependencies));
                }
            }
            else
            {
                exceptions.Add(new DependencyResult(packageId, DependencyResult.DependencyKind.Fourth, null));
            }

            return exceptions;
        }

        /// <summary>
        /// Exports a package of the model repository.
        /// </summary>
        /// <param name="package">The metadata of the package to export.</param>
        /// <param name="allowModelModifications">Specifies whether the model may be modified during the export.</param>
        /// <param name="supplementalMetadata">Additional metadata of the export.</param>
        /// <returns>The result of the export.</returns>
        public PackageExportResult Export(PackageMetadata package, bool allowModelModifications = true, PackageMetadata supplementalMetadata = null)
        {
            var packageGuid = package.Guid;
            // An unknown GUID throws; at trace level every registered package is logged first.
            if (!this.packageMetadata.ContainsKey(packageGuid))
            {
                logger.LogError("Export of '{0}' failed because it is not a defined package.", packageGuid);
                if (logger.IsEnabled(LogLevel.Trace))
                {
                    foreach (var keyValuePair in this.packageMetadata)
                    {
                        logger.LogTrace(" > {0} - {1}", keyValuePair.Key, keyValuePair.Value.Metadata);
                    }
                }

                throw new PackageMetadataBundle(packageGuid, this.packageMetadata.Select(kvp => kvp.Value.Metadata).ToArray());
            }

            // The index is rebuilt so that the export sees the references of the current view.
            this.packageDependencyGraph = new DependencyIndex(Factory.ModelView);
            // allowModelModifications also controls whether the LastImportedId tag is removed
            // before the export and written again afterwards.
            return this.ExportInternal(package, allowModelModifications, allowModelModifications, supplementalMetadata);
        }

        /// <summary>
        /// Imports a package into the model repository.
        /// </summary>
        /// <param name="toImport">The object ID of the package to import.</param>
        /// <param name="metadata">The metadata of the package to import.</param>
        /// <param name="installReadOnly">Specifies whether to install the package as read-only.</param>
        /// <returns>A hash set of identifiers representing the imported package elements.</returns>
        public HashSet<Identifier> Import(ObjectId toImport, PackageMetadata metadata, bool installReadOnly = false)
        {
            // ObjectId.Empty is rejected with an ArgumentException.
            if (toImport == ObjectId.Empty)
            {
                throw new ArgumentException("toImport");
            }

            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            // ReadOnly is set on the caller's metadata object before unpacking, so Unpack and the
            // registry both see it.
            metadata.ReadOnly = installReadOnly;
            // Unpack changes the model, and the identifiers it returns are the result of Import.
            var packagedIds = this.Unpack(toImport, metadata);

            var specStore = this.Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory);
            var spec = specStore?.ReadSpecs().SingleOrDefault(spec => spec.ReadPackageGuid() == metadata.Guid);

            if (spec == null)
            {
                logger.LogWarning($"Something got imported wrongly for package {metadata}.");
            }
            else
            {
                // The package is registered from the spec the import wrote, not from the metadata
                // argument.
                var dependencies = ModelDependencyFilter.ForPackage(spec.ReadModelDependencies(), metadata.Guid).ToArray();
                var elementIds = Factory.ModelView.GetAllIdentifiers(dependencies.Select(dependency => dependency.Target)).ToArray();
                this.packageMetadata[metadata.Guid] =
                    new PackageEntry
                        {
                            Metadata = metadata,
                            ModelDependencies = dependencies,
                            ElementIds = elementIds
                        };

                // Rebuilt after unpacking, because the model now contains the imported elements.
                this.packageDependencyGraph = new DependencyIndex(Factory.ModelView);
                var packageGuids = this.packageMetadata.SelectMany(package => package.Value.ModelDependencies.Select(dependency => dependency.Target)).Select(identifier => identifier.Id).ToList();
                foreach (var modelDependency in dependencies)
                {
                    this.modelDependencies = this.packageDependencyGraph.CollectOwnershipFor(
                        Factory,
                        this.modelDependencies,
                        modelDependency.Target,
                        element => packageGuids.Contains(element.Guid));
                }
            }

            // Dependencies are derived first, then the imported package's status, then the status
            // of every package that depends on it.
            this.UpdatePackageStatus();
            this.UpdatePackageStatus(metadata.Guid, this.packageMetadata[metadata.Guid]);

            var remainingPackages = this.packageMetadata.Values.Where(
                wrapper => wrapper.Metadata.Dependencies.Any(dependency => dependency.Target == metadata.Guid)).ToList();

            foreach (var wrapper in remainingPackages)
            {
                this.UpdatePackageStatus(wrapper.Metadata.Guid, wrapper);
            }

            return packagedIds;
        }

        /// <summary>
        /// Sets the read-only flag on all read-only marked properties of the given view.
        /// </summary>
        /// <param name="view">To be altered view of the model.</param>
        public static void SetInstalledPackagesReadOnly(IModelView view)
        {
            // Uses the same fixed root element as GetCleanedView, which strips the marker that
            // this method adds.
            var packages = view.GetAllIdentifiers((Identifier)"{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}");
            foreach (var packageIdentifier in packages)
            {
                var intermediateObject = view.GetObject(packageIdentifier);
                if (intermediateObject.GetUmlType() == AllUmlTypes.MyProperty)
                {
                    var tagValue = intermediateObject.GetTagValue("EA Specifics 1.0::Flags", "");

                    // The marker is appended only when it is missing, so repeated calls don't
                    // duplicate it. The static logger is unset until an instance was constructed;
                    // then nothing is logged.
                    if (!tagValue.Contains("ReadOnly=1;"))
                    {
                        logger?.LogDebug("Adding read-only flag to package '{0}'", packageIdentifier);
                        view.AddObject(intermediateObject.AddOrUpdateTag("EA Specifics 1.0::Flags", tagValue + "ReadOnly=1;"));
                    }
                }
            }
        }

        /// <summary>
        /// Iterates a snapshot, because updating a status assigns new entries into the registry.
        /// </summary>
        private void RecalculateModelDependencyTree()
        {
            foreach (var kvp in this.packageMetadata.ToList())
            {
                this.UpdatePackageStatus(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Sets Unresolved when validation reports anything; this method never clears it. The
        /// status depends only on which top-level targets resolve in the current view.
        /// </summary>
        private void UpdatePackageStatus(string source, PackageEntry package)
        {
            var exceptions = ValidatePackage(source);

            PackageMetadata.PackageStatus status = PackageMetadata.PackageStatus.Ok;

            if (exceptions.Any())
            {
                package.Metadata.Unresolved = true;
            }

            // foundTargetsInModel starts true and turns false as soon as one target resolves, so
            // it ends true only when none does.
            bool foundTargetsMissingInModel = false;
            bool foundTargetsInModel = true;
            foreach (var element in package.ModelDependencies)
            {
                if (string.IsNullOrEmpty(element.Target.Id))
                {
                    foundTargetsMissingInModel = true;
                    continue;
                }

                var targetInView = Factory.ModelView.GetObject(element.Target);
                if (targetInView == null)
                {
                    foundTargetsMissingInModel = true;
                    continue;
                }

                foundTargetsInModel = false;
            }

            // With three targets where one has an empty Id and two resolve, the status is
            // Incomplete. When none resolves, or the package has no targets, it is Broken; when
            // all resolve, it is Ok.
            status = foundTargetsInModel ? PackageMetadata.PackageStatus.Broken : foundTargetsMissingInModel ? PackageMetadata.PackageStatus.Incomplete : PackageMetadata.PackageStatus.Ok;

            // Only a change is stored, through UpdatePackageMetadataInternal, which also collects
            // ownership for the package's elements again.
            if (package.Metadata.Status != status)
            {
                package.Metadata.Status = status;
                UpdatePackageMetadataInternal(package.Metadata);
            }
        }

        /// <summary>
        /// Derives each package's Dependencies from the model. Package A gets a Mandatory
        /// dependency on package B when an element that one of A's top-level elements depends on
        /// lies in the ownership set of one of B's keys.
        /// </summary>
        private void UpdatePackageStatus()
        {
            var bumps = new List<string>();

            // A package can own several keys; bumps makes sure each package is processed only
            // once.
            foreach (var elementBucket in this.modelDependencies)
            {
                var package = GetPackageMetadata(elementBucket.Key);
                if (package == null || bumps.Contains(package.Guid))
                {
                    continue;
                }

                bumps.Add(package.Guid);

                // A package found by GetPackageMetadata whose GUID is not a registry key is loaded
                // from its spec when one exists.
                if (!this.packageMetadata.ContainsKey(package.Guid))
                {
                    var modelSpecs = this.Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory);
                    var spec = modelSpecs?.ReadSpecs().SingleOrDefault(spec => spec.ReadPackageGuid() == package.Guid);
                    if (spec != null)
                    {
                        var dependencies = ModelDependencyFilter.ForPackage(spec.ReadModelDependencies(), package.Guid).ToArray();
                        var elementIds = Factory.ModelView.GetAllIdentifiers(dependencies.Select(dependency => dependency.Target)).ToArray();
                        this.packageMetadata.Add(package.Guid, new PackageEntry()
                                                                   {
                                                                       Metadata = package,
                                                                       ModelDependencies = dependencies,
                                                                       ElementIds = elementIds,
                                                                   });
                    }
                }

                // The elements that the package's top-level elements depend on.
                var packageElementIds = new HashSet<Identifier>();
                var packageWrapper = this.packageMetadata[package.Guid];
                var elementsInPackage = packageWrapper.ModelDependencies;
                foreach (var element in elementsInPackage)
                {
                    var dependencies = this.packageDependencyGraph.GetDependencies(element.Target);
                    foreach (var dependedElement in dependencies)
                    {
                        packageElementIds.Add(dependedElement);
                    }
                }

                var dependendPackages = new List<PackageDependency>();
                // Every other ownership key is a candidate; ones mapping to the same package
                // instance, or to the same GUID and version, are skipped.
                var potentialPackages = this.modelDependencies.Where(kvp => kvp.Key != elementBucket.Key);
                foreach (var dependency in potentialPackages)
                {
                    var dependendPackage = GetPackageMetadata(dependency.Key);
                    if (dependendPackage == null || ReferenceEquals(dependendPackage, package))
                    {
                        continue;
                    }

                    if (string.Equals(dependendPackage.Guid, package.Guid, StringComparison.Ordinal) && string.Equals(dependendPackage.Version, package.Version, StringComparison.Ordinal))
                    {
                        continue;
                    }

                    // For example, A's element X depends on Y, and Y is in the set of B's key K,
                    // so the sets overlap and A depends on B.
                    if (!dependency.Value.Overlaps(packageElementIds))
                    {
                        continue;
                    }

                    // Only one dependency per target package is kept.
                    if (!dependendPackages.All(packageDependency => packageDependency.Target != dependendPackage.Guid))
                    {
                        continue;
                    }

                    var dependencyPackage = new PackageDependency
                                                {
                                                    DependencyClass = DependencyClass.Mandatory,
                                                    VersionConstraint = Configuration.VersioningStrategy.DefaultVersionRuleFor(dependendPackage.Version),
                                                    Name = dependendPackage.Name,
                                                    Source = package.Guid,
                                                    Target = dependendPackage.Guid
                                                };

                    if (!dependendPackages.Any(packageDependency => packageDependency.Source == dependencyPackage.Source && packageDependency.Target == dependencyPackage.Target))
                    {
                        dependendPackages.Add(dependencyPackage);
                    }
                }

                package.Dependencies = dependendPackages;
            }
        }

        /// <summary>
        /// Replaces the metadata of an existing package and recalculates the closures of its elements.
        /// </summary>
        /// <param name="metadata">The new metadata of the package.</param>
        /// <returns>The updated metadata.</returns>
        private PackageMetadata UpdatePackageMetadataInternal(PackageMetadata metadata)
        {
            // The package must already be registered; the new entry keeps the old element ids and
            // model dependencies.
            if (!this.packageMetadata.ContainsKey(metadata.Guid))
            {
                throw new ArgumentException("Package doesn't exist, can't update metadata.", "metadata");
            }

            var wrapper = this.packageMetadata[metadata.Guid];
            this.packageMetadata[metadata.Guid] = new PackageEntry
                                                      {
                                                          Metadata = metadata,
                                                          ElementIds = wrapper.ElementIds,
                                                          ModelDependencies = wrapper.ModelDependencies
                                                      };

            // The package's top-level ids; their ownership entries are dropped and collected again
            // against the current package boundaries.
            var packageGuids = wrapper.ModelDependencies.Select(element => element.Target).ToList();
            foreach (var packageGuid in packageGuids)
            {
                this.modelDependencies = this.modelDependencies.Remove(packageGuid);
            }

            var packageIds = this.packageMetadata.SelectMany(
                    package => package.Value.ModelDependencies.Select(element => element.Target))
                .Select(identifier => identifier.Id)
                .ToList();

            foreach (var packageGuid in packageGuids)
            {
                this.modelDependencies = this.packageDependencyGraph.CollectOwnershipFor(
                    Factory,
                    this.modelDependencies,
                    packageGuid,
                    element => packageIds.Contains(element.Guid));
            }

            logger.LogDebug("Updated package '{0}' in model repository", metadata);
            return metadata;
        }

        /// <summary>
        /// Builds a separate commit that holds only the package. Its top-level elements are cleaned
        /// and re-owned by a temporary root, reference data and stereotypes they use are added,
        /// stubs stand in for external targets, and the spec package is moved in as well.
        /// </summary>
        private PackageExportResult ExportInternal(PackageMetadata package, bool allowModelModifications, bool removeLastImportedIdTag, PackageMetadata supplementalMetadata)
        {
            var packageGuid = package.Guid;
            logger.LogDebug("Exporting package with GUID '{0}'.", packageGuid);
            var packageWrapper = this.packageMetadata[packageGuid];

            // The "Last Exported Version" setting is written to the spec in the source model only
            // when modifications are allowed; GetBaseVersionOfPackage reads it back.
            if (allowModelModifications)
            {
                var baseVersionSpecs = this.Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory);
                var baseVersionSpec = baseVersionSpecs?.ReadSpecs().FirstOrDefault(spec => spec.ReadPackageGuid() == packageGuid);
                if (baseVersionSpec != null)
                {
                    baseVersionSpec.AddOrUpdateSetting("Last Exported Version", packageWrapper.Metadata.Version);
                }
                else
                {
                    logger.LogWarning($"Could not set base version for package {packageWrapper.Metadata}.");
                }
            }

            // exportedDependencies starts as the package's content; referencesToKeep grows with
            // the spec, reference data and parents, and any reference leaving it becomes dangling.
            var exportedDependencies = new HashSet<Identifier>(packageWrapper.ElementIds);

            var referencesToKeep = new HashSet<Identifier>(exportedDependencies);

            // create a temporary model holding the package
            var pkgGuid = GuidGenerator.GetGuid(new[] { packageGuid, "someRandomString" });
            logger.LogDebug("New Top-Level GUID: '{0}'", pkgGuid);

            // Root object of new model
            IObject rootObject = new ModelEntry(new IntermediateObject(new MetaInfo(), (Identifier)pkgGuid));

            // The root is stored before any element is attached to it.
            IntermediateRepository.AddObject(rootObject);

            // Add top level packages
            var topLevelIds = packageWrapper.ModelDependencies.Select(element => element.Target).ToList();
            foreach (var elementId in topLevelIds)
            {
                ObjectId elementOid = Factory.ModelView.GetOid(elementId);
                var cleanedView = GetCleanedView(this.Factory.ModelView, elementId);
                ObjectId cleanedViewElementOid = cleanedView.GetOid(elementId);

                // The cleaned oid replaces the original one, so exported entries carry no
                // read-only marker.
                elementOid = cleanedViewElementOid;

                if (elementOid == ObjectId.Empty)
                {
                    logger.LogError("Model element '{0}' not in View.", elementId);
                    throw new PackageNotFoundException() { PackageElementId = elementId.Id, Package = package };
                }

                var io = IntermediateRepository.GetObject(elementOid);
                if (!(io is ModelEntry me))
                {
                    logger.LogError("Object of ID '{0}' was not a model entry.", elementOid);
                    throw new PackagerException("Returned object was not a ModelEntry.");
                }

                // Each top-level entry loses its old owner reference and is owned by the temporary
                // root instead.
                var newRef = new IntermediateReference(me.Object.Identifier, (Identifier)pkgGuid, "Owner");
                var newMe = me.WithoutReference(me.OwnerReference).WithOwnerReference(newRef);
                IntermediateRepository.AddObject(newMe);

                // WithObject yields a new root, which is stored and kept for the next element;
                // after the loop the root lists every top-level element.
                rootObject = ((ModelEntry)rootObject).WithObject(newMe.ObjectId);
                IntermediateRepository.AddObject(rootObject);
            }

            var commitMetadata = new ModelMetadata("Exported by LegacyPackager", "The only source", true);
            var commitInfo = new CommitEntry(
                rootObject.ObjectId,
                commitMetadata);
            // The commit wraps the final root, and the scratch view is opened on this commit.
            IntermediateRepository.AddObject(commitInfo);

            // create a (static) view using the store revision hash
            var scratchView = new StaticView(IntermediateRepository, null, commitInfo.ObjectId);

            logger.LogDebug("Created scratch view. Building model export.");

            // Add Root
            scratchView.AddObject(this.Factory.ModelView.GetObject(ReferenceData.Instance.Root));
            // The reference data root has no owner inside the scratch model.
            scratchView.AddReference(ReferenceData.Instance.Root, "Owner", null);
            var oldFactory = Factory;

            var referenceDataToKeep = new HashSet<Identifier>();
            var baseVersionIds = new HashSet<Identifier>();
            string packageVersionBeforeExport = null;
            var modelSpecs = this.Configuration.LocationStrategy.GetSpecStore(loggerFactory, Factory);
            var packageSpec = modelSpecs?.ReadSpecs().SingleOrDefault(spec => spec.ReadPackageGuid() == packageGuid);
            if (packageSpec != null)
            {
                logger.LogDebug("Found package metadata with GUID '{0}'", packageSpec.ModelPackage.Guid);

                // export this package
                exportedDependencies.UnionWith(RecursiveQueries.GetDescendantsAndSelf(packageSpec.ModelPackage).Select(element => Identifier.Create(element.Guid)));
                // The spec package and all its descendants are exported and kept as well.
                referencesToKeep.UnionWith(RecursiveQueries.GetDescendantsAndSelf(packageSpec.ModelPackage).Select(element => Identifier.Create(element.Guid)));

                var lastImportedIdTv = packageSpec.ModelPackage.OwnedTaggedValues.FirstOrDefault(x => x.Name == "LastImportedId");
                if (lastImportedIdTv != null)
                {
                    logger.LogDebug("Deleting last imported id tagged value - will be re-written after the export");

                    // The previous tag value is returned in the result as the version before this
                    // export.
                    packageVersionBeforeExport = lastImportedIdTv.Value;

                    if (removeLastImportedIdTag)
                    {
                        packageSpec.ModelPackage.RemoveTaggedValue(lastImportedIdTv.Name);
                    }
                }

                // The spec package is copied into the scratch view at 1455.
                baseVersionIds.Add((Identifier)packageSpec.ModelPackage.Guid);
            }
            else
            {
                logger.LogWarning("Could not find any package metadata. Exporting anyway.");
            }

            // Every identifier beneath the reference data root in the source model.
            var rootIdentifiers = oldFactory.ModelView.GetAllIdentifiers(ReferenceData.Instance.Root).ToList();
            logger.LogDebug("Adding referenced reference data of model to scratch.");
            foreach (var rootId in rootIdentifiers)
            {
                var nestedReferences = oldFactory.ModelView.GetInReferences(rootId).Select(reference => reference.Source);
                // A reference data element is kept only when an exported element references it.
                if (exportedDependencies.Overlaps(nestedReferences))
                {
                    referenceDataToKeep.Add(rootId);
                    logger.LogDebug("Adding element with GUID '{0}' from reference data to scratch model.", rootId.Id);
                }
            }

            #region add referenced profiles
            // Collects the stereotypes applied anywhere in the source model, except those whose
            // Guid contains that profile name and those that are reference data.
            var profiles = oldFactory.GetRootModelObjects().OfType<IMyNamedElement>().SelectMany(element => RecursiveQueries.GetDescendantsAndSelf(element)).SelectMany(element => element.Stereotypes)
                .Where(element => !element.Guid.Contains("EA Specifics 1.0")
                                  && !rootIdentifiers.Any(referenceDataId => referenceDataId.Id == element.Guid));
            foreach (var profile in profiles)
            {
                AddStereotypeToCommonView(scratchView, profile);
            }
            #endregion

            referencesToKeep.UnionWith(referenceDataToKeep);
            referencesToKeep.Add(ReferenceData.Instance.Root);

            // CopyTo requires at least a top-level element to work. Don't call it on a completely empty view.
            if (scratchView.GetObject(ReferenceData.Instance.Root) != null)
            {
                // Copies only the reference data elements that are actually referenced, beneath
                // the reference data root.
                this.Factory.ModelView
                    .CopyTo(scratchView, referenceDataToKeep, ReferenceData.Instance.Root);
            }

            this.Factory.ModelView
                .CopyTo(scratchView, baseVersionIds, null);

            ObjectId newRevision = ObjectId.Empty;
            // Owners reached by traversing upward from the scratch roots are kept as well.
            var newIds = FindOwnerElement(scratchView, scratchView.GetRootObjects());
            referencesToKeep.UnionWith(newIds.Select(obj => obj.Identifier));
            logger.LogDebug("Found {0} elements to export.", referencesToKeep.Count);
            // Exporting an element with one of the location strategy's internal ids throws, naming
            // the element.
            foreach (var forbiddenProperty in this.Configuration.LocationStrategy.GetInternalIds())
            {
                if (referencesToKeep.Contains((Identifier)forbiddenProperty))
                {
                    var badElement = this.Factory.GetModelObjectByGuid(forbiddenProperty) as IMyNamedElement;
                    throw new ArgumentException(
                        $"Package to be exported contains element with invalid GUID: '{badElement?.QualifiedName}' ({forbiddenProperty})'. Remove this element to continue.");
                }
            }

            // References from kept elements to targets that are not kept.
            var danglingReferences = referencesToKeep
                .SelectMany(element => scratchView.GetOutReferences(element).Where(reference => !referencesToKeep.Contains(reference.Target)))
                .ToList();
            logger.LogDebug("Found {0} references which may be removed.", danglingReferences.Count);
            // Targets that do not exist in the source model are dropped, since no stub could be
            // copied for them.
            danglingReferences.RemoveAll(reference => this.Factory.ModelView.GetObject(reference.Target) == null);
            logger.LogDebug("{0} references which will be removed.", danglingReferences.Count);

            IModelView commonView = scratchView;
            var factory = MyUmlFacadeFactory.CreateFactory(commonView, false);

            var placeholders = new HashSet<Identifier>();
            if (danglingReferences.Count != 0)
            {
                logger.LogDebug("Adding stub owner packages.");

                // create owner package for stubs
                var stubPackageId = PackageSpecLocationStrategy.GetStubPackageGuid(packageGuid);
                logger.LogDebug("Adding stub package with GUID '{0}' to scratch", stubPackageId);
                // A "Stubs" package under the temporary root owns the placeholder groups that hold
                // copies of the dangling targets.
                var rootPackage = factory.CreateNewModelObject<IMyModel>(pkgGuid, stubPackageId);
                rootPackage.Name = "Stubs";

                // add references to this package
                placeholders = this.CopyNecessaryElementsFromOwner(
                    stubPackageId, 
                    this.Factory.ModelView, 
                    oldFactory, 
                    commonView, 
                    factory, 
                    referencesToKeep, 
                    danglingReferences);
            }

            logger.LogDebug("Intermediate-Level GUID: '{0}'", IntermediateLevelGuid);
            // Created after the stubs, under the temporary root.
            var newRootPackage = factory.CreateNewModelObject<IMyModel>(pkgGuid, IntermediateLevelGuid);
            newRootPackage.Name = "MPMS";

            // Pull in all elements that are in package
            foreach (var packageElementId in topLevelIds)
            {
                // Top-level models stay where they are; every other top-level element is moved
                // under the intermediate package.
                var element = factory.GetModelObjectByGuid(packageElementId.Id) as IMyNamedElement;
                if (element is IMyModel)
                {
                    continue;
                }

                element.Owner = newRootPackage;
            }

            // Update metadata
            packageWrapper.Metadata.OID = rootObject?.ObjectId.ToString();

            // retarget to fake model package
            IMyPackage weltaTroPackage = null;
            if (packageSpec != null)
            {
                // The spec package is moved under the intermediate package inside the scratch
                // model.
                weltaTroPackage = factory.GetModelObjectByGuid(packageSpec.ModelPackage.Guid) as IMyPackage;
                weltaTroPackage.Owner = newRootPackage;
            }

            // The hook receives the source factory, the metadata, the top-level ids, the scratch
            // factory, and the spec package, which is null without a spec.
            this.Configuration.LocationStrategy.OnPackageExporting(Factory, packageWrapper.Metadata, topLevelIds.ToArray(), factory, weltaTroPackage);
            if (packageSpec != null)
            {
                // The scratch revision is expected to be a commit; its object is recorded as the
                // new revision.
                var export = IntermediateRepository.GetObject(commonView.CurrentRevision) as CommitEntry;
                if (export != null)
                {
                    newRevision = export.Object;
                    if (removeLastImportedIdTag)
                    {
                        // The tag is written on the spec package of the source model, so the next
                        // export reads it as the previous revision.
                        SetLastImportedRootElementTag(newRevision.ToString(), packageSpec.ModelPackage);
                    }
                }
                else
                {
                    logger.LogError("Could not get revision number for recording last exported tagged value.");
                }
            }

            logger.LogDebug("Last revision: {0}", packageVersionBeforeExport);
            logger.LogDebug("New revision:  {0}", newRevision);

            // Returns the scratch commit, the stub targets, the metadata with its new OID, and
            // both revision values.
            return new PackageExportResult(packageGuid, commonView.CurrentRevision, placeholders, packageWrapper.Metadata, this.IntermediateRepository, newRevision.ToString(), packageVersionBeforeExport);
        }

        /// <summary>
        /// Writes a minimal stereotype object with the stereotype's name, qualified name and
        /// visibility, leaving its other properties empty, and owns it by the reference data root.
        /// </summary>
        private static void AddStereotypeToCommonView(IModelView view, IMyStereotype profile)
        {
            var metaInfoBuilder = new MetaInfoBuilder();
            var builder = new IntermediateObjectBuilder(metaInfoBuilder, (Identifier)profile.Guid);

            builder.AddOrUpdateProperty("Name", "MyUml", profile.Name);
            builder.AddOrUpdateProperty("StereotypeFullQualifiedName", "MyUmlExt", profile.QualifiedName);
            builder.AddOrUpdateProperty("Documentation", "MyUml", string.Empty);
            builder.AddOrUpdateProperty("Alias", "MyUmlExt", string.Empty);
            builder.AddOrUpdateProperty("AppliesTo", "MyUmlExt", string.Empty);
            builder.AddOrUpdateProperty("Visibility", "MyUml", profile.Visibility.ToString());
            builder.AddOrUpdateProperty("IsAbstract", "MyUml", string.Empty);
            builder.AddOrUpdateProperty("IsActive", "MyUml", string.Empty);

            metaInfoBuilder.AddOrUpdateInfoTag("UmlType", AllUmlTypes.MyStereotype.ToInvariantString());
            metaInfoBuilder.AddOrUpdateInfoTag("EaTable", "None");
            metaInfoBuilder.AddOrUpdateInfoTag("CreatedByConversion", "true");
            metaInfoBuilder.AddOrUpdateInfoTag("EaType", "None");
            view.AddObject(builder.ToIntermediateObject());
            view.AddReference(builder.Identifier, "Owner", ReferenceData.Instance.Root);
        }

        /// <summary>
        /// Copies all external elements from the original to to intermediate view that are necessary to export an valid package (the intermediate view does not contain them at this point).
        /// A placeholder package is created for elements that are part of an unknown owner package to the new intermediate view.
        /// </summary>
        /// <returns>The identifiers of all checked reference targets.</returns>
        private HashSet<Identifier> CopyNecessaryElementsFromOwner(
            string placeholderPackageIdentifier,
            IModelView originalView,
            IWeltaTroFactory originalFactory,
            IModelView targetView,
            IWeltaTroFactory targetFactory,
            HashSet<Identifier> addedElementIds,
            List<IntermediateReference> missingReferences)
        {
            // Processes missing reference targets breadth-first. Each target not yet present gets
            // a stub copy, and the references of that copy queue further targets. Stubs end up
            // grouped in placeholder packages under the given identifier, and every target seen is
            // returned.
            HashSet<Identifier> newPackageElements = new HashSet<Identifier>();
            if (missingReferences.Count != 0)
            {
                logger.LogDebug("Found {0} external references.", missingReferences.Count);

                var dependencies = new List<IIntermediateElement>();
                var targetsToCheck = new Queue<Identifier>(missingReferences.Select(reference => reference.Target));
                var parentElementIds = new HashSet<Identifier>();
                var stubPackages = new HashSet<Identifier>();
                while (targetsToCheck.Any())
                {
                    var missingDependency = targetsToCheck.Dequeue();
                    // Every dequeued target is recorded, even one that is skipped as already
                    // present.
                    newPackageElements.Add(missingDependency);
                    // Targets already copied in this call or already in the target set are
                    // skipped, which also ends the loop once no new targets appear.
                    if (!parentElementIds.Contains(missingDependency) && !addedElementIds.Contains(missingDependency))
                    {
                        var stubElements = CopyDependenciesAndStubify(originalView, missingDependency, originalFactory, addedElementIds, out var addedPackageId).ToList();
                        dependencies.AddRange(stubElements);
                        foreach (var referenceTarget in stubElements.OfType<IntermediateReference>().Select(reference => reference.Target))
                        {
                            targetsToCheck.Enqueue(referenceTarget);
                        }

                        var objectElements = stubElements.OfType<IIntermediateObject>().Select(element => element.Identifier);
                        parentElementIds.UnionWith(objectElements);

                        // Packages that receive stubs are collected so they can be attached to a
                        // placeholder group.
                        if (addedPackageId != null)
                        {
                            stubPackages.Add(addedPackageId);
                        }
                    }
                }

                var stubPackageGroups = stubPackages.ToDictionary(
                    packageId => packageId,
                    packageId =>
                    {
                        // The group suffix is two characters, at positions 1 and 2, of a GUID
                        // derived from the package id. Packages whose suffixes match share one
                        // group, so there are at most as many groups as distinct two-character
                        // suffixes.
                        var groupSuffix = GuidGenerator.GetGuid(new[] { packageId.Id }).Substring(1, 2);
                        return Tuple.Create(
                            "Placeholder Group " + groupSuffix,
                            GuidGenerator.GetGuid(new[] { placeholderPackageIdentifier, groupSuffix, "StubHolder" }));
                    });

                // Distinct tuples give one placeholder package per group.
                foreach (var newPackageGuid in stubPackageGroups.Values.Distinct())
                {
                    logger.LogDebug("Adding placeholder owner package '{0}'", newPackageGuid.Item1);
                    var newPackage = targetFactory.CreateNewModelObject<IMyPackage>(placeholderPackageIdentifier, newPackageGuid.Item2);
                    newPackage.Name = newPackageGuid.Item1;
                }

                logger.LogDebug("Adding stubs...");
                foreach (var stubIo in dependencies.OfType<IIntermediateObject>())
                {
                    targetView.AddObject(stubIo);
                }

                foreach (var reference in dependencies.OfType<IntermediateReference>())
                {
                    targetView.AddReference(reference.Source, reference.GroupName, reference.Target);
                }

                // Each stub package is owned by its group's placeholder package.
                foreach (var packageReference in stubPackages)
                {
                    targetView.AddReference(packageReference, "Owner", (Identifier)stubPackageGroups[packageReference].Item2);
                }
            }

            return newPackageElements;
        }

        /// <summary>
        /// Yields, in order, only the identifiers that have an object in the view.
        /// </summary>
        private static IEnumerable<Identifier> GetExistingIdentifiers(IModelView view, params Identifier[] identifiers)
        {
            foreach (var identifier in identifiers)
            {
                var intermediateObject = view.GetObject(identifier);
                if (intermediateObject != null)
                {
                    yield return intermediateObject.Identifier;
                }
            }
        }

        public void CleanupStubs()
        {
            logger.LogInformation("Model Stub Cleanup started");
            var sw = new Stopwatch();
            sw.Start();

            var rootPackage = PackageSpecLocationStrategy.GetStubModelPackageGuid(Configuration);
            // ToList enumerates the result once, which produces the count that is logged.
            var removed = Factory.ModelView.RemoveUnreferencedElements((Identifier)rootPackage, true).ToList();

            sw.Stop();
            logger.LogInformation($"Stub Cleanup ended after {sw.Elapsed:g} with {removed.Count} stubs removed from model.");
        }

        private static IEnumerable<IIntermediateObject> FindOwnerElement(IModelView view, IEnumerable<IIntermediateObject> elements)
        {
            // Each element is expanded through its parents with no practical depth limit, and the
            // element itself is included in the traversal.
            var result = elements.SelectMany(element => element.Traverse(e => FindParentIdentifiers(view, e), uint.MaxValue));
            return result;
        }

        private static void SetLastImportedRootElementTag(string value, IMyNamedElement modelPackage)
        {
            // ExportInternal reads this tag back as the previous revision on the next export.
            modelPackage.AddOrUpdateTaggedValue("LastImportedId", value);
        }

        private static string ReplacePlaceholderName(string name)
        {
            // A null or empty name becomes the bare prefix.
            if (string.IsNullOrEmpty(name))
            {
                return PlaceholderPrefix;
            }

            if (name.StartsWith(PlaceholderPrefix))
            {
                return name;
            }

            // A 260-character name gives 274 characters with the prefix and space, which are cut
            // to 255.
            var newValue = "[placeholder] " + name;
            if (newValue.Length > 255)
            {
                newValue = newValue.Substring(0, 255);
            }

            return newValue;
        }
        #endregion

        /// <summary>
        /// A value type, so an entry read from the registry is a copy and changing its fields does
        /// not update the registry. Metadata is a shared reference, so changes made through it are
        /// seen by every holder.
        /// </summary>
        private struct PackageEntry
        {
            public PackageMetadata Metadata { get; set; }

            public ModelDependency[] ModelDependencies { get; set; }

            /// <summary>
            /// Every identifier beneath the top-level elements, with the top-level ids included for
            /// packages created by CreatePackageInternal.
            /// </summary>
            public Identifier[] ElementIds { get; set; }
        }
    }
}
