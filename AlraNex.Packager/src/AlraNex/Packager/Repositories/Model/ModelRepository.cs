using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.Packager.Exceptions;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Packager.ExportImport;
#endif
using AlraNex.Packager.Metadata;
using AlraNex.Packager.ModelLocation;
using AlraNex.Packager.Spec;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.ModelViews;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace AlraNex.Packager.Repositories.Model;

/// <summary>
///     Model Repository, contains all information about packages and dependencies of the current model.
/// </summary>
public sealed partial class ModelRepository
{
    /// <summary>
    /// Shared by every instance and replaced by each constructor call; the static
    /// SetInstalledPackagesReadOnly also logs through it, and skips logging while it is unset.
    /// </summary>
    private static ILogger? _log;

    private static ILoggerFactory? _loggerFactory;

    private IWeltaTroFacade _weltaTroFacade;

    /// <summary>
    ///     An instance of the Weltatro facade for the current model.
    /// </summary>
    public IWeltaTroFacade WeltaTroFacade
    {
        get => _weltaTroFacade;
        private set => _weltaTroFacade = value;
    }

    /// <summary>
    ///     The configuration of the Packager.
    /// </summary>
    public ModelRepositoryConfiguration Configuration => _configuration;

    /// <summary>
    ///     The information about the installed packages.
    /// </summary>
    public Dictionary<string, PackageMetadata> InstalledPackageMetadata =>
        _packageStore.ToDictionary(c => c.Key, c => c.Value.Metadata);

    /// <summary>
    ///     The underlying intermediate repository.
    /// </summary>
    public IIntermediateRepository IntermediateRepository => _intermediateRepository;

    /// <summary>
    ///     The package store
    /// </summary>
    private readonly Dictionary<string, PackageEntry> _packageStore = [];

    private readonly IIntermediateRepository _intermediateRepository;
    private readonly ModelRepositoryConfiguration _configuration;
    /// <summary>
    /// Maps each package root identifier to the identifiers of its branch. Because it is immutable,
    /// every change yields a new instance, and RemovePackage compares instances by reference to
    /// report whether anything changed.
    /// </summary>
    private ImmutableDictionary<Identifier, HashSet<Identifier>> _model;

    /// <summary>
    /// Rebuilt from the current model view by Initialize, Export and Import, so its references
    /// reflect the model at those points.
    /// </summary>
    private DependencyIndex _model_extensions;

    private bool _initialized = false;
    private readonly object _lock_obj = new object();

    public static readonly string PlaceholderRootName = "Placeholders";
    private const string c_placeholder = "[placeholder]";
    internal const string IntermediateRootGuid = "{EA1D0A51-F03B-4840-ACBA-B41F592304EE}";

    /// <summary>
    /// Initializes a new instance of <see cref="ModelRepository" />.
    /// </summary>
    /// <param name="loggerFactory">The logger factory used to create a logger instance.</param>
    /// <param name="repository">The intermediate repository used to execute model queries.</param>
    /// <param name="weltaTroFacade">The Weltatro facade to operate on the current model repository.</param>
    /// <param name="configuration">The model repository configuration.</param>
    public ModelRepository(ILoggerFactory loggerFactory, IIntermediateRepository repository, IWeltaTroFacade weltaTroFacade, ModelRepositoryConfiguration configuration)
    {
        _loggerFactory = loggerFactory;
        _log = loggerFactory.CreateLogger<ModelRepository>();

        _intermediateRepository = repository;
        WeltaTroFacade = weltaTroFacade;
        _configuration = configuration;
        _initialized = false;
    }

    /// <summary>
    ///     Analyses the current ModelRepository and collects necessary information for Packager operation. Expensive!
    /// </summary>
    public void Initialize()
    {
        // make initialization thread safe, no one may leave the lock until initialization has been finished!
        lock (_lock_obj)
        {
            // The whole analysis runs under the lock and the flag is set only once it has finished,
            // so a concurrent caller waits for it and a failed run is repeated on the next call.
            // ResetToData clears the flag to force a full rebuild.
            if (_initialized == true)
            {
                return;     // already initialized
            }

            _log.LogInformation("Initializing Model Repository");
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // Fail on fatal model errors
            if (IntermediateRepository.GetModelErrors(WeltaTroFacade.ModelView.CurrentRevision).Any(a => a.Error.Category == Category.Fatal))
            {
                throw new ModelRepositoryException("Model has fatal inconsistencies, this is not allowed.", IntermediateRepository, WeltaTroFacade.ModelView);
            }

            _model_extensions = new DependencyIndex(WeltaTroFacade.ModelView);
            // The filter passed here returns false for every element. Package branches are added
            // afterwards through BuildBranchIndex.
            _model = _model_extensions.BuildFilteredIndex(WeltaTroFacade, _ => false);

            // Without a spec store no packages are loaded and the store stays empty.
            ModelSpecs? modelSpecStore = Configuration.LocationStrategy.GetSpecStore(_loggerFactory, WeltaTroFacade);

            // Update metadata dict from model
            if (modelSpecStore is not null)
            {
                // Create internal data structures for performance.
                // Reading everything through Facades/WeltaTro is expensive.
                foreach (var spec in modelSpecStore.ReadSpecs())
                {
                    var packageMetadata = spec.ReadMetadata();

                    // Dependencies read without an id get one assigned from the package guid.
                    var dependencies = ModelDependencyExtensions.AssignMissingIds(spec.ReadModelDependencies(), packageMetadata.Guid).ToArray();

                    // Elements holds every identifier under the package roots; IsInPackage and
                    // GetPackageMetadata search it.
                    var elements = WeltaTroFacade.ModelView.GetAllIdentifiers(dependencies.Select(c => c.Target)).ToArray();

                    _packageStore[packageMetadata.Guid] = new PackageEntry
                    {
                        Metadata = packageMetadata,
                        Dependencies = dependencies,
                        Elements = elements
                    };
                }
            }

            // Collected from all packages before any branch is built, so each build can recognise the
            // roots of every other package.
            var leadingElementIds = _packageStore.SelectMany(p => p.Value.Dependencies.Select(c => c.Target.Id))
                    .ToList();
            // Extend the graph with the model elements of all packages.
            foreach (var entry in _packageStore)
            {
                foreach (var modelDependency in entry.Value.Dependencies)
                {
                    // BuildBranchIndex returns a new graph, so it must be reassigned or the branch is
                    // lost.
                    _model = _model_extensions.BuildBranchIndex(WeltaTroFacade, _model, modelDependency.Target, c => leadingElementIds.Contains(c.Identifier.Id));
                }
            }

            // Derived package dependencies must exist before ValidateMetadatas checks targets and sets
            // statuses.
            FixInternalPackagesData();
            ValidateMetadatas();

            stopwatch.Stop();
            _log.LogInformation("Finished initializing model repository in '{0:c}' with {1} Packages.", stopwatch.Elapsed, _packageStore.Count);

            _initialized = true;
        }
    }

    /// <summary>
    ///     Resets the repository to a given data state. This is the expensive analog of <see cref="IntermediateRepository.ResetToData" />
    /// </summary>
    /// <param name="viewId">the data state</param>
    public void ResetToData(ObjectId viewId)
    {

        // Switches first so Initialize reads the new revision. _model needs no clearing because
        // Initialize rebuilds it from scratch.
        WeltaTroFacade.ModelView.SwitchToRevision(viewId);
        _packageStore.Clear();
        _initialized = false;
        Initialize();
    }

    /// <summary>
    ///     Get the package metadata for a package based on one of the package model element ids
    /// </summary>
    /// <param name="modelPackageIdent"></param>
    /// <returns></returns>
    public PackageMetadata? GetPackageMetadata(Identifier modelPackageIdent)
    {
        if (modelPackageIdent is null)
        {
            return null;
        }
        // PackageEntry is a struct, so no match returns its default, whose Metadata is null.
        // Unknown identifiers therefore give null instead of throwing.
        var res = _packageStore.Values.FirstOrDefault(c => c.Elements.Contains(modelPackageIdent));

        return res.Metadata;
    }

