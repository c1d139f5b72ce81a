/*
 * Records where packaged elements sat in the source model and uses that record to place them again
 * on import. On export, OnPackageExporting walks each root element's chain of owners, stores those
 * chains as JSON in a tagged value on the spec package, and then passes the call on to the
 * fallback strategy. On import, CreateStructureForPackage reads that tagged value, or one under an
 * older name, and takes the entries for the current source. It either rebuilds the owner chain
 * from the model root down, creating packages that are missing, or looks for an existing package
 * whose whole ancestry matches the stored chain. The Matching setting decides whether Guid, name
 * or both must agree, and the fallback strategy handles cases with no usable data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AlraNex.Packager.Exceptions;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Repositories.Model;

using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;

using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

namespace AlraNex.Packager.ModelLocation
{
    public sealed class OriginalModelLocationStrategy : ModelLocationStrategyBase
    {
        /// <summary>
        /// Key of the tagged value that holds the JSON location data on the spec package; export
        /// writes under this name, and import reads it before trying the older name.
        /// </summary>
        public const string TaggedValueName = "MPMS Original Location Data";

        /// <summary>
        /// Chooses whether stored path entries are compared to model elements by Guid, by name
        /// (ordinal, so case-sensitive) or by both.
        /// </summary>
        private readonly OriginalLocationStrategyMatching matching;
        /// <summary>
        /// When true, import rebuilds the stored owner chain and creates missing levels; when
        /// false, it only searches for an existing package whose ancestry matches.
        /// </summary>
        private readonly bool createStructureIfMissing;

        public OriginalLocationStrategyMatching Matching => this.matching;
        public bool CreateStructureIfMissing => this.createStructureIfMissing;

        public OriginalModelLocationStrategy(ILoggerFactory loggerFactory,
            string defaultSpecStoreName,
            OriginalLocationStrategyMatching matching,
            bool createStructureIfMissing,
            SpecNamingStrategy specNamingStrategy,
            ModelLocationStrategyBase fallbackStrategy) : base(loggerFactory, defaultSpecStoreName, specNamingStrategy, fallbackStrategy)
        {
            this.matching = matching;
            this.createStructureIfMissing = createStructureIfMissing;
        }

        /// <summary>
        /// Returns the Guid of the element under which currentSource should be placed, or null when
        /// no location can be found. A null result also occurs when the fallback strategy is needed
        /// but none is set.
        /// </summary>
        public override Identifier CreateStructureForPackage(IWeltaTroFactory modelFactory,
            PackageMetadata     metadata,
            Identifier          currentSource,
            IMyNamedElement     sourceSpecStore,
            string              targetStubsId,
            bool                forceFallback
            = false)
        {
            // Skips all stored location data and leaves the decision to the fallback strategy.
            if (forceFallback)
            {
                logger.LogDebug($"{nameof(OriginalModelLocationStrategy)} forced fallback strategy for package '{metadata}'.");
                return this.FallbackStrategy?.CreateStructureForPackage(modelFactory, metadata, currentSource, sourceSpecStore, targetStubsId);
            }

            var parentElement = modelFactory.GetModelObjectByGuid(currentSource.Id) as IMyNamedElement;
            // If currentSource already exists in the model and none of its ancestors is the stubs
            // element, it already has a real location, so its present owner is returned unchanged.
            if (parentElement is not null && parentElement.GetAncestors().All(a => a.Guid != targetStubsId))
            {
                return parentElement.Owner?.Guid;
            }

            // The spec store itself is mapped to the default spec root package rather than to a
            // stored path.
            if (currentSource == sourceSpecStore.Guid)
            {
                return DEFAULT_SPEC_ROOT_PACKAGE;
            }

            var taggedValues = sourceSpecStore.GetTaggedValueByName(TaggedValueName);

            /* Support location data saved in older versions. */
            var obsoleteTaggedValues = sourceSpecStore.GetTaggedValueByName("OriginalLocationStrategy.LocationData");
            // The current tagged value name takes precedence, and the older name is read only when
            // the current one is absent or empty.
            if (taggedValues == null || !taggedValues.Any())
            {
                taggedValues = obsoleteTaggedValues;
            }

            if (taggedValues != null && taggedValues.Any())
            {
                // Only the first tagged value with the name is read.
                var locationData = taggedValues.First().Value;
                var dataStructures = this.DeserializeLocationData(locationData);
                // Empty data, including data that failed to parse, falls through to the fallback
                // strategy below. Non-empty data with no entry for currentSource returns null
                // instead, without calling the fallback.
                if (dataStructures.Any())
                {
                    foreach (var ds in dataStructures.Where(ds => ds.PackageIdentifier == currentSource))
                    {
                        // The creating branch returns on the first entry that matches
                        // currentSource. The searching branch moves on to the next matching entry
                        // when the current one finds no location.
                        if (this.CreateStructureIfMissing)
                        {
                            IMyNamedElement lastCreatedElement = null;

                            foreach (var path in ds.StructurePath)
                            {
                                // The walk starts with no parent, so the first step searches the
                                // model's root objects; each later step searches only the children
                                // of the element chosen in the step before.
                                var existingElements = this.FindElementMatchingStructurePath(path, this.Matching, modelFactory, lastCreatedElement);
                                // The first path entry is the model root, so it is created as a
                                // model with no owner; every deeper entry becomes a package owned
                                // by the previous element.
                                var owningType       = lastCreatedElement == null ? typeof(IMyModel) : typeof(IMyPackage);
                                var owningIdentifier = lastCreatedElement == null ? null : lastCreatedElement.Guid;

                                IMyNamedElement element;
                                if (!existingElements.Any())
                                {
                                    element = modelFactory.CreateNewModelObject(owningType, path.Identifier.Id, owningIdentifier) as IMyNamedElement;
                                    // If creation fails, the walk stops and the method returns
                                    // null, so an owner chain is never left half rebuilt under a
                                    // wrong parent.
                                    if (element == null)
                                    {
                                        this.logger.LogWarning("Couldn't create element for package structure.");
                                        lastCreatedElement = null;
                                        break;
                                    }

                                    // The recorded name is applied so that a later import with
                                    // Name or GuidAndName matching finds this element again.
                                    element.Name = path.Name;
                                }
                                else
                                {
                                    // More than one match can occur in Name mode, where sibling
                                    // packages may share a name; the first one is taken.
                                    if (existingElements.Length > 1)
                                    {
                                        this.logger.LogWarning($"Multiple possible target elements found for content '{path.Name} ({path.Identifier})' of package '{metadata}'. Taking first one with Guid '{existingElements.First().Guid}'.");
                                    }
                                    element = existingElements.First();
                                }

                                lastCreatedElement = element;
                            }

                            // Returns the deepest element, which was the exported element's direct
                            // owner. An empty path skips the loop and returns null.
                            return lastCreatedElement?.Guid;
                        }
                        else
                        {
                                // An empty path means the element had no owner when exported, so
                                // there is nothing to look up.
                                if (ds.StructurePath.Length == 0)
                                {
                                    return this.FallbackStrategy?.CreateStructureForPackage(modelFactory, metadata, currentSource, sourceSpecStore, targetStubsId);
                                }
                                // Only the last path entry, the direct owner, is searched for,
                                // across the whole model. With three arguments C# chooses the
                                // overload without the optional parent, so the model-wide search
                                // is used.
                                var originalLocation = this.FindElementMatchingStructurePath(ds.StructurePath.Last(), this.Matching, modelFactory);
                            if (originalLocation.Any())
                            {
                                // A candidate must sit at the same depth as the stored chain and
                                // match every level of it. For example, a path [Model M, Package
                                // P] has length 2; a package P directly under a root has depth 2
                                // and is then checked against P and M.
                                var matchingLocations = originalLocation.Select(e => new Tuple<long, IMyNamedElement>(this.GetDepth(e), e))
                                                                        .Where(t => t.Item1 == ds.StructurePath.Length && this.MatchesLocation(t.Item2, ds.StructurePath.Length - 1, ds.StructurePath, this.Matching));
                                if (matchingLocations.Any())
                                {
                                        if (matchingLocations.Count() > 1)
                                        {
                                            this.logger.LogWarning($"Multiple possible target elements found for content '{ds.StructurePath.Last().Name} ({ds.StructurePath.Last().Identifier})' of package '{metadata}'. Taking first one with Guid '{matchingLocations.First().Item2.Guid}'.");
                                        }

                                        return matchingLocations.First().Item2.Guid;
                                    }
                                }
                            }
                    }

                    return null;
                }
            }

            this.logger.LogDebug($"{nameof(OriginalModelLocationStrategy)} could not find a defined original location in package '{metadata}', using fallback strategy instead.");
            return this.FallbackStrategy?.CreateStructureForPackage(modelFactory, metadata, currentSource, sourceSpecStore, targetStubsId);
        }

        /// <summary>
        /// Builds one location entry for each exported element that is a named element and saves
        /// all of them in one tagged value. Elements that are not named elements are logged and
        /// skipped.
        /// </summary>
        public override void OnPackageExporting(IWeltaTroFactory modelFactory,
            PackageMetadata     metadata,
            Identifier[]        modelElements,
            IWeltaTroFactory  packageFactory,
            IMyNamedElement     packageSpecPack)
        {
            /* Allow noop operation if there's a fallback strategy. */
            if (packageSpecPack == null && FallbackStrategy == null)
            {
                throw new ArgumentNullException(nameof(packageSpecPack), "Not able to save Original Location without a spec package.");
            }

            // Without a spec package no location data is written, and only the fallback strategy
            // runs.
            if (packageSpecPack != null)
            {
                var locationData = new List<DataStructure>();

                foreach (var modelElement in modelElements)
                {
                    var element = modelFactory.GetModelObjectByGuid(modelElement.Id) as IMyNamedElement;
                    if (element is not null)
                    {
                        var path = new Stack<DataStructurePath>();
                        // An element without an owner gets an empty path, which import then sends
                        // to the fallback strategy.
                        if (element.Owner != null)
                        {
                            // Owners are pushed nearest first, so the stack's ToArray output runs
                            // from the root down. For an element in P inside model M, P is pushed,
                            // then M, and the path is [M, P].
                            path = this.RecursiveParentResolution(element.Owner, path);
                        }

                        var ds = new DataStructure()
                        {
                            PackageIdentifier = element.Guid,
                            StructurePath     = path.ToArray()
                        };
                        locationData.Add(ds);
                    }
                    else
                    {
                        this.logger.LogWarning($"An element ('{modelElement}') is a package root that is not a named element.");
                    }
                }

                packageSpecPack.AddOrUpdateTaggedValue(TaggedValueName, this.SerializeLocationData(locationData.ToArray()));
                // The entry under the older name is removed after the new one is written, so only
                // the current format remains on the package.
                packageSpecPack.RemoveTaggedValue    ("OriginalLocationStrategy.LocationData");
            }

            this.FallbackStrategy?.OnPackageExporting(modelFactory, metadata, modelElements, packageFactory, packageSpecPack);
        }

        /// <summary>
        /// Counts the element and all its owners, so a root with no owner has depth 1 and its
        /// direct child has depth 2.
        /// </summary>
        private long GetDepth(IMyNamedElement element)
        {
            if (element.Owner == null)
            {
                return 1;
            }

            var depth = this.GetDepth(element.Owner);

            return depth + 1;
        }

        /// <summary>
        /// Compares element with structures[index], then walks up one owner per step while index
        /// counts down to 0. The depth check made by the caller keeps Owner from being null before
        /// index 0 is reached. A Matching value not listed in the switch skips the comparison at
        /// that level.
        /// </summary>
        private bool MatchesLocation(IMyNamedElement element, int index, DataStructurePath[] structures, OriginalLocationStrategyMatching match)
        {
            var expectedPath = structures[index];
            switch (match)
            {
                case OriginalLocationStrategyMatching.GuidAndName:
                    if (element.Guid != expectedPath.Identifier.Id || !string.Equals(element.Name, expectedPath.Name, StringComparison.Ordinal))
                    {
                        return false;
                    }
                    break;
                case OriginalLocationStrategyMatching.Guid:
                    if (element.Guid != expectedPath.Identifier.Id)
                    {
                        return false;
                    }
                    break;
                case OriginalLocationStrategyMatching.Name:
                    if (!string.Equals(element.Name, expectedPath.Name, StringComparison.Ordinal))
                    {
                        return false;
                    }
                    break;
            }

            if (index == 0)
            {
                return true;
            }

            return this.MatchesLocation(element.Owner, index - 1, structures, match);
        }

        /// <summary>
        /// Searches one level only, among the root model objects or the parent's owned elements.
        /// Guid modes return at most one element; Name mode returns every child with that name.
        /// </summary>
        private IMyNamedElement[] FindElementMatchingStructurePath(DataStructurePath path, OriginalLocationStrategyMatching match, IWeltaTroFactory modelFactory, IMyNamedElement parent = null)
        {
            var elements = parent == null ? modelFactory.GetRootModelObjects().OfType<IMyNamedElement>() : parent.OwnedElements;

            switch (match)
            {
                case OriginalLocationStrategyMatching.GuidAndName:
                    // In GuidAndName mode the element is found by Guid first, and a name that
                    // differs rejects it rather than leading to a search for another element.
                    var selectGuidAndName = elements.FirstOrDefault(e => e.Guid == path.Identifier.Id);
                    if (selectGuidAndName != null && string.Equals(selectGuidAndName.Name, path.Name, StringComparison.Ordinal))
                    {
                        return new IMyNamedElement[] { selectGuidAndName };
                    }
                    break;
                case OriginalLocationStrategyMatching.Guid:
                    var selectGuid = elements.FirstOrDefault(e => e.Guid == path.Identifier.Id);
                    if (selectGuid != null)
                    {
                        return new IMyNamedElement[] { selectGuid };
                    }
                    break;
                case OriginalLocationStrategyMatching.Name:
                    var selectName = elements.Where(e => string.Equals(e.Name, path.Name, StringComparison.Ordinal)).ToArray();
                    return selectName;
            }

            return new IMyNamedElement[0];
        }

        /// <summary>
        /// Searches the whole model rather than one level. Guid modes use a direct Guid lookup;
        /// Name mode scans every root object and all its descendants, but keeps only packages.
        /// </summary>
        private IMyNamedElement[] FindElementMatchingStructurePath(DataStructurePath path, OriginalLocationStrategyMatching match, IWeltaTroFactory modelFactory)
        {
            switch (match)
            {
                case OriginalLocationStrategyMatching.GuidAndName:
                    var selectGuidAndName = modelFactory.GetModelObjectByGuid(path.Identifier.Id) as IMyNamedElement;
                    if (selectGuidAndName != null && string.Equals(selectGuidAndName.Name, path.Name, StringComparison.Ordinal))
                    {
                        return new IMyNamedElement[] { selectGuidAndName };
                    }
                    break;
                case OriginalLocationStrategyMatching.Guid:
                    var selectGuid = modelFactory.GetModelObjectByGuid(path.Identifier.Id) as IMyNamedElement;
                    if (selectGuid != null)
                    {
                        return new IMyNamedElement[] { selectGuid };
                    }
                    break;
                case OriginalLocationStrategyMatching.Name:
                    var selectName = modelFactory.GetRootModelObjects()
                                                 .OfType<IMyNamedElement>()
                                                 .SelectMany(e => e.GetDescendantsAndSelf().OfType<IMyPackage>())
                                                 .Where(e => string.Equals(e.Name, path.Name, StringComparison.Ordinal))
                                                 .ToList();
                    return selectName.OfType<IMyNamedElement>().ToArray();
            }

            return new IMyNamedElement[0];
        }

        /// <summary>
        /// Pushes an entry for the element and then for each owner, up to the element that has no
        /// owner, and returns the same stack it was given.
        /// </summary>
        private Stack<DataStructurePath> RecursiveParentResolution(IMyNamedElement element, Stack<DataStructurePath> path)
        {
            var e = new DataStructurePath()
            {
                Identifier = element.Guid,
                Name       = element.Name,
                UmlType    = element.UmlType
            };
            path.Push(e);

            if (element.Owner != null)
            {
                return this.RecursiveParentResolution(element.Owner, path);
            }

            return path;
        }

        /// <summary>
        /// One JSON record: PackageIdentifier is the exported element's Guid, and StructurePath is
        /// its owners from the root down to the direct owner. Json.NET writes public properties by
        /// name, so renaming them would stop stored data from being read.
        /// </summary>
        public struct DataStructure
        {
            private Identifier packageIdentifier;
            private DataStructurePath[] structurePath;

            public Identifier PackageIdentifier {
                readonly get {
                    return this.packageIdentifier;
                }
                set {
                    this.packageIdentifier = value;
                }
            }
            
            public DataStructurePath[] StructurePath {
                readonly get {
                    return this.structurePath;
                }
                set {
                    this.structurePath = value;
                }
            }
        }

        /// <summary>
        /// One level of a stored owner chain. Identifier and Name are what the matching modes
        /// compare; UmlType is recorded but not read by the lookups here.
        /// </summary>
        public struct DataStructurePath
        {
            private Identifier identifier;
            private string name;
            private AllUmlTypes umlType;

            public Identifier Identifier {
                readonly get {
                    return this.identifier;
                }
                set {
                    this.identifier = value;
                }
            }

            public string Name {
                readonly get {
                    return this.name;
                }
                set {
                    this.name = value;
                }
            }

            public AllUmlTypes UmlType {
                readonly get {
                    return this.umlType;
                }
                set {
                    this.umlType = value;
                }
            }
        }

        /// <summary>
        /// Any parse error is logged and turned into an empty array, which
        /// CreateStructureForPackage then treats as having no location data.
        /// </summary>
        private DataStructure[] DeserializeLocationData(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<DataStructure[]>(json);
            }
            catch (Exception e)
            {
                logger.LogDebug("Could not parse location data for package part.");
                logger.LogTrace(e, e.Message);
                return new DataStructure[0];
            }
        }

        /// <summary>
        /// Writes the array as a JSON array; this is the format DeserializeLocationData reads back.
        /// </summary>
        private string SerializeLocationData(DataStructure[] data)
        {
            return JsonConvert.SerializeObject(data);
        }
    }
}
