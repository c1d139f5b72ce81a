/*
 * Records where exported package roots sat in the model and later uses that record to choose or
 * rebuild a parent for them on import. On export, each root's chain of owners is serialized as
 * JSON into a tagged value on the spec package. On import, that JSON is read back from the spec
 * store. Depending on the settings, the chain is then either walked from the model roots and
 * recreated where missing, or searched for among existing elements, with Matching choosing whether
 * Guid, name or both must agree. When no usable data exists, the call goes to the fallback
 * strategy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using AlraNex.Configuration.Shared;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Repositories.Model;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace AlraNex.Packager.ModelLocation;

/// <summary>
/// The OriginalModelLocationStrategy finds an original location for a package root or recreates the structure above a package root if it can not find an original location.
/// </summary>
public sealed class OriginalModelLocationStrategy : ModelLocationStrategyBase
{
    /// <summary>
    /// Tagged value name for the metadata describing from which structure the package was exported.
    /// </summary>
    public const string TaggedValueName = "MPMS Original Location Data";

    /// <summary>
    /// Location record for one package root: its id plus the owner chain above it, ordered from the
    /// top-level model element down to the direct owner.
    /// </summary>
    public struct DataStructure
    {
        public Identifier PackageIdentifier { get; set; }
        public DataStructurePath[] StructurePath { get; set; }
    }

    /// <summary>
    /// One element of an owner chain, holding the id, safe name and UML type captured at export.
    /// </summary>
    public struct DataStructurePath
    {
        public Identifier Identifier { get; set; }
        public string Name { get; set; }
        public AllUmlTypes UmlType { get; set; }
    }

    /// <summary>
    /// Decides which of Guid, name or both must agree when recorded path elements are compared with
    /// model elements.
    /// </summary>
    private readonly OriginalLocationStrategyMatching _matching;
    public OriginalLocationStrategyMatching Matching => _matching;

    /// <summary>
    /// When true, import walks the recorded chain from the roots and creates missing levels; when
    /// false, it only searches for an existing element matching the whole chain.
    /// </summary>
    private readonly bool _createStructureIfMissing;
    public bool CreateStructureIfMissing => _createStructureIfMissing;

    public OriginalModelLocationStrategy(ILoggerFactory loggerFactory, string defaultSpecStoreName, OriginalLocationStrategyMatching matching, bool createStructureIfMissing, SpecNamingStrategy specNamingStrategy, ModelLocationStrategyBase fallbackStrategy)
        : base(loggerFactory, defaultSpecStoreName, specNamingStrategy, fallbackStrategy)
    {
        _matching = matching;
        _createStructureIfMissing = createStructureIfMissing;
    }

    /// <summary>
    /// Returns the id of the element that should own the package root, or null when none could be
    /// resolved.
    /// </summary>
    public override Identifier? CreateStructureForPackage(IWeltaTroFacade modelFacade, PackageMetadata metadata, Identifier currentSource, IMyNamedElement sourceSpecStore, string targetStubsId, bool forceFallback = false)
    {
        // Skips all location data and hands the call to the fallback strategy, which may itself be
        // null and so yield null.
        if (forceFallback)
        {
            logger.LogDebug($"OriginalModelLocationStrategy forced fallback strategy for package '{metadata}'.");
            return FallbackStrategy?.CreateStructureForPackage(modelFacade, metadata, currentSource, sourceSpecStore, targetStubsId);
        }

        // Case PackageRoot is already in ROOT
        var element = modelFacade.GetModelObject(currentSource.Id) as IMyNamedElement;
        // An existing element with no ancestor equal to the stubs container stays where it is, so
        // its current owner is returned; a root without an owner yields null.
        if (element != null && element.GetAncestors().All(ancestor => ancestor.Identifier.Id != targetStubsId))
        {
            // Just target the current location of the package
            return element.Owner?.Identifier.Id;
        }

        // Restore Spec Package to root
        if (currentSource == sourceSpecStore.Identifier.Id)
        {
            // The spec store itself goes to the default spec root rather than to a recorded
            // location.
            return DEFAULT_SPEC_ROOT_PACKAGE;
        }

        // Use "location data" to find out where it originally came from
        var tv = sourceSpecStore.GetTaggedValueByName(TaggedValueName);
        // The newer tagged value name is preferred; the older one is only consulted when the newer
        // one is missing or empty.
        var tvOldConfig = sourceSpecStore.GetTaggedValueByName("OriginalLocationStrategy.LocationData"); // remaining for downwards compatibility
        if (tv is null || !tv.Any())
        {
            tv = tvOldConfig;
        }

        if (tv is not null && tv.Any()) // check for null remains for older strategy version (compatibility)
        {
            // Only the first tagged value's content is parsed.
            var tvallValues = tv.First().Value;
            var locations = ParseLocationData( tvallValues);

            // Unparseable or empty data lands here as an empty array, so the method falls through
            // to the fallback strategy.
            if (locations.Any())
            {
                // Once data is present, entries that don't match leave the method returning null
                // at the end without trying the fallback.
                foreach (var location in locations)
                {
                    // Only the record stored for this package root is used; the first matching
                    // record decides the result.
                    if (location.PackageIdentifier != currentSource)
                    {
                        continue;
                    }
                    if (CreateStructureIfMissing)
                    {
                        IMyNamedElement? currentElement = null;
                        // Walks the chain from the top level down, with currentElement as the
                        // parent of the next lookup, starting from the model roots.
                        foreach (var pathElement in location.StructurePath)
                        {
                            var possibleTargetElements = GetMatchingContentForPath(pathElement, Matching, modelFacade, currentElement);
                            if (possibleTargetElements.Any())
                            {
                                if (possibleTargetElements.Length > 1)
                                {
                                    // With Name matching several siblings can share a name; the
                                    // first is taken and a warning is logged.
                                    logger.LogWarning($"Multiple possible target elements found for content '{pathElement.Name} ({pathElement.Identifier})' of package '{metadata}'. Taking first one with Guid '{possibleTargetElements.First().Identifier.Id}'.");
                                }
                                currentElement = (IMyNamedElement?)possibleTargetElements.FirstOrDefault();
                            }
                            else
                            {
                                // A missing top-level element is created as a model with no
                                // parent, deeper ones as packages under the current element; e.g.
                                // for a chain [M, A] where only M exists, A is created as a
                                // package under M.
                                var structureType = currentElement == null ? typeof(IMyModel) : typeof(IMyPackage);
                                var structureParentId = currentElement == null ? null : currentElement.Identifier.Id;
                                // The new element reuses the recorded Guid, so a later Guid-based
                                // match finds it again.
                                var createdElement = modelFacade.CreateNewModelObject(structureType, pathElement.Identifier.Id, structureParentId) as IMyNamedElement;
                                if (createdElement == null)
                                {
                                    logger.LogWarning("Couldn't create element for package structure.");
                                    currentElement = null;
                                    // A failed creation aborts the walk with currentElement
                                    // cleared, so null is returned.
                                    break;
                                }
                                createdElement.Name = pathElement.Name;
                                currentElement = createdElement;
                            }
                        }
                        // Returns the deepest resolved element, which corresponds to the recorded
                        // direct owner; an empty chain yields null.
                        return currentElement?.Identifier.Id;
                    }
                    else if (location.StructurePath.Length > 0)
                    {
                        // Searches the whole model for elements matching the recorded direct
                        // owner, then keeps those whose full ancestry matches the chain.
                        var potentialContent = GetMatchingPathForContent(location.StructurePath.Last(), Matching, modelFacade);
                        if (potentialContent.Any())
                        {
                            // The depth check requires the candidate to sit exactly as deep as the
                            // chain is long; e.g. chain [M, A, B] has length 3, so B must have
                            // owner A whose owner M has no owner.
                            var matchingLocations = potentialContent
                                .Select(a => new Tuple<long, IMyNamedElement>(GetDepthOfElement(a), a))
                                .Where(a => a.Item1 == location.StructurePath.Length && MatchPathElement(a.Item2, location.StructurePath.Length - 1, location.StructurePath, Matching));
                            if (matchingLocations.Any())
                            {
                                if (matchingLocations.Count() > 1)
                                {
                                    logger?.LogWarning($"Multiple possible target elements found for content '{location.StructurePath.Last().Name} ({location.StructurePath.Last().Identifier})' of package '{metadata}'. Taking first one with Guid '{matchingLocations.First().Item2.Identifier.Id}'.");
                                }
                                // Returns the first surviving candidate, with a warning if there
                                // were several.
                                return matchingLocations.First().Item2.Identifier.Id;
                            }
                        }
                    }
                }

                return null;
            }
        }

        logger.LogDebug($"OriginalModelLocationStrategy could not find a defined original location in package '{metadata}', using fallback strategy instead.");

        return FallbackStrategy?.CreateStructureForPackage(modelFacade, metadata, currentSource, sourceSpecStore, targetStubsId, false);
    }

    /// <summary>
    /// Stores each package root's owner chain on the spec package, then lets the fallback strategy
    /// run its own export step.
    /// </summary>
    public override void OnPackageExporting(IWeltaTroFacade modelFacade, PackageMetadata metadata, Identifier[] modelElements, IWeltaTroFacade packageFacade, IMyNamedElement? packageSpecPack)
    {
        // Without a spec package the data can't be saved; this only throws when no fallback exists
        // either, otherwise recording is skipped.
        if (packageSpecPack is null && FallbackStrategy is null)
        {
            throw new ArgumentNullException(nameof(packageSpecPack), "Not able to save Original Location without a spec package.");
        }

        if (packageSpecPack is not null)
        {
            var result = new List<DataStructure>();

            foreach (var package in modelElements)
            {
                // Elements that are missing or not UML elements are skipped with a warning and get
                // no record.
                if (modelFacade.GetModelObject(package.Id) is not IMyUmlElement packageRoot)
                {
                    logger.LogWarning($"An element ('{package}') is a package root that is not a named element.");
                    continue;
                }

                var path = new Stack<DataStructurePath>();
                // A root with no owner gets an empty chain.
                if (packageRoot.Owner != null)
                {
                    path = WriteDataStructurePath(packageRoot.Owner, path);
                }

                // The stack enumerates last-pushed first, so the spread puts the top-level element
                // at index 0 and the direct owner last.
                var locationData = new DataStructure
                {
                    PackageIdentifier = packageRoot.Identifier.Id,
                    StructurePath = [.. path],
                };

                result.Add(locationData);
            }

            // Writes under the current name and removes any value under the older name, so later
            // imports read the new one.
            packageSpecPack.AddOrUpdateTaggedValue(TaggedValueName, CreateLocationDataString([.. result]));
            packageSpecPack.RemoveTaggedValue("OriginalLocationStrategy.LocationData"); // remove old as it was moved
        }

        FallbackStrategy?.OnPackageExporting(modelFacade, metadata, modelElements, packageFacade, packageSpecPack);
    }

    /// <summary>
    /// Counts the element and all its owners; an element without an owner has depth 1.
    /// </summary>
    private long GetDepthOfElement(IMyUmlElement packageRoot)
    {
        return packageRoot.Owner is null ? 1 : GetDepthOfElement(packageRoot.Owner) + 1;
    }

    /// <summary>
    /// Checks element against path[index], then its owner against path[index - 1], down to index 0;
    /// callers only reach index 0 through owners because the depth check made the chain long
    /// enough.
    /// </summary>
    private bool MatchPathElement(IMyUmlElement element, int index, DataStructurePath[] path, OriginalLocationStrategyMatching matching)
    {
        var pathElement = path[index];
        switch (matching)
        {
            case OriginalLocationStrategyMatching.GuidAndName:
                if (element.Identifier.Id != pathElement.Identifier.Id || !string.Equals(ModelObjectExtensions.GetSafeName(element), pathElement.Name, StringComparison.Ordinal))
                {
                    return false;
                }
                break;
            case OriginalLocationStrategyMatching.Guid:
                if (element.Identifier.Id != pathElement.Identifier.Id)
                {
                    return false;
                }
                break;
            case OriginalLocationStrategyMatching.Name:
                if (!string.Equals(ModelObjectExtensions.GetSafeName(element), pathElement.Name, StringComparison.Ordinal))
                {
                    return false;
                }
                break;
        }

        if (index == 0)
            return true;

        return MatchPathElement(element.Owner!, index - 1, path, matching);
    }
    /// <summary>
    /// Looks for an element matching one chain element among the children of parentElement, or
    /// among the model roots when parentElement is null.
    /// </summary>
    private IMyUmlElement[] GetMatchingContentForPath(DataStructurePath content, OriginalLocationStrategyMatching matching, IWeltaTroFacade modelFacade, IMyNamedElement? parentElement)
    {
        var children = parentElement is null ? modelFacade.GetRootModelObjects().OfType<IMyUmlElement>() : parentElement.OwnedElements;
        switch (matching)
        {
            case OriginalLocationStrategyMatching.GuidAndName:
                // Guid and name mode finds the child by id first; if that child's name differs,
                // nothing is returned.
                var elementGuidAndName = children.FirstOrDefault(element => element.Identifier.Id == content.Identifier.Id);
                if (elementGuidAndName is not null && string.Equals(ModelObjectExtensions.GetSafeName(elementGuidAndName), content.Name, StringComparison.Ordinal))
                {
                    return [elementGuidAndName];
                }
                break;
            case OriginalLocationStrategyMatching.Guid:
                var elementGuid = children.FirstOrDefault(element => element.Identifier.Id == content.Identifier.Id);
                if (elementGuid is not null)
                {
                    return [elementGuid];
                }
                break;
            case OriginalLocationStrategyMatching.Name:
                // Name mode may return several children; the Guid modes return at most one.
                return [.. children.Where(element => string.Equals(ModelObjectExtensions.GetSafeName(element), content.Name, StringComparison.Ordinal))];
        }

        return [];
    }

    /// <summary>
    /// Unlike the child lookup, this resolves ids across the whole model, and Name mode scans every
    /// package at any depth below the named root objects, roots included.
    /// </summary>
    private IMyNamedElement[] GetMatchingPathForContent(DataStructurePath content, OriginalLocationStrategyMatching matching, IWeltaTroFacade modelFacade)
    {
        switch (matching)
        {
            case OriginalLocationStrategyMatching.GuidAndName:
                var elementGuidAndName = modelFacade.GetModelObject(content.Identifier.Id) as IMyNamedElement;
                if (elementGuidAndName is not null && string.Equals(elementGuidAndName.Name, content.Name, StringComparison.Ordinal))
                {
                    return [elementGuidAndName];
                }
                break;
            case OriginalLocationStrategyMatching.Guid:
                var elementGuid = modelFacade.GetModelObject(content.Identifier.Id) as IMyNamedElement;
                if (elementGuid is not null)
                {
                    return [elementGuid];
                }
                break;
            case OriginalLocationStrategyMatching.Name:
                // Compares with the element's Name property, whereas MatchPathElement compares the
                // safe name.
                return [.. modelFacade.GetRootModelObjects().OfType<IMyNamedElement>().SelectMany(a => a.GetDescendantsAndSelf().OfType<IMyPackage>().ToList()).Where(a => string.Equals(a.Name, content.Name, StringComparison.Ordinal)).OfType<IMyNamedElement>()];
        }

        return [];
    }

    /// <summary>
    /// Pushes aui and then each owner in turn, so the top-level element ends up on top of the
    /// stack.
    /// </summary>
    private Stack<DataStructurePath> WriteDataStructurePath(IMyUmlElement aui, Stack<DataStructurePath> auiPath)
    {
        var content = new DataStructurePath
        {
            Identifier = aui.Identifier.Id,
            Name = ModelObjectExtensions.GetSafeName(aui),
            UmlType = aui.UmlTypeNoRemapping
        };
        auiPath.Push(content);

        return aui.Owner is null ? auiPath : WriteDataStructurePath(aui.Owner, auiPath);
    }

    private DataStructure[] ParseLocationData(string locationData)
    {
        try
        {
            // A JSON literal null deserializes to null and is turned into an empty array.
            return JsonConvert.DeserializeObject<DataStructure[]>(locationData) ?? [];
        }
        catch (Exception e)
        {
            // Any parse failure is logged quietly and treated as no data, which leads the caller
            // to the fallback strategy.
            logger.LogDebug("Could not parse location data for package part.");
            logger.LogTrace(e, e.Message);
            return [];
        }
    }

    private string CreateLocationDataString(DataStructure[] dataStructures)
    {
        return JsonConvert.SerializeObject(dataStructures);
    }
}