    /// <summary>
    ///     Returns true if the package is installed read-only.
    /// </summary>
    /// <param name="packageGuid"></param>
    /// <returns></returns>
    public bool IsCurrentlyReadonly(string packageGuid)
    {
        // Unknown guids throw KeyNotFoundException.
        var p = _packageStore[packageGuid];

        var view = IntermediateRepository.GetView(WeltaTroFacade.ModelView.CurrentRevision, null);

        foreach (var rootId in p.Elements)
        {
            var readOnlyFlags = view.GetObject(rootId).GetTagValue("EA Specifics 1.0::Flags", "");

            // A single root carrying the substring marks the whole package read-only.
            if (readOnlyFlags.Contains("ReadOnly=1;") == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    ///     Returns true if the given model element is part of an installed package.
    /// </summary>
    /// <param name="modelElement"></param>
    /// <returns></returns>
    public bool IsInPackage(Identifier modelElement)
    {
        return _packageStore.Values.Any(c => c.Elements.Contains(modelElement));
    }

    /// <summary>
    ///     Returns a list of model elements contained in a specific package
    /// </summary>
    /// <param name="packageId"></param>
    /// <returns></returns>
    public IEnumerable<ModelDependency> GetPackageModelElements(string packageId)
    {
        // Unknown packages give an empty sequence rather than an exception;
        // GetCurrentModelPackageInfo then yields an empty info.
        if (!_packageStore.TryGetValue(packageId, out var entry))
        {
            return [];
        }
        return entry.Dependencies;
    }

    /// <summary>
    ///     Creates information about the current model package for further import checks
    /// </summary>
    /// <param name="packageGuid"></param>
    /// <returns></returns>
    public ModelPackageInfo GetCurrentModelPackageInfo(string packageGuid)
    {
        ArgumentNullException.ThrowIfNull(packageGuid);

        var packageFragments = new List<KeyValuePair<Identifier, ObjectId>>();
        foreach (var modelElementId in GetPackageModelElements(packageGuid))
        {
            packageFragments.Add(new KeyValuePair<Identifier, ObjectId>(modelElementId.Target,
                GetCleanedObjectId(WeltaTroFacade.ModelView, modelElementId.Target)));
        }

        return new ModelPackageInfo(packageFragments);
    }

    /// <summary>
    /// Computes the id from a view with read-only flags removed and from the entry with its owner
    /// reference set to null, so neither the flag nor the current owner enters the result.
    /// </summary>
    internal ObjectId GetCleanedObjectId(IModelView view, Identifier identifier)
    {
        var cleanedView = GetCleanedView(view, identifier);
        var oid = cleanedView.GetOid(identifier);
        if (oid != ObjectId.Empty)
        {
            if (IntermediateRepository.GetObject(oid) is ModelEntry packageObject)
            {
                return ObjectId.Get(packageObject.WithOwnerReference(null));
            }

            _log.LogWarning("Could not find element '{0}' in model (no object) - no cleaned oid is available.", identifier);
        }
        else
        {
            _log.LogWarning("Could not find element '{0}' in model (no oid) - no cleaned oid is available.", identifier);
        }

        // Falls back to the uncleaned oid, which is ObjectId.Empty when the element has no oid in
        // the view.
        return oid;
    }

    /// <summary>
    ///     Gets a cleaned view from a given view by removing package specific flags like Read-Only.
    /// </summary>
    /// <param name="view">The view from which a cleaned view should be got from.</param>
    /// <returns>A new cleaned view of the given view.</returns>
    public IModelView GetCleanedView(IModelView view)
    {
        // The caller's view supplies only its revision. Flag removals go into a separate view and
        // leave the caller's view untouched.
        var cleanedView = IntermediateRepository.GetView(view.CurrentRevision, null);
        // This is the same fixed root that SetInstalledPackagesReadOnly flags and that
        // RemovePackage takes the package location from.
        foreach (var umlPackageId in cleanedView.GetAllIdentifiers((Identifier)"{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}"))
        {
            var modelElement = cleanedView.GetObject(umlPackageId);
            // Only UML packages lose the flag; other element kinds keep their tags.
            if (modelElement.GetUmlType() == AllUmlTypes.Package)
            {
                var flags = modelElement.GetTagValue("EA Specifics 1.0::Flags", "");

                if (flags.Contains("ReadOnly=1;") == true)
                {
                    // Replace removes every occurrence and keeps the rest, e.g. "A=1;ReadOnly=1;"
                    // becomes "A=1;".
                    cleanedView.AddObject(modelElement.AddOrUpdateTag("EA Specifics 1.0::Flags", flags.Replace("ReadOnly=1;", "")));
                }
            }
        }

        return cleanedView;
    }

    /// <summary>
    ///     Gets a cleaned view from a given view, a model element and its dependencies by removing the read-only flag.
    /// </summary>
    /// <param name="view">The view from which a cleaned view should be got from.</param>
    /// <param name="modelElement">The identifier of the model element which dependencies should be used as well.</param>
    /// <returns>A new cleaned view of the given view.</returns>
    public IModelView GetCleanedView(IModelView view, Identifier modelElement)
    {
        var cleanedView = IntermediateRepository.GetView(view.CurrentRevision, null);
        // Unlike the other overload, this scans only the given element and everything under it.
        foreach (var umlPackageId in cleanedView.GetAllIdentifiers(modelElement))
        {
            var modelElementWithId = cleanedView.GetObject(umlPackageId);
            if (modelElementWithId.GetUmlType() == AllUmlTypes.Package)
            {
                var flags = modelElementWithId.GetTagValue("EA Specifics 1.0::Flags", "");

                if (flags.Contains("ReadOnly=1;") == true)
                {
                    cleanedView.AddObject(modelElementWithId.AddOrUpdateTag("EA Specifics 1.0::Flags", flags.Replace("ReadOnly=1;", "")));
                }
            }
        }

        return cleanedView;
    }

    /// <summary>
    ///     Returns a list of ModelPackages.
    /// </summary>
    /// <returns></returns>
    public IQueryable<KeyValuePair<string, PackageMetadata>> Query()
    {
        // Returns a snapshot copy; later store changes don't show up in an existing query.
        return _packageStore
            .ToDictionary(c => c.Key, c => c.Value.Metadata)
            .AsQueryable();
    }

    /// <summary>
    ///     Removes a model package from the repository.
    ///     This removes the package from the spec store (if any).
    /// </summary>
    /// <param name="packageGuid">ID of the package.</param>
    /// <param name="deletePackageContent">Whether to also trim the package's content from the current model.</param>
    /// <returns>Indicates whether the package was successfully removed.</returns>
    public bool RemovePackage(string packageGuid, bool deletePackageContent)
    {
        // Refuse unknown packages
        if (!_packageStore.ContainsKey(packageGuid))
        {
            throw new PackageNotInstalledException(packageGuid, [.. _packageStore.Select(c => c.Value.Metadata)]);
        }

        var package = _packageStore[packageGuid];

        _log.LogDebug("Removing package '{0}'.", packageGuid);

        // Captured before the store entry is removed, since GetPackageModelElements returns
        // nothing for unknown packages.
        var modelPackages = GetPackageModelElements(packageGuid)
            .Select(c => c.Target)
            .ToList();

        _log.LogDebug("Found {0} associated model packages, removing from graph.", modelPackages.Count);

        // Kept for the reference comparison on return. ImmutableDictionary.Remove returns the same
        // instance when the key is absent.
        var oldGraph = _model;
        foreach (var modelElementGuid in modelPackages)
        {
            _model = _model.Remove(modelElementGuid);
        }

        // remove associated package dependencies
        foreach (var candidate in _packageStore.Values.Where(p => p.Metadata.Guid != packageGuid && p.Metadata.Dependencies.Any(d => d.Target == packageGuid)).ToList())
        {
            var oldDeps = candidate.Metadata.Dependencies.ToList();
            oldDeps.RemoveAll(d => d.Target == packageGuid);
            candidate.Metadata.Dependencies = oldDeps;
        }

        _ = _packageStore.Remove(packageGuid);

        var specStore =
            Configuration.LocationStrategy.GetSpecStore(_loggerFactory, WeltaTroFacade);
        // Remove metadata from spec store if present
        if (specStore is not null)
        {
            _log.LogDebug("Removing metadata for package '{0}'.", packageGuid);
            specStore.RemovePackage(packageGuid);
        }

        // Delete content if requested
        if (deletePackageContent)
        {
            // usedReferenceIds ends up as every model identifier outside the removed package;
            // CreatePlaceholderStubHolders skips those when creating placeholders.
            var usedReferenceIds =
                new HashSet<Identifier>(WeltaTroFacade.ModelView.GetAllIdentifiers(WeltaTroFacade.ModelView
                    .GetRootIdentifiers()));
            // otherPackages holds everything under the removed package's roots.
            var otherPackages = new HashSet<Identifier>();
            foreach (var modelElementGuid in modelPackages)
            {
                otherPackages.UnionWith(WeltaTroFacade.ModelView.GetAllIdentifiers(modelElementGuid));
            }

            usedReferenceIds.ExceptWith(otherPackages);

            // References from elements that stay into the removed content. Their targets need
            // placeholders, and any such reference at all requires the placeholder root.
            var referencingNonPackageElements = otherPackages.SelectMany(c =>
                WeltaTroFacade.ModelView.GetInReferences(c)
                    .Where(d => !otherPackages.Contains(d.Source))).ToList();
            bool createRootPackage = referencingNonPackageElements.Count != 0;
            var view = IntermediateRepository.GetView(WeltaTroFacade.ModelView.CurrentRevision, null);
            foreach (var modelElementGuid in modelPackages)
            {
                // Detaches the roots in a scratch view; the tree edits below start from its
                // revision.
                view.SetOwner(modelElementGuid, null);
            }

            // When the revision is a commit, edits go to its first sub-object and are wrapped into
            // a new commit afterwards.
            var newRevision = view.CurrentRevision;
            var oldRev = IntermediateRepository.GetObject(newRevision) as CommitEntry;
            if (oldRev is not null)
            {
                newRevision = oldRev.SubObjects[0];
            }

            // Each removal creates a new object, so newRevision advances step by step and the
            // removals accumulate.
            foreach (var modelElementGuid in modelPackages)
            {
                var objectToExport = IntermediateRepository.GetObject(newRevision);
                objectToExport = objectToExport.WithoutObject(view.GetOid(modelElementGuid));
                IntermediateRepository.AddObject(objectToExport);
                newRevision = objectToExport.ObjectId;
            }

            if (oldRev is not null)
            {
                // The new commit keeps the old commit's metadata and is passed the old commit's
                // id.
                var newIrObject = new CommitEntry(newRevision, oldRev.Metadata, new[] { oldRev.ObjectId });
                IntermediateRepository.AddObject(newIrObject);
                newRevision = newIrObject.ObjectId;
            }

            view = IntermediateRepository.GetView(newRevision, null);
            var weltaTroFacade = WeltaTroFacadeFactory.CreateFacade(view, false);

            string placeHolderRootIdentifier = StubGuids.GetStubGuid(Configuration);
            // Created only when something outside still points into the removed content and the
            // root doesn't exist yet.
            if (createRootPackage && view.GetObject((Identifier)placeHolderRootIdentifier) == null)
            {
                _log.LogDebug("Creating Placeholders root package in Model with id " + placeHolderRootIdentifier + ".");
                weltaTroFacade.CreateNewModelObject<IMyModel>(null, (Identifier)placeHolderRootIdentifier).Name = PlaceholderRootName;
            }

            // Placeholders are built in the new view; the main facade is switched to it only
            // afterwards.
            _ = CreatePlaceholderStubHolders(placeHolderRootIdentifier, WeltaTroFacade.ModelView, WeltaTroFacade, view, weltaTroFacade, usedReferenceIds, referencingNonPackageElements);

            // From here on the main facade works on the trimmed model.
            WeltaTroFacade.ModelView.SwitchToRevision(view.CurrentRevision);

            var location = FixedModelLocationStrategy.GetLocation((Identifier)"{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}", package.Metadata);

            _ = WeltaTroFacade.DeleteModelObjects(new[] { (Identifier)location });

            // The root view package is deleted once it owns nothing more.
            string rootPackageRootIdentifier = FixedModelLocationStrategy.GetRootViewPackage();
            if (!WeltaTroFacade.ModelView.GetOwned((Identifier)rootPackageRootIdentifier).Any())
            {
                _ = WeltaTroFacade.DeleteModelObjects(new[] { (Identifier)rootPackageRootIdentifier });
            }

            // Drops placeholders that nothing references after the deletion.
            CleanupStubs();
        }

        // Dependencies and statuses of the remaining packages are derived again in every case,
        // with or without content deletion.
        FixInternalPackagesData();
        ValidateMetadatas();
        // True when _model was replaced at any point since the snapshot, either by the removals
        // above or by a rebuild during the status updates.
        return !ReferenceEquals(oldGraph, _model);
    }

    /// <summary>
    ///     Creates a new package from the current model.
    /// </summary>
    /// <param name="modelElementGuids">Model elements to include in the new package. Identifiers must be valid in the model.</param>
    /// <returns>Metadata of the new package.</returns>
    /// <exception cref="System.ArgumentException">Some or all of the given model elements area already part of a package.</exception>
    public PackageMetadata CreatePackage(params Identifier[] modelElementGuids)
    {
        return CreatePackages(new IEnumerable<Identifier>[] { modelElementGuids })[0];
    }

    /// <summary>
    ///     Creates multiple new packages from the current model.
    /// </summary>
    /// <param name="modelElementGuidArrays">List of model element GUID lists.</param>
    /// <returns>List of new package metadata, for the given list of model element GUID lists.</returns>
    public List<PackageMetadata> CreatePackages(params IEnumerable<Identifier>[] modelElementGuidArrays)
    {
        // A duplicate anywhere, including the same identifier in two lists, rejects the whole call
        // before anything is created.
        var allModelElements = modelElementGuidArrays.SelectMany(c => c).ToArray();

        if (allModelElements.Distinct().Count() < allModelElements.Length)
        {
            throw new ArgumentException("Duplicate Guids in element lists");
        }

        var containedElements = allModelElements.Where(IsInPackage).ToList();

        // check for duplicates / already part of package
        if (containedElements.Count > 0)
        {
            _log.LogDebug("The following model elements are already part of a package:");

            var exceptions = new List<Exception>();
            foreach (var modelElementGuid in containedElements)
            {
                _log.LogDebug(" > {0}", modelElementGuid);
                var pkg = GetPackageMetadata(modelElementGuid);
                var exception = new AlreadyPartOfPackageException(modelElementGuid, pkg);
                exceptions.Add(exception);
            }

            // A single conflict is thrown as is; several are wrapped in an AggregateException.
            if (exceptions.Count <= 1)
            {
                throw exceptions.First();
            }

            throw new AggregateException(exceptions);
        }

        var result = new List<PackageMetadata>();

        // Each list becomes its own package; GenerateMetadata adds it to the store and to _model.
        foreach (var modelElementGuids in modelElementGuidArrays)
        {
            result.Add(GenerateMetadata(modelElementGuids));
        }

        // Dependencies are derived first. Then the new packages are validated, and after them
        // existing packages whose status isn't Ok.
        FixInternalPackagesData();
        var newIds = result.Where(c => c != null).Select(c => c.Guid).ToList();
        foreach (var newId in newIds)
        {
            FixPackageData(newId, _packageStore[newId]);
        }
        foreach (var package in _packageStore.Where(c => !newIds.Contains(c.Key) && c.Value.Metadata.Status != PackageMetadata.PackageStatus.Ok).ToList())
        {
            FixPackageData(package.Key, package.Value);
        }
        return result;
    }

    /// <summary>
    ///     Updates metadata of an existing package. GUID must exist.
    /// </summary>
    /// <param name="packageMetadata">Metadata to update. Requires existing GUID.</param>
    /// <returns>Provided metadata.</returns>
    public PackageMetadata UpdatePackage(PackageMetadata packageMetadata)
    {
        // Validate param to be within limits of the context
        var badDependencies = packageMetadata.Dependencies.Where(CannotExport).ToList();

        if (badDependencies.Count > 0)
        {
            _log.LogDebug("{0} invalid source dependencies found:", badDependencies.Count);

            foreach (var dependency in badDependencies)
            {
                _log.LogDebug(" > {0}", dependency);
            }

            throw new InvalidPackageMetadataException(packageMetadata.Guid,
                InvalidPackageMetadataException.eInvalidity.EmptySource, badDependencies);
        }

        badDependencies = packageMetadata.Dependencies.Where(CannotResolveTarget).ToList();

        if (badDependencies.Count > 0)
        {
            _log.LogDebug("{0} invalid target dependencies found:", badDependencies.Count);

            foreach (var dependency in badDependencies)
            {
                _log.LogDebug(" > {0}", dependency);
            }

            throw new InvalidPackageMetadataException(packageMetadata.Guid,
                InvalidPackageMetadataException.eInvalidity.EmptyTarget, badDependencies);
        }

        badDependencies = packageMetadata.Dependencies
            .Where(IllegalRuleDependency).ToList();

        if (badDependencies.Count > 0)
        {
            _log.LogDebug("{0} invalid rule dependencies found:", badDependencies.Count);

            foreach (var dependency in badDependencies)
            {
                _log.LogDebug(" > {0}", dependency);
            }

            throw new InvalidPackageMetadataException(packageMetadata.Guid,
                InvalidPackageMetadataException.eInvalidity.InvalidRule, badDependencies);
        }

        // Throws ArgumentException when the guid isn't installed, even after all three checks
        // passed.
        return GenerateMetadata(packageMetadata);
    }

    /// <summary>
    ///     Creates a dependency graph (using the current repository state) and returns it after the derivation of implicit dependencies.
    /// </summary>
    /// <param name="includedPackageIds"></param>
    /// <returns></returns>
    public DependencyGraph GetPackageDependencyGraph(params string[] includedPackageIds)
    {
        var nodes = new HashSet<Identifier>();
        var comparedPackages = new HashSet<Identifier>();

        var refs = new HashSet<Tuple<Identifier, Identifier>>();

        var contexts = new HashSet<Identifier>();

        string rootElement = StubGuids.GetStubGuid(Configuration);

        // No ids give an empty graph that still carries the stub root.
        if (includedPackageIds.Length == 0)
        {
            return new DependencyGraph(nodes, refs, contexts, Identifier.Create(rootElement), new HashSet<Tuple<Identifier, Identifier>>(), new HashSet<IList<Identifier>>());
        }

        // Ids of packages that aren't installed are silently ignored.
        var packages = _packageStore.Values.Where(c => includedPackageIds.Contains(c.Metadata.Guid)).ToList();

        // Targets of declared dependencies that aren't among the requested packages. Only these
        // direct dependencies are pulled in, not their own dependencies.
        var dependencyIds = packages
            .SelectMany(c => c.Metadata.Dependencies.Select(d => d.Target))
            .Where(id => packages.All(p => p.Metadata.Guid != id));

        var dependencyPackages = _packageStore.Values.Where(c => dependencyIds.Contains(c.Metadata.Guid));

        var allNeededModelElements = packages.Union(dependencyPackages).Distinct().ToList().SelectMany(c => c.Dependencies.Select(d => d.Target)).ToList();

        var packageElements = packages.SelectMany(c => c.Dependencies.Select(d => d.Target)).ToList();

        nodes.UnionWith(allNeededModelElements);

        // Maps each branch member to its root; Dictionary.Add throws when one member appears in
        // two branches.
        var modelElementToPackage = new Dictionary<Identifier, Identifier>();
        foreach (var entry in _model)
        {
            if (allNeededModelElements.Contains(entry.Key))
            {
                foreach (var target in entry.Value)
                {
                    modelElementToPackage.Add(target, entry.Key);
                }
            }
        }

        // Replaces each neighbour by its package root when it has one, records the edge, and
        // returns the mapped nodes.
        Func<Identifier, IEnumerable<Identifier>, Func<Identifier, Identifier, Tuple<Identifier, Identifier>>, List<Identifier>> addImplicitDependencies =
            (source, otherModelElements, edgeCreation) =>
            {

                var otherPackage = new List<Identifier>();
                foreach (var otherModelElement in otherModelElements)
                {
                    if (!modelElementToPackage.TryGetValue(otherModelElement, out var resultModelElement))
                    {
                        resultModelElement = otherModelElement;
                    }

                    refs.Add(edgeCreation(resultModelElement, source));
                    otherPackage.Add(resultModelElement);
                }
                return otherPackage;
            };

        foreach (var source in packageElements)
        {
            var incomingElements = _model_extensions.GetIncomingDependencies(source).ToList();
            var outgoingElements = _model_extensions.GetOutgoingDependencies(source).ToList();

            // Incoming neighbours become the first tuple item and outgoing ones the second, so
            // both sets share one edge direction relative to source.
            nodes.UnionWith(addImplicitDependencies(source, incomingElements, (a, b) => Tuple.Create(a, b)));
            comparedPackages.UnionWith(addImplicitDependencies(source, outgoingElements, (a, b) => Tuple.Create(b, a)));
        }

        nodes.UnionWith(comparedPackages);
        nodes.UnionWith(allNeededModelElements);

        // The spec root element and every edge touching it are left out of the graph.
        nodes.Remove(Configuration.PackageSpecRootElement);
        foreach (var item in refs.Where(a => a.Item1 == Configuration.PackageSpecRootElement || a.Item2 == Configuration.PackageSpecRootElement).ToList())
        {
            _ = refs.Remove(item);
        }

        foreach (var element in nodes)
        {
            // Branch members are never contexts.
            if (modelElementToPackage.TryGetValue(element, out var _))
            {
                continue;
            }

            // Elements missing from the model are skipped.
            var modelObject = WeltaTroFacade.GetModelObject((Identifier)element.Id);

            if (modelObject is not null && IsInvolvedContext(modelObject, (Identifier)rootElement))
            {
                _ = contexts.Add(element);
            }
        }

        // Cycles are searched on the edges left after the spec root removal.
        var cycles = CycleFinder.FindCycles(refs.ToArray());

        var cycleEdges = CycleFinder.ToEdges(cycles);

        return new DependencyGraph(nodes, refs, contexts, Identifier.Create(rootElement), cycleEdges, cycles);
    }

    /// <summary>
    /// True when the object or any ancestor has the root's Id; only the Id strings are compared.
    /// </summary>
    private bool IsInvolvedContext(IModelObject modelObject, Identifier rootElementGuid)
    {
        if (modelObject.Identifier.Id == rootElementGuid.Id)
        {
            return true;
        }

        return modelObject.ParentObject is not null && IsInvolvedContext(modelObject.ParentObject, rootElementGuid);
    }

    /// <summary>
    ///     Takes over the metadata of an exported package into the package store.
    /// </summary>
    /// <param name="packageExportResult">The result of a package export.</param>
    public void UpdatePackageContext(PackageExportResult packageExportResult)
    {
        // Works on the exported revision from the result's own repository, and creates the spec
        // store there if it is missing.
        var facade = WeltaTroFacadeFactory.CreateFacade(packageExportResult.Repository.GetView(packageExportResult.ExportedModel, null), false);
        Configuration.LocationStrategy.GetOrCreateSpecStore(_loggerFactory, facade);
        var spec = PackageSpec.Get(_loggerFactory, facade, Configuration.LocationStrategy.SpecNamingStrategy);
        spec.UpdateMetadata(packageExportResult.PackageMetadata);

        // Read back from the exported model rather than taken from the result, so ids missing in
        // the spec get assigned here.
        var metadata = spec.ReadMetadata();
        var dependencies = ModelDependencyExtensions.AssignMissingIds(spec.ReadModelDependencies(), metadata.Guid).ToArray();
        // Elements come from the exported model, not the current one; _model is not touched.
        var elements = facade.ModelView.GetAllIdentifiers(dependencies.Select(c => c.Target)).ToArray();

        _packageStore[metadata.Guid] = new PackageEntry
        {
            Metadata = metadata,
            Dependencies = dependencies,
            Elements = elements
        };
    }

    /// <summary>
    ///     Exports the given package.
    ///     Please note: this can alter the model (model may contain stubs holding references to external model parts now)
    /// </summary>
    /// <param name="package">The package metadata.</param>
    /// <param name="allowModelModifications">Whether to allow model modifications (e.g. the creation of stubs).</param>
    /// <param name="supplementalMetadata">Not used.</param>
    /// <returns>PackageExportResult</returns>
    public PackageExportResult Export(PackageMetadata package, bool allowModelModifications = true, PackageMetadata? supplementalMetadata = null)
    {
        var guid = package.Guid;

        if (!_packageStore.ContainsKey(guid))
        {
            _log.LogError("Export of '{0}' failed because it is not a defined package.", guid);
            // The package listing is built only when Trace is enabled.
            if (_log.IsEnabled(LogLevel.Trace))
            {
                foreach (var i in _packageStore)
                {
                    _log.LogTrace(" > {0} - {1}", i.Key, i.Value.Metadata);
                }
            }

            throw new PackageNotInstalledException(guid, [.. _packageStore.Select(c => c.Value.Metadata)]);
        }
        // The index is rebuilt so the export sees edits made since the last build.
        _model_extensions = new DependencyIndex(WeltaTroFacade.ModelView);
        // One flag controls both the version note in the spec store and all edits to the model.
        return ExportPackage(package, allowModelModifications, allowModelModifications, supplementalMetadata);
    }

    /// <summary>
    ///     Imports the package content into the model.
    /// </summary>
    /// <param name="toImport">Export result containing all model elements to be imported</param>
    /// <param name="metadata">metadata of the package to be imported</param>
    /// <param name="installReadOnly">Whether to install read-only</param>
    /// <returns>The set of model elements, including external references, that were imported</returns>
    /// <exception cref="System.ArgumentOutOfRangeException"></exception>
    /// <exception cref="System.ArgumentNullException"></exception>
    public HashSet<Identifier> Import(ObjectId toImport, PackageMetadata metadata, bool installReadOnly = false)
    {
        // An empty revision is rejected before anything is imported.
        ArgumentOutOfRangeException.ThrowIfEqual(toImport, ObjectId.Empty);
        ArgumentNullException.ThrowIfNull(metadata);

        // Sets the flag on the caller's metadata object, which is then stored as is.
        metadata.ReadOnly = installReadOnly;

        var allImports = ImportPackage(toImport, metadata);

        // SingleOrDefault throws when two specs share the guid.
        var packageSpec = Configuration.LocationStrategy.GetSpecStore(_loggerFactory, WeltaTroFacade)
            ?.ReadSpecs()
            .SingleOrDefault(a => a.ReadPackageGuid() == metadata.Guid);

        if (packageSpec is null)
        {
            _log.LogWarning($"Something got imported wrongly for package {metadata}.");
        }
        else
        {
            var model = ModelDependencyExtensions.AssignMissingIds(packageSpec.ReadModelDependencies(), metadata.Guid).ToArray();
            var roots = WeltaTroFacade.ModelView.GetAllIdentifiers(model.Select(c => c.Target)).ToArray();
            _packageStore[metadata.Guid] = new PackageEntry
            {
                Metadata = metadata,
                Dependencies = model,
                Elements = roots

            };

            // Rebuilt after the import so the new content is visible to the branch builds.
            _model_extensions = new DependencyIndex(WeltaTroFacade.ModelView);
            // Includes the entry just stored, so the new roots count as package roots.
            var leadingElementIds = _packageStore.SelectMany(c => c.Value.Dependencies.Select(d => d.Target)).Select(c => c.Id).ToList();
            foreach (var modelDependency in model)
            {
                _model =
                    _model_extensions.BuildBranchIndex(WeltaTroFacade, _model, modelDependency.Target,
                        c => leadingElementIds.Contains(c.Identifier.Id));
            }
        }

        // Dependencies are derived first. Then the imported package is updated, followed by every
        // package that declares a dependency on it.
        FixInternalPackagesData();
        FixPackageData(metadata.Guid, _packageStore[metadata.Guid]);
        foreach (var package in _packageStore.Values
                     .Where(c => c.Metadata.Dependencies.Any(d => d.Target == metadata.Guid))
                     .ToList())
        {
            FixPackageData(package.Metadata.Guid, package);
        }

        return allImports;
    }

    /// <summary>
    ///     Copies a package revision (as <see cref="ExportPackage" /> builds it) into the current model:
    ///     reference data the model lacks, the stubs of elements the model lacks, the package roots at
    ///     the place the location strategy picks, and the spec package below the spec store.
    /// </summary>
    /// <returns>Every identifier copied into the model, stubs included.</returns>
    private HashSet<Identifier> ImportPackage(ObjectId toImport, PackageMetadata metadata)
    {
        var importView = IntermediateRepository.GetView(toImport, null);
        var modelView = WeltaTroFacade.ModelView;
        var spec = PackageSpec.Get(_loggerFactory, WeltaTroFacadeFactory.CreateFacade(importView, false), Configuration.LocationStrategy.SpecNamingStrategy)
            ?? throw new PackagerException($"Package '{metadata}' holds no package spec.");
        var imported = new HashSet<Identifier>();
        _log.LogDebug("Importing package '{0}' from revision {1}.", metadata, toImport);

        // The spec root must exist before the location strategy hands it out as owner.
        Configuration.LocationStrategy.GetOrCreateSpecStore(_loggerFactory, WeltaTroFacade);

        // Additive copies with the root excepted keep the model's own elements and add only the
        // children it lacks.
        var referenceRoot = ReferenceData.Instance.Root;
        if (importView.GetObject(referenceRoot) is not null && modelView.GetObject(referenceRoot) is not null)
        {
            imported.UnionWith(importView.GetAllIdentifiers(referenceRoot).Where(c => modelView.GetObject(c) is null));
            importView.CopyToAdditive(modelView, [referenceRoot], [referenceRoot], null, true);
        }

        // Stub holders sit in the package's "Placeholder Group" packages below its Stubs package. An
        // element the model holds keeps its place; missing ones go to the model's placeholder groups.
        var stubIds = PackageExtensions.GetStubIdentifiers(metadata, Configuration);
        var holders = importView.GetObject(stubIds[0]) is null ? [] : importView.GetOwned(stubIds[0]).SelectMany(importView.GetOwned).ToList();
        foreach (var holder in holders)
        {
            imported.UnionWith(importView.GetAllIdentifiers(holder).Where(c => modelView.GetObject(c) is null));
            if (modelView.GetObject(holder) is not null)
            {
                importView.CopyToAdditive(modelView, [holder], [holder], null, true);
                continue;
            }

            if (modelView.GetObject(stubIds[1]) is null)
            {
                WeltaTroFacade.CreateNewModelObject<IMyModel>(null, stubIds[1]).Name = PlaceholderRootName;
            }

            string groupId = GuidGenerator.GetGuid(holder.Id).Substring(1, 2);
            var group = (Identifier)GuidGenerator.GetGuid(stubIds[1].Id, groupId, "StubHolder");
            if (modelView.GetObject(group) is null)
            {
                WeltaTroFacade.CreateNewModelObject<IMyPackage>(stubIds[1], group).Name = "Placeholder Group " + groupId;
            }

            importView.CopyToAdditive(modelView, [holder], [], group, true);
        }

        var specId = (Identifier)spec.ModelPackage.Identifier.Id;
        var roots = GetExistingIdentifiers(importView, [.. spec.ReadModelDependencies().Select(c => c.Target)]).Append(specId).ToList();
        foreach (var root in roots)
        {
            // Model roots stay roots; for the rest a null answer of the strategy asks its fallback.
            Identifier? owner = null;
            if (importView.GetObject(root).GetUmlType() != AllUmlTypes.Model)
            {
                owner = Configuration.LocationStrategy.CreateStructureForPackage(WeltaTroFacade, metadata, root, spec.ModelPackage, stubIds[1].Id)
                    ?? Configuration.LocationStrategy.CreateStructureForPackage(WeltaTroFacade, metadata, root, spec.ModelPackage, stubIds[1].Id, true);
            }

            imported.UnionWith(importView.GetAllIdentifiers(root));
            // Dependencies are checked below, once all roots are in place.
            importView.CopyTo(modelView, [root], [], owner, true);
        }

        // All roots excepted: nothing is copied again, only references of the copied content whose
        // targets the model lacks are dropped.
        var dropped = importView.CopyTo(modelView, roots, roots, null, false);
        _log.LogDebug("Imported {0} elements, dropped references to {1} missing elements.", imported.Count, dropped.Count);
        return imported;
    }



    /// <summary>
    ///     Persists all packages metadata to the underlying spec store.
    /// </summary>
    public void Persist()
    {
        _log.LogDebug("Persist metadata always - creating spec store if not already there.");
        var specStore = _configuration.LocationStrategy.GetOrCreateSpecStore(_loggerFactory, WeltaTroFacade);

        // Update metadata
        foreach (var packageEntry in _packageStore)
        {
            _log.LogDebug("Validating metadata of '{0}'.", packageEntry.Value.Metadata);
            var validationMessages = ValidateMetadata(packageEntry.Key);
            // The first invalid package aborts with a flattened AggregateException; packages
            // earlier in the loop have already been written.
            if (validationMessages.Any())
            {
                throw new AggregateException(validationMessages).Flatten();
            }

            _log.LogDebug("Persisting package information for '{0}'.", packageEntry.Value.Metadata);

            // Create or update package in spec store
            var spec = specStore.ReadSpecs().SingleOrDefault(c => c.ReadPackageGuid() == packageEntry.Key);
            spec ??= specStore.CreatePackage(packageEntry.Value.Metadata.Guid);

            spec.UpdateMetadata(packageEntry.Value.Metadata);
            spec.UpdateLinkedElements(packageEntry.Value.Dependencies);
        }

        // Runs only after every package was written without an exception.
        CleanupStubs();
    }

    /// <summary>
    ///     Gets all connections with other packages.
    /// </summary>
    /// <param name="source">underlying package.</param>
    /// <param name="target">package to be targeted.</param>
    /// <returns>an iterable of connections.</returns>
    public IEnumerable<IntermediateReference> GetReferencesBetweenPackages(Identifier source, Identifier target)
    {
        // This is an iterator: nothing here, the log included, runs until the result is
        // enumerated.
        _log.LogTrace("Get references between packages '{0}' and '{1}'", source, target);

        // An id that isn't a graph key stands for itself alone.
        if (!_model.TryGetValue(target, out var targetModels))
        {
            targetModels = [target];
        }

        if (!_model.TryGetValue(source, out var sourceModels))
        {
            sourceModels = [source];
        }

        foreach (var model in sourceModels)
        {
            foreach (var reference in _model_extensions.EnumerateOutgoingReferences(model, targetModels))
            {
                yield return reference;
            }
        }
    }



    /// <summary>
    ///     Determines whether a given package is valid in the context of its model repository.
    /// </summary>
    /// <param name="packageId">The package id to check.</param>
    /// <returns>An enumerable of validation messages. If it has no elements, the package is valid.</returns>
    public IEnumerable<Exception> ValidatePackage(string packageId)
    {
        var result = new List<Exception>();

        // Refuse to validate not-installed packages
        if (!_packageStore.ContainsKey(packageId))
        {
            _log.LogDebug("ValidatePackage of '{0}' failed because it is not a defined package.", packageId);
            result.Add(new PackageNotInstalledException(packageId, [.. _packageStore.Select(c => c.Value.Metadata)]));
            return result;
        }

        var referenceDataGuids = ReferenceData.Instance.Identifiers;
        var lostAndFoundGuids = LostAndFound.Instance.Identifiers;

        var selfDependencies = _packageStore[packageId].Dependencies
            .Select(a => a.Target);

        // Elements of reference data and lost-and-found may point into the package without
        // counting as violations.
        var ignoredGuids = new HashSet<Identifier>();
        ignoredGuids.UnionWith(referenceDataGuids);
        ignoredGuids.UnionWith(lostAndFoundGuids);

        var report = selfDependencies.SelectMany(GetTransitiveClosures).ToList();

        var noise = new List<KeyValuePair<Identifier, HashSet<IntermediateReference>>>();

        // check at each gathered reference, whether the source is part of no package
        foreach (var entry in report)
        {
            var source = entry.Key;

            // A referencing element that belongs to no package and is not ignored makes the
            // package invalid.
            if (!ignoredGuids.Contains(source) && !IsInPackage(source))
            {
                noise.Add(new KeyValuePair<Identifier, HashSet<IntermediateReference>>(entry.Key, new HashSet<IntermediateReference>(_model_extensions.EnumerateOutgoingReferences(entry.Key, entry.Value))));
            }
        }

        if (noise.Count != 0)
        {
            _log.LogDebug("ValidatePackage of '{0}' failed because external references, which are not in packages, exist.", packageId);

            if (_log.IsEnabled(LogLevel.Trace))
            {
                _log.LogTrace("Found {0} outgoing references not within packages.", noise.Count);

                foreach (var n in noise)
                {
                    var package = Configuration.LocationStrategy.GetSpecStore(_loggerFactory, WeltaTroFacade)
                        ?.ReadSpecs().SingleOrDefault(p => p.ReadPackageGuid() == n.Key.Id)?.ReadMetadata();
                    _log.LogTrace("Element {0} from Package '{1}' has references:", n.Key, package);

                    foreach (var v in n.Value)
                    {
                        _log.LogTrace(" > {0}", v);
                    }
                }
            }

            result.Add(new PackageValidationException(packageId, noise));
        }

        // Metadata messages are appended, so one call can report both kinds.
        var metadataResults = ValidateMetadata(packageId);
        result.AddRange(metadataResults);
        return result;
    }

    private IEnumerable<Exception> ValidateMetadata(string packageId)
    {
        var result = new List<Exception>();

        if (!_packageStore.ContainsKey(packageId))
        {
            _log.LogError("MetadataValidation of '{0}' failed because it is not a defined package.", packageId);
            result.Add(new PackageNotInstalledException(packageId, [.. _packageStore.Select(c => c.Value.Metadata)]));
            return result;
        }

        var metadata = _packageStore[packageId].Metadata;

        // Null dependencies yield an IllegalMetadata message on their own, and the other checks
        // are skipped.
        if (metadata.Dependencies is not null)
        {
            // A null Source passes this check; only a non-null source that isn't installed fails.
            var badDependencies =
                metadata.Dependencies.Where(InvalidSourceDependency).ToList();

            if (badDependencies.Count > 0)
            {
                _log.LogDebug("{0} invalid dependencies found:", badDependencies.Count);

                foreach (var dependency in badDependencies)
                {
                    _log.LogDebug(" > {0}", dependency);
                }

                result.Add(new InvalidPackageMetadataException(packageId, InvalidPackageMetadataException.eInvalidity.EmptySource, badDependencies));
            }

            badDependencies = metadata.Dependencies.Where(InvalidTargetDependency).ToList();

            // Unknown targets are only logged here. No exception is added, so they don't block
            // Persist.
            if (badDependencies.Count > 0)
            {
                _log.LogDebug("{0} invalid dependencies found:", badDependencies.Count);

                foreach (var dependency in badDependencies)
                {
                    _log.LogDebug(" > {0}", dependency);
                }
            }

            badDependencies = metadata.Dependencies
            .Where(InvalidRuleDependency)
            .ToList();

            if (badDependencies.Count > 0)
            {
                _log.LogDebug("{0} invalid dependencies found:", badDependencies.Count);

                foreach (var dependency in badDependencies)
                {
                    _log.LogDebug(" > {0}", dependency);
                }

                result.Add(new InvalidPackageMetadataException(packageId, InvalidPackageMetadataException.eInvalidity.InvalidRule, badDependencies));
            }
        }
        else
        {
            result.Add(new InvalidPackageMetadataException(packageId, InvalidPackageMetadataException.eInvalidity.IllegalMetadata, null));
        }

        return result;
    }

    /// <summary>
    ///     Sets this repository's read-only flags on every UML package of the given view.
    /// </summary>
    /// <param name="view">a given view of the model repository.</param>
    public static void SetInstalledPackagesReadOnly(IModelView view)
    {
        // Modifies the given view. This is the same fixed root whose flags GetCleanedView removes.
        foreach (var toBeFlagged in view.GetAllIdentifiers((Identifier)"{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}"))
        {
            var modelElement = view.GetObject(toBeFlagged);
            if (modelElement.GetUmlType() == AllUmlTypes.Package)
            {
                var flags = modelElement.GetTagValue("EA Specifics 1.0::Flags", "");

                // The check keeps this idempotent: "A=1;" becomes "A=1;ReadOnly=1;" once and stays
                // that way.
                if (flags.Contains("ReadOnly=1;") == false)
                {
                    _log?.LogDebug("Adding read-only flag to package '{0}'", toBeFlagged);
                    view.AddObject(modelElement.AddOrUpdateTag("EA Specifics 1.0::Flags",
                        $"{flags}ReadOnly=1;"));
                }
            }
        }
    }

    private void ValidateMetadatas()
    {
        // Iterates a copy because FixPackageData can replace store entries.
        foreach (var entry in _packageStore.ToList())
        {
            FixPackageData(entry.Key, entry.Value);
        }
    }

    /// <summary>
    /// entry is a copy of a struct, but Metadata is a reference, so changes made to it here reach
    /// the stored entry.
    /// </summary>
    private void FixPackageData(string packageId, PackageEntry entry)
    {
        // Update metadata
        var validationMessages = ValidatePackage(packageId);
        var status = PackageMetadata.PackageStatus.Ok;
        if (validationMessages.Any())
        {
            // Only set here; this method never sets it back to false.
            entry.Metadata.Unresolved = true;
        }

        var missing = false;

        foreach (var dependency in entry.Dependencies)
        {
            // Empty target ids count as missing without a model lookup.
            if (string.IsNullOrEmpty(dependency.Target.Id))
            {
                missing = true;
                continue;
            }

            var obj = WeltaTroFacade.ModelView.GetObject(dependency.Target);
            if (obj is null)
            {
                missing = true;
                continue;
            }
        }

        status = missing ? PackageMetadata.PackageStatus.Incomplete : PackageMetadata.PackageStatus.Ok;

        // Rebuilds through GenerateMetadata only on a status change. That replaces the store entry
        // and the package's branches in _model.
        if (entry.Metadata.Status != status)
        {
            entry.Metadata.Status = status;
            _ = GenerateMetadata(entry.Metadata);
        }
    }

    /// <summary>
    ///     Derives the implicit dependencies between the installed packages from the model graph.
    /// </summary>
    private void FixInternalPackagesData()
    {
        // A package can own several graph keys, but each package is handled once.
        var handledPackages = new List<string>();
        foreach (var entry in _model)
        {
            var package = GetPackageMetadata(entry.Key);
            if (package is null || handledPackages.Contains(package.Guid))
            {
                continue;
            }

            handledPackages.Add(package.Guid);

            if (!_packageStore.ContainsKey(package.Guid))
            {
                var spec = Configuration.LocationStrategy.GetSpecStore(_loggerFactory, WeltaTroFacade)
                    ?.ReadSpecs().SingleOrDefault(s => s.ReadPackageGuid() == package.Guid);
                if (spec is not null)
                {
                    var specDependencies = ModelDependencyExtensions.AssignMissingIds(spec.ReadModelDependencies(), package.Guid).ToArray();
                    var specElements = WeltaTroFacade.ModelView.GetAllIdentifiers(specDependencies.Select(c => c.Target)).ToArray();
                    _packageStore.Add(package.Guid, new PackageEntry
                    {
                        Metadata = package,
                        Dependencies = specDependencies,
                        Elements = specElements
                    });
                }
            }

            // Everything the package's roots point to, across all of them.
            var outgoingElements = new HashSet<Identifier>();
            var packageEntry = _packageStore[package.Guid];
            foreach (var modelDependency in packageEntry.Dependencies)
            {
                foreach (var outgoing in _model_extensions.GetOutgoingDependencies(modelDependency.Target))
                {
                    outgoingElements.Add(outgoing);
                }
            }

            var dependencies = new List<PackageDependency>();
            // Another package becomes a Mandatory dependency when its branch overlaps these
            // targets; its current version feeds the default version rule.
            foreach (var other in _model.Where(c => c.Key != entry.Key))
            {
                var otherPackage = GetPackageMetadata(other.Key);
                if (otherPackage is null || ReferenceEquals(otherPackage, package))
                {
                    continue;
                }

                // The same guid and version count as the same package even when the metadata
                // objects differ.
                if (string.Equals(otherPackage.Guid, package.Guid, StringComparison.Ordinal)
                    && string.Equals(otherPackage.Version, package.Version, StringComparison.Ordinal))
                {
                    continue;
                }

                if (other.Value.Overlaps(outgoingElements) && dependencies.All(d => d.Target != otherPackage.Guid))
                {
                    var dependency = new PackageDependency
                    {
                        DependencyClass = DependencyClass.Mandatory,
                        VersionConstraint = Configuration.VersioningStrategy.DefaultVersionRuleFor(otherPackage.Version),
                        Name = otherPackage.Name,
                        Source = package.Guid,
                        Target = otherPackage.Guid
                    };

                    if (!dependencies.Any(d => d.Source == dependency.Source && d.Target == dependency.Target))
                    {
                        dependencies.Add(dependency);
                    }
                }
            }

            package.Dependencies = dependencies;
        }
    }

    /// <summary>
    ///     Generates the metadata of a new package.
    /// </summary>
    /// <param name="modelElements">model elements, which will be contained in the package</param>
    /// <returns>metadata of the package</returns>
    private PackageMetadata GenerateMetadata(IEnumerable<Identifier> modelElements)
    {
        // Identifiers with an empty Id are dropped; if none are left, the result is null.
        var validElements = modelElements.Where(c => !string.IsNullOrEmpty(c.Id)).ToArray();

        if (validElements.Length == 0)
        {
            return null;
        }

        var idCombos = validElements.Select(c => c.Id).ToList();
        idCombos.Add("{87035A26-BBBF-4DDB-90E5-3062A39A9FAF}");
        string guid = GuidGenerator.GetGuid([.. idCombos]);

        // This is a direct cast: an object that isn't a named element throws InvalidCastException.
        // A missing object gives null, and the name then falls back to the guid.
        var model = (IMyNamedElement)WeltaTroFacade.GetModelObject((Identifier)validElements.First().Id);

        var name = model is null || string.IsNullOrEmpty(model.Name) ? guid : model.Name;

        var metadata = new PackageMetadata
        {
            Guid = guid,
            Name = name,
            Version = Configuration.VersioningStrategy.DefaultVersion,
            Tags = "",
            Authors = "",
            Copyright = "",
            Description = model is not null
                ? model.Documentation
                : null,
            ReadOnly = false,
            Status = PackageMetadata.PackageStatus.Ok
        };

        // Dependency names come from the model; a missing element gives a null name.
        var validSelfDependencies = validElements.Select(c => new ModelDependency(Identifier.Create(c.Id), WeltaTroFacade.GetModelObject(c.Id)?.GetSafeName())).ToArray();

        // The given elements are kept even when the view finds nothing under them.
        var roots = WeltaTroFacade.ModelView.GetAllIdentifiers(validSelfDependencies.Select(c => c.Target)).Union(validElements).ToArray();

        // An existing entry with the same guid is overwritten.
        _packageStore[guid] = new PackageEntry
        {
            Metadata = metadata,
            Elements = roots,
            Dependencies = validSelfDependencies
        };

        // Includes the entry just stored, so the new roots count as package roots.
        var leadingElementIds = _packageStore.SelectMany(c => c.Value.Dependencies.Select(b => b.Target)).Select(b => b.Id)
                .ToList();
        foreach (var validElement in validElements)
        {
            _model = _model_extensions.BuildBranchIndex(WeltaTroFacade, _model, validElement, c => leadingElementIds.Contains(c.Identifier.Id));
        }

        _log.LogDebug("Created package '{0}' in model repository", metadata);
        return metadata;
    }

    /// <summary>
    ///     Updates the repository with changed package metadata.
    /// </summary>
    /// <param name="metadata">metadata of the package to be changed</param>
    /// <returns>updated package metadata.</returns>
    /// <exception cref="ArgumentException"></exception>
    private PackageMetadata GenerateMetadata(PackageMetadata metadata)
    {
        // check if the package already exists
        if (!_packageStore.TryGetValue(metadata.Guid, out var value))
        {
            throw new ArgumentException("Package doesn't exist, can't update metadata.", nameof(metadata));
        }

        // Only the metadata changes; elements and dependencies are kept.
        _packageStore[metadata.Guid] = new PackageEntry
        {
            Metadata = metadata,
            Elements = value.Elements,
            Dependencies = value.Dependencies
        };

        // Branches are removed first so the rebuild starts without an entry for these roots.
        var packageRoots = value.Dependencies.Select(c => c.Target).ToList();
        foreach (var packageRoot in packageRoots)
        {
            _model = _model.Remove(packageRoot);
        }

        var elementIds = _packageStore.SelectMany(c => c.Value.Dependencies.Select(d => d.Target)).Select(d => d.Id).ToList();
        foreach (var packageRoot in packageRoots)
        {
            _model = _model_extensions.BuildBranchIndex(WeltaTroFacade, _model, packageRoot, c => elementIds.Contains(c.Identifier.Id));
        }

        _log.LogDebug("Updated package '{0}' in model repository", metadata);
        return metadata;
    }

    /// <summary>
    ///     Exports the package.
    /// </summary>
    /// <param name="package">the package metadata.</param>
    /// <param name="log">whether to record the exported version in the spec store.</param>
    /// <param name="editModel">whether to allow model modifications.</param>
    /// <param name="supplementalMetadata">ignored.</param>
    /// <returns></returns>
    private PackageExportResult ExportPackage(PackageMetadata package, bool log, bool editModel, PackageMetadata? supplementalMetadata)
    {
        var guid = package.Guid;
        var sourceView = WeltaTroFacade.ModelView;

        _log.LogDebug("Exporting package with GUID '{0}'.", guid);

        var packageEntry = _packageStore[guid];

        // When log is set, the current version is recorded under "Last Exported Version" in the
        // spec. Without a spec only a warning is written.
        if (log)
        {
            var specStore = Configuration.LocationStrategy.GetSpecStore(_loggerFactory, WeltaTroFacade);
            var spec = specStore?.ReadSpecs().FirstOrDefault(a => a.ReadPackageGuid() == guid);
            if (spec is not null)
            {
                spec.AddOrUpdateSetting("Last Exported Version", packageEntry.Metadata.Version);
            }
            else
            {
                _log.LogWarning($"Could not set base version for package {packageEntry.Metadata}.");
            }
        }

        // packageElements is the installed content; adjustedContents grows to everything that ends
        // up in the export.
        var packageElements = new HashSet<Identifier>(packageEntry.Elements);

        var adjustedContents = new HashSet<Identifier>(packageElements);

        // Container identifier derived from the package guid; every exported root is re-owned to
        // it.
        var containerGuid = GuidGenerator.GetGuid(guid, "someRandomString");

        _log.LogDebug("New Top-Level GUID: '{0}'", containerGuid);

        IObject packageObject = new ModelEntry(
            new IntermediateObject(new MetaInfo(), (Identifier)containerGuid));
        IntermediateRepository.AddObject(packageObject);

        var packageComponents = packageEntry.Dependencies.Select(c => c.Target).ToList();
        foreach (var packageModelElement in packageComponents)
        {
            var oid = sourceView.GetOid(packageModelElement);

            // Taken from the cleaned view, so exported roots carry no read-only flag.
            oid = GetCleanedView(sourceView, packageModelElement).GetOid(packageModelElement);
            if (oid == ObjectId.Empty)
            {
                _log.LogError("Model element '{0}' not in View.", packageModelElement);
                throw new PackageNotFoundException
                {
                    PackageElementId = packageModelElement.Id,
                    Package = package
                };
            }

            if (IntermediateRepository.GetObject(oid) is not ModelEntry entry)
            {
                _log.LogError("Object of ID '{0}' was not a model entry.", oid);
                throw new PackagerException("Returned object was not a ModelEntry.");
            }

            // The old owner reference is dropped and replaced by one to the container.
            var newModelEntry = entry.WithoutReference(entry.OwnerReference)
                .WithOwnerReference(new IntermediateReference(entry.Object.Identifier,
                    (Identifier)containerGuid, "Owner"));

            IntermediateRepository.AddObject(newModelEntry);

            // WithObject yields a new container object, which is stored again after each root.
            packageObject = ((ModelEntry)packageObject).WithObject(newModelEntry.ObjectId);
            IntermediateRepository.AddObject(packageObject);
        }

        var commitEntry =
            new CommitEntry(packageObject.ObjectId, new ModelMetadata("Exported by LegacyPackager", "The only source", true));
        IntermediateRepository.AddObject(commitEntry);

        // Scratch view on the new commit. All writes below land there, not in the source model.
        var intermediateModelView =
            new StaticView(IntermediateRepository, null, commitEntry.ObjectId);
        _log.LogDebug("Created scratch view. Building model export.");

        var toAdd = sourceView.GetObject(ReferenceData.Instance.Root);
        intermediateModelView.AddObject(toAdd);

        // Detached so that reference data becomes a root of the scratch model.
        intermediateModelView.AddReference(ReferenceData.Instance.Root, "~Owning", null);

        var facade = WeltaTroFacade;
        var copiedIdentifiers = new HashSet<Identifier>();
        var usedPackageIds = new HashSet<Identifier>();

        string? lastImported = null;
        var specStoreToUse = Configuration.LocationStrategy.GetSpecStore(_loggerFactory, WeltaTroFacade)
            ?.ReadSpecs().SingleOrDefault(a => a.ReadPackageGuid() == guid);
        if (specStoreToUse is not null)
        {
            _log.LogDebug("Found package metadata with GUID '{0}'", specStoreToUse.ModelPackage.Identifier.Id);

            // Get transitive closure of the package we export
            adjustedContents.UnionWith(OwnershipQueries.GetDescendantsAndSelf(specStoreToUse.ModelPackage).Select(c => Identifier.Create(c.Identifier.Id)));

            packageElements.UnionWith(OwnershipQueries.GetDescendantsAndSelf(specStoreToUse.ModelPackage).Select(c => Identifier.Create(c.Identifier.Id)));

            // The previous value is kept for the result. With editModel it is also removed, so it
            // can be written again with the new revision.
            var lastImportedTv = specStoreToUse.ModelPackage.OwnedTaggedValues.FirstOrDefault(a => a.Name == "LastImportedId");
            if (lastImportedTv is not null)
            {
                _log.LogDebug("Deleting last imported id tagged value - will be re-written after the export");
                lastImported = lastImportedTv.Value;
                if (editModel)
                {
                    specStoreToUse.ModelPackage.RemoveTaggedValue(lastImportedTv.Name);
                }
            }

            _ = usedPackageIds.Add((Identifier)specStoreToUse.ModelPackage.Identifier.Id);
        }
        else
        {
            _log.LogWarning("Could not find any package metadata. Exporting anyway.");
        }

        var rootIdentifiers = facade.ModelView.GetAllIdentifiers(ReferenceData.Instance.Root).ToList();
        _log.LogDebug("Adding referenced reference data of model to scratch.");
        foreach (var rootIdentifier in rootIdentifiers)
        {
            // Reference data is copied only when something in the package refers to it.
            if (packageElements.Overlaps(facade.ModelView.GetInReferences(rootIdentifier).Select(c => c.Source)))
            {
                _ = copiedIdentifiers.Add(rootIdentifier);
                _log.LogDebug("Adding element with GUID '{0}' from reference data to scratch model.",
                    rootIdentifier.Id);
            }
        }

        // copy applied profiles to intermediateModelView
        foreach (var stereotype in facade.GetRootModelObjects()
            .OfType<IMyUmlElement>().SelectMany(a => OwnershipQueries.GetDescendantsAndSelf(a))
            .SelectMany(b => (b as IMyUmlElement).Stereotypes)
            .Where(a => !a.Identifier.Id.Contains("EA Specifics 1.0") &&
                        !rootIdentifiers.Any(b => b.Id == a.Identifier.Id)))
        {
            var intermediateObject = sourceView.GetObject(stereotype.Identifier);
            intermediateModelView.AddObject(intermediateObject);
            intermediateModelView.AddReference(stereotype.Identifier, "~Owning",
                ReferenceData.Instance.Root);
        }

        adjustedContents.UnionWith(copiedIdentifiers);
        _ = adjustedContents.Add(ReferenceData.Instance.Root);

        // Copies only when the reference data root made it into the scratch view.
        if (intermediateModelView.GetObject(ReferenceData.Instance.Root) is not null)
        {
            sourceView.CopyTo(intermediateModelView, copiedIdentifiers, ReferenceData.Instance.Root);
        }

        // The spec package is copied without an owner, as a root.
        sourceView.CopyTo(intermediateModelView, usedPackageIds, null);

        var treeId = ObjectId.Empty;

        // Children that have a stub are not followed.
        var allAffected = GetTransitiveClosure(intermediateModelView, intermediateModelView.GetRootObjects());
        adjustedContents.UnionWith(allAffected.Select(c => c.Identifier));

        _log.LogDebug("Found {0} elements to export.", adjustedContents.Count);
        // Internal ids must not be exported; the first one found aborts with an ArgumentException
        // naming the element.
        foreach (var ident in Configuration.LocationStrategy.GetInternalIds())
        {
            if (adjustedContents.Contains((Identifier)ident))
            {
                var me = WeltaTroFacade.GetModelObject((Identifier)ident) as IMyNamedElement;
                throw new ArgumentException(
                    $"Package to be exported contains element with invalid GUID: '{me?.QualifiedName}' ({ident})'. Remove this element to continue.");
            }
        }

        // References from exported content to anything outside it.
        var allReferences = adjustedContents
            .SelectMany(id => intermediateModelView.GetOutReferences(id).Where(r => !adjustedContents.Contains(r.Target)))
            .ToList();
        _log.LogDebug("Found {0} references which may be removed.", allReferences.Count);
        // Targets that don't exist in the source model can't be stubbed and are dropped.
        _ = allReferences.RemoveAll(i => sourceView.GetObject(i.Target) == null);
        _log.LogDebug("{0} references which will be removed.", allReferences.Count);

        var weltaTroFacade = WeltaTroFacadeFactory.CreateFacade(intermediateModelView, false);

        var createdStubs = new HashSet<Identifier>();
        // The Stubs package is created only when external references remain.
        if (allReferences.Count != 0)
        {
            _log.LogDebug("Adding stub owner packages.");
            string stubPackageGuid = StubGuids.GetStubGuid(guid);
            _log.LogDebug("Adding stub package with GUID '{0}' to scratch", stubPackageGuid);
            weltaTroFacade.CreateNewModelObject<IMyModel>((Identifier)containerGuid, (Identifier)stubPackageGuid).Name = "Stubs";
            // adjustedContents is passed so that targets inside the export get no placeholder.
            createdStubs = CreatePlaceholderStubHolders(stubPackageGuid, sourceView, facade, intermediateModelView, weltaTroFacade, adjustedContents, allReferences);
        }

        _log.LogDebug("Intermediate-Level GUID: '{0}'", IntermediateRootGuid);
        var upackage = weltaTroFacade.CreateNewModelObject<IMyModel>((Identifier)containerGuid, (Identifier)IntermediateRootGuid);

        upackage.Name = "MPMS";

        foreach (Identifier modelElementIdentifier in packageComponents)
        {
            var modelObject = weltaTroFacade.GetModelObject((Identifier)modelElementIdentifier.Id) as IMyUmlElement;
            // Model roots stay directly under the container; all other roots move under the
            // intermediate root.
            if (modelObject is not IMyModel)
            {
                modelObject.Owner = upackage;
            }
        }

        // Records the container object's id in the metadata.
        packageEntry.Metadata.OID = packageObject?.ObjectId.ToString();
        IMyPackage? importedPackage = null;
        if (specStoreToUse is not null)
        {
            importedPackage =
                weltaTroFacade.GetModelObject((Identifier)specStoreToUse.ModelPackage.Identifier.Id) as IMyPackage;

            importedPackage.Owner = upackage;
        }

        Configuration.LocationStrategy.OnPackageExporting(WeltaTroFacade, packageEntry.Metadata, [.. packageEntry.Dependencies.Select(b => b.Target)], weltaTroFacade, importedPackage);

        if (specStoreToUse is not null)
        {
            // treeId is the tree object the commit points to. It is returned as Root and, with
            // editModel, stored as LastImportedId.
            if (IntermediateRepository.GetObject(intermediateModelView.CurrentRevision) is CommitEntry ch)
            {
                treeId = ch.Object;
                if (editModel)
                {
                    RecordLastImportedIdTaggedValue(treeId.ToString(), specStoreToUse.ModelPackage);
                }
            }
            else
            {
                _log.LogError("Could not get revision number for recording last exported tagged value.");
            }
        }

        _log.LogDebug("Last revision: {0}", lastImported);
        _log.LogDebug("New revision:  {0}", treeId);

        // createdStubs becomes AdditionalModelElements; it stays empty when no external reference
        // remains.
        return new PackageExportResult(guid, intermediateModelView.CurrentRevision, createdStubs, packageEntry.Metadata,
            IntermediateRepository, treeId.ToString(), lastImported);
    }

    /// <summary>
    /// Builds placeholder stubs in the intermediate view for every target of allReferences and
    /// everything those stubs point to. Their owners are grouped under generated packages below
    /// packageGuid. Returns every dequeued target.
    /// </summary>
    private HashSet<Identifier> CreatePlaceholderStubHolders(string packageGuid,
        IModelView originalModel,
        IWeltaTroFacade originalFacade, IModelView intermediateModelView, IWeltaTroFacade intermediateFacade,
        HashSet<Identifier> exportIds,
        List<IntermediateReference> allReferences)
    {
        var createdModelElements = new HashSet<Identifier>();
        if (allReferences.Count != 0)
        {
            _log.LogDebug("Found {0} external references.", allReferences.Count);

            List<IIntermediateElement> allAffected = [];

            var targets = new Queue<Identifier>(allReferences.Select(c => c.Target));
            var trackedModelElements = new HashSet<Identifier>();
            var trackedOwners = new HashSet<Identifier>();
            while (targets.Count > 0)
            {
                var missingReference = targets.Dequeue();
                // Added before the skip check, so the result also holds targets that were already
                // tracked or exported.
                _ = createdModelElements.Add(missingReference);

                // Each element is stubbed at most once, and exported elements are never stubbed.
                if (trackedModelElements.Contains(missingReference) || exportIds.Contains(missingReference))
                {
                    continue;
                }

                var transitiveClosure = CreateTransitiveClosureStubHolderElement(originalModel, missingReference, originalFacade, exportIds, out var owner).ToList<IIntermediateElement>();
                allAffected.AddRange(transitiveClosure);

                // References of new stubs are queued, so the walk continues until no new target
                // appears.
                foreach (var target in transitiveClosure.OfType<IntermediateReference>().Select(i => i.Target))
                {
                    targets.Enqueue(target);
                }

                var closureEnqueue = transitiveClosure.OfType<IIntermediateObject>().Select(b => b.Identifier);
                trackedModelElements.UnionWith(closureEnqueue);

                if (owner is not null)
                {
                    _ = trackedOwners.Add(owner);
                }
            }

            var owners = trackedOwners.ToDictionary(i => i, i =>
            {
                // Two characters from index 1 of a guid derived from the owner id pick the group;
                // owners with the same pair share one group package.
                string groupId = GuidGenerator.GetGuid(i.Id).Substring(1, 2);
                return Tuple.Create("Placeholder Group " + groupId, GuidGenerator.GetGuid(packageGuid, groupId, "StubHolder"));
            });

            // Distinct on tuples compares their values, so each group package is created once.
            foreach (var group in owners.Values.Distinct())
            {
                _log.LogDebug("Adding placeholder owner package '{0}'", group.Item1);
                intermediateFacade.CreateNewModelObject<IMyPackage>((Identifier)packageGuid, (Identifier)group.Item2).Name = group.Item1;
            }

            _log.LogDebug("Adding stubs...");
            // Group packages and stub objects exist before the references and owner links to them
            // are added.
            foreach (var ia in allAffected.OfType<IIntermediateObject>())
            {
                intermediateModelView.AddObject(ia);
            }

            foreach (var reference in allAffected.OfType<IntermediateReference>())
            {
                intermediateModelView.AddReference(reference.Source,
                    reference.GroupName, reference.Target);
            }

            foreach (var trackedOwner in trackedOwners)
            {
                intermediateModelView.AddReference(trackedOwner, "~Owning", (Identifier)owners[trackedOwner].Item2);
            }
        }

        return createdModelElements;
    }

    /// <summary>
    /// Builds the stub of one element outside the exported content: copies of the element and of its
    /// owners up to the first one a package owns (the stub holder, returned as owner), named as
    /// placeholders and marked as stubs, with the ownership links between them and the references
    /// they cannot stand without; the caller stubs the targets of those in turn.
    /// </summary>
    private static IEnumerable<IIntermediateElement> CreateTransitiveClosureStubHolderElement(IModelView originalModel,
        Identifier missingReference, IWeltaTroFacade originalFacade, HashSet<Identifier> exportIds, out Identifier? owner)
    {
        var result = new List<IIntermediateElement>();
        owner = null;
        var current = missingReference;
        while (originalModel.GetObject(current) is { } element)
        {
            if (originalFacade.GetModelObject(current) is IMyNamedElement)
            {
                element = element.AddOrUpdateProperty("Name", "", MapId(element.GetPropertyValue("Name", "")));
            }

            result.Add(element.AsStub());
            result.AddRange(originalModel.GetOutReferences(current)
                .Where(r => r.GroupName != "~Owning" && (r.Constraints & ReferenceConstraints.IsChildOfSource) != 0));

            var parent = originalModel.GetOwner(current);
            if (parent is null || exportIds.Contains(parent) || originalModel.GetObject(parent) is not { } parentObject
                || parentObject.GetUmlType() is AllUmlTypes.Package or AllUmlTypes.Model)
            {
                owner = current;
                break;
            }

            result.Add(new IntermediateReference(current, parent, "~Owning"));
            current = parent;
        }

        return result;
    }

    /// <summary>
    /// Yields the view's own identifier for each id that has an object, and skips the rest; nothing
    /// runs until enumerated.
    /// </summary>
    private static IEnumerable<Identifier> GetExistingIdentifiers(IModelView view, params Identifier[] identifiers)
    {
        foreach (var identifier in identifiers)
        {
            var intermediateObject = view.GetObject(identifier);
            if (intermediateObject is not null)
            {
                yield return intermediateObject.Identifier;
            }
        }
    }

    /// <summary>
    ///     Cleans up stub placeholders with no references
    /// </summary>
    public void CleanupStubs()
    {
        _log.LogInformation("Model Stub Cleanup started");
        var stopwatch = new Stopwatch();
        stopwatch.Start();

        var stubHolderRoot = StubGuids.GetStubGuid(Configuration);
        // ToList forces the removal to run here even if the sequence is lazy; the count logged is
        // of the removed elements.
        var elementsDeleted = WeltaTroFacade.ModelView.RemoveUnreferencedElements((Identifier)stubHolderRoot, true).ToList();

        stopwatch.Stop();
        _log.LogInformation($"Stub Cleanup ended after {stopwatch.Elapsed:g} with {elementsDeleted.Count} stubs removed from model.");
    }

    private static IEnumerable<IIntermediateObject> GetTransitiveClosure(IModelView originalModel, IEnumerable<IIntermediateObject> toBeExportedRootNodes)
    {
        return toBeExportedRootNodes.SelectMany(TraverseOwnedObjects);

        IEnumerable<IIntermediateObject> TraverseOwnedObjects(IIntermediateObject i)
        {
            // Children with a stub are not descended into; uint.MaxValue leaves the depth
            // practically unlimited.
            return TraverseExtensions.Traverse(i, a => originalModel.GetOwnedObjects(a.Identifier).Where(b => !b.HasStub()), uint.MaxValue);
        }
    }

    private static void RecordLastImportedIdTaggedValue(string revision, IMyNamedElement modelPackage)
    {
        modelPackage.AddOrUpdateTaggedValue("LastImportedId", revision);
    }

    private static string MapId(string id)
    {
        // Null or empty ids become the bare prefix.
        if (string.IsNullOrEmpty(id))
        {
            return c_placeholder;
        }

        if (id.StartsWith(c_placeholder))
        {
            return id; /* Don't map ids that are already mapped, so the "[placeholder] ..." prefix doesn't grow */
        }

        var mappedId = c_placeholder + " " + id;
        // Capped at 255 characters: a 300-character id keeps the 14-character prefix
        // "[placeholder] " plus its first 241 characters.
        return mappedId.Length > 255 ? mappedId[..255] : mappedId;
    }

    /// <summary>
    ///     Returns true if the source of the dependency is not a known package.
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    private bool CannotExport(PackageDependency a)
    {
        return !_packageStore.ContainsKey(a.Source);
    }

    /// <summary>
    ///     Returns true if the package target cannot be resolved from the package store.
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    private bool CannotResolveTarget(PackageDependency a)
    {
        return !_packageStore.ContainsKey(a.Target);
    }

    /// <summary>
    ///     Returns true if the version rule of the dependency is not valid.
    /// </summary>
    /// <param name="a"></param>
    /// <returns></returns>
    private bool IllegalRuleDependency(PackageDependency a)
    {
        return !_configuration.VersioningStrategy.IsValidVersionRule(a.VersionConstraint);
    }

    private IEnumerable<KeyValuePair<Identifier, HashSet<Identifier>>> GetTransitiveClosures(Identifier a)
    {
        return _model_extensions.GetReverseReferences(a);
    }

    private bool InvalidSourceDependency(PackageDependency a)
    {
        return a.Source is not null && !_packageStore.ContainsKey(a.Source);
    }

    private bool InvalidTargetDependency(PackageDependency a)
    {
        return a.Target is null || !_packageStore.ContainsKey(a.Target);
    }

    private bool InvalidRuleDependency(PackageDependency a)
    {
        return !_configuration.VersioningStrategy.IsValidVersionRule(a.VersionConstraint);
    }

    /// <summary>
    ///     An installed package with its model dependencies and model elements.
    /// </summary>
    private struct PackageEntry
    {
        /// <summary>
        /// PackageEntry is a struct, so changing Elements or Dependencies requires writing a new
        /// entry back into _packageStore. Metadata is a shared reference.
        /// </summary>
        public PackageMetadata Metadata { get; set; }

        public ModelDependency[] Dependencies { get; set; }

        public Identifier[] Elements { get; set; }
    }
}
