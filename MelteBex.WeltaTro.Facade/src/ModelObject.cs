/*
 * Wraps an intermediate object held in a shared model repository and exposes it as a model object
 * with owner, child and reference navigation. Every model object resolves related objects through
 * its owning facade, which maps identifiers back to model object instances. The wrapped
 * intermediate object is fetched again whenever the repository's version differs from the version
 * recorded at the last fetch, so readers see changes made through other instances. Writes go back
 * to the repository through AddObject, optionally stamping a last-changed tag first. Equality,
 * hashing and ordering rely only on the Identifier, so two wrappers of the same element compare
 * equal.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade.Exceptions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade;

/// <summary>
/// Intermediate objects are created via a model loader. 
/// There are model object classes for all types of the represented language.
/// They contain and handle the intermediate objects. 
/// </summary>
public abstract class ModelObject : IModelObject, IComparable
{
    protected static readonly ILogger Logger = LogManager.CreateLogger<ModelObject>();
    /// <summary>
    /// Cached intermediate object, replaced from the repository when the version below falls
    /// behind.
    /// </summary>
    private IIntermediateObject intermediateObject;
    /// <summary>
    /// Repository version at which intermediateObject was last fetched or set at construction; the
    /// getter of IntermediateObject compares it with the current repository version.
    /// </summary>
    private long version;
    private readonly IModelView repository;
    private IFacade owningFacade;
    private Identifier identifier;

    private long Version
    {
        get => version;
        set => version = value;
    }

    public IModelView Repository => repository;
    public IFacade OwningFacade { get => owningFacade; internal set => owningFacade = value; }
    public virtual ModelType ModelType => IntermediateObject.ModelType;
    public T GetType<T>() where T : Enum => IntermediateObject.GetType<T>();
    public string GetUnknownType() => IntermediateObject.MetaInfo.GetModelObjectTypeString();
    public IModelObject ParentObject
    {
        get
        {
            // The repository stores ownership by identifier; the facade turns the owner identifier
            // back into a model object, and a missing owner yields null.
            var parentIdentifier = Repository.GetOwner(Identifier);
            if (parentIdentifier != null)
                return OwningFacade.GetModelObject(parentIdentifier);
            return null;
        }
        // Assigning null passes a null identifier to SetOwner, so the ownership is cleared rather
        // than set.
        set => Repository.SetOwner(Identifier, value != null ? value.Identifier : null);
    }
    /// <summary>
    /// Lazily evaluated, so each enumeration queries the repository's owned identifiers again and
    /// resolves them through the facade.
    /// </summary>
    public IEnumerable<IModelObject> ChildObjects => Repository.GetOwned(Identifier).Select((identifier) => GetModelObject(identifier));
    public Identifier Identifier { get => identifier; private set => identifier = value; }

    public ModelObject(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
    {
        // Both arguments are checked before use, because the identifier, the repository and the
        // version snapshot are all read from them.
        ArgumentNullException.ThrowIfNull(intermediateObject);
        this.intermediateObject = intermediateObject;
        ArgumentNullException.ThrowIfNull(facade);
        Identifier = intermediateObject.Identifier;
        OwningFacade = facade;
        repository = facade.ModelView;
        // Snapshot of the repository version taken at construction, so the first read of
        // IntermediateObject does not refetch unless the repository changed since then.
        Version = Repository.Version;
    }

    /// <summary>
    /// Deletion is delegated to the facade as a one-element batch; the result pairs each identifier
    /// with the bool the facade returns for it.
    /// </summary>
    public IEnumerable<KeyValuePair<Identifier, bool>> Delete() => OwningFacade.DeleteModelObjects(new IModelObject[] { this });

    /// <summary>
    /// Internally used to allow for replacing this objects IIntermediateObject with
    /// an IIntermediateObject from another model. Both objects must have the same Id.
    /// 
    /// You should not use it unless you know what you are doing.
    /// </summary>
    public IIntermediateObject InternalIntermediateObject { get => IntermediateObject; internal set => IntermediateObject = value; }

    /// <summary>
    /// Gets and sets the intermediate object of this instance. 
    /// </summary>
    protected IIntermediateObject IntermediateObject
    {
        get
        {
            // A version mismatch means the repository changed since the last fetch, so the cached
            // object is looked up again by its identifier and the version snapshot is updated.
            if (Version != Repository.Version)
            {
                if (intermediateObject != null)
                {
                    intermediateObject = Repository.GetObject(intermediateObject.Identifier);
                    Version = Repository.Version;
                }
            }
            return intermediateObject;
        }
        set
        {
            // Reading IntermediateObject here may refresh the cache first; a null value or one
            // equal to the current object leaves the repository untouched.
            if (value == null || value.Equals(IntermediateObject))
                return;
            intermediateObject = value;
            if (OwningFacade is IWeltaTroFacade facade && facade.AutoUpdateModifiedDateEnabled)
            {
                // If the new value carries a non-empty last-changed tag, the stamped copy is
                // stored instead of the value.
                var valueWithTimeStamp = HandleTimeStamp(value);
                if (valueWithTimeStamp != null)
                {
                    intermediateObject = valueWithTimeStamp;
                }
                else
                {
                    // When the value itself has no usable last-changed tag, the owner's tag is
                    // stamped and the owner is written back, so a change to a child updates its
                    // parent's timestamp.
                    var ownerIdentifier = Repository.GetOwner(value.Identifier);
                    var owner = ownerIdentifier != null ? Repository.GetObject(ownerIdentifier) : null;
                    var ownerWithTimestamp = HandleTimeStamp(owner);
                    if (ownerWithTimestamp != null)
                    {
                        Repository.AddObject(ownerWithTimestamp);
                    }
                }
            }
            // Stores either the plain value or its stamped copy, whichever was assigned last.
            Repository.AddObject(intermediateObject);
        }
    }

    private static IIntermediateObject HandleTimeStamp(IIntermediateObject intermediateObject)
    {
        // Returns null when the object is null, has no last-changed tag, or the tag equals
        // IntermediateTag.Empty; callers use null to mean nothing was stamped.
        var tag = intermediateObject?.GetTag(CauldronMetaInfo.LastChanged);
        if (tag != null && !tag.Equals(IntermediateTag.Empty))
        {
            // The old tag is removed and a copy with the current UTC time in round-trip "o" format
            // is added, yielding a new object rather than changing the given one.
            intermediateObject = intermediateObject.DeleteTag(tag.Id);
            tag = tag.WithValue(DateTime.UtcNow.ToString("o"));
            return intermediateObject.AddTag(tag);
        }
        return null;
    }

    protected void DeleteReference(string groupName, IModelObject targetElement)
    {
        // A null target removes every reference in the group; otherwise only the reference to that
        // target is removed.
        if (targetElement == null)
        {
            Repository.DeleteReferences(IntermediateObject.Identifier, groupName);
        }
        else
        {
            Repository.DeleteReference(IntermediateObject.Identifier, groupName, targetElement.Identifier);
        }
    }

    public void AddReference(string groupName, IModelObject targetElement)
    {
        // Passing null clears the whole group instead of adding anything, matching
        // DeleteReference's handling of a null target.
        if (targetElement == null)
        {
            Repository.DeleteReferences(IntermediateObject.Identifier, groupName);
        }
        else
        {
            Repository.AddReference(IntermediateObject.Identifier, groupName, targetElement.Identifier);
        }
    }

    protected TReference? GetNullableSingleReference<TReference>(string groupName) where TReference : class, IModelObject
    {
        // Scans every out reference in the group, skipping empty and unresolvable targets; the
        // first target of type TReference is returned, and earlier targets of another type are
        // logged and passed over.
        var identifiers = Repository.GetOutReferences(IntermediateObject.Identifier, groupName)
                    .Select(reference => reference.Target);
        foreach (var identifier in identifiers)
        {
            if (!identifier.IsEmpty())
            {
                var modelObject = OwningFacade.GetModelObject(identifier);
                if (modelObject != null)
                {
                    if (modelObject is not TReference)
                    {
                        Logger.LogWarning("Expected {ExpectedType} but got type {ActualType} for the reference {ReferenceName}. Identifier: {Identifier} MetaInfo: {MetaInfo}",
                            Identifier,
                            IntermediateObject.MetaInfo ?? new MetaInfo(),
                            typeof(TReference),
                            groupName,
                            modelObject.GetType());
                    }
                    if (modelObject is TReference tReference)
                    {
                        return tReference;
                    }
                }
            }
        }
        return null;
    }

    protected TReference? GetSingleReference<TReference>(string groupName) where TReference : class, IModelObject
    {
        // Only the first referenced target is considered, unlike GetNullableSingleReference, which
        // keeps searching past mismatching targets.
        var guid = GetNullableSingleReferenceGuid(groupName);
        if (string.IsNullOrEmpty(guid))
        {
            Logger.LogDebug("The reference {ReferenceName} could not be read for the element {Identifier}. Identifier: {Identifier} MetaInfo: {MetaInfo}",
                Identifier,
                IntermediateObject.MetaInfo ?? new MetaInfo(),
                groupName);
            return default;
        }
        // The string id is converted back to an Identifier so the facade can resolve it; a stale
        // reference resolves to null and is logged.
        var modelObject = OwningFacade.GetModelObject((Identifier)guid);
        if (modelObject == null)
        {
            Logger.LogWarning("The reference {ReferenceName} could be read for the element {Identifier}, but the element does not exist anymore. Identifier: {Identifier} MetaInfo: {MetaInfo}",
                Identifier,
                IntermediateObject.MetaInfo ?? new MetaInfo(),
                groupName);
            return default;
        }
        if (modelObject is not TReference)
        {
            Logger.LogWarning("Expected {ExpectedType} but got type {ActualType} for the reference {ReferenceName}. Identifier: {Identifier} MetaInfo: {MetaInfo}",
                Identifier,
                IntermediateObject.MetaInfo ?? new MetaInfo(),
                typeof(TReference),
                groupName,
                modelObject.GetType());
        }
        // A wrong type is logged above and then yields null through the as cast.
        return modelObject as TReference;
    }

    protected string GetNullableSingleReferenceGuid(string groupName)
    {
        var identifier = Repository.GetOutReferences(IntermediateObject.Identifier, groupName)
                    .Select(reference => reference.Target)
                    .FirstOrDefault();
        // No reference in the group gives an empty string, which GetSingleReference treats as "no
        // reference".
        if (identifier == null) return string.Empty;
        return identifier.Id;
    }

    /// <summary>
    /// As an iterator method this runs only on enumeration, so the exception for null identifiers
    /// is raised on the first MoveNext, not when the caller obtains the sequence.
    /// </summary>
    private IEnumerable<TReference> GetReferences<TReference>(string groupName, IEnumerable<Identifier> identifiers) where TReference : class, IModelObject
    {
        if (identifiers == null)
            throw new ReferencedObjectNotFoundException(groupName, IntermediateObject.Identifier, IntermediateObject.MetaInfo);
        foreach (var identifier in identifiers)
        {
            // Empty identifiers and identifiers that the facade cannot resolve are skipped without
            // logging; only type mismatches are logged.
            if (!identifier.IsEmpty())
            {
                var modelObject = OwningFacade.GetModelObject(identifier);
                //return all elements of the correct type
                if (modelObject is TReference reference)
                {
                    yield return reference;
                }
                else if (modelObject != null)
                {
                    Logger.LogWarning("Expected {ExpectedType} but got type {ActualType} for the reference {ReferenceName}. Identifier: {Identifier} MetaInfo: {MetaInfo}",
                        Identifier,
                        IntermediateObject.MetaInfo ?? new MetaInfo(),
                        typeof(TReference),
                        groupName,
                        modelObject.GetType());
                }
            }
        }
    }

    protected IEnumerable<TReference> GetOutReferences<TReference>(string groupName) where TReference : class, IModelObject
    {
        // Follows references leaving this object and yields their targets.
        var identifiers = Repository.GetOutReferences(IntermediateObject.Identifier, groupName)
                    .Select(reference => reference.Target);
        return GetReferences<TReference>(groupName, identifiers);
    }

    protected IEnumerable<TReference> GetInReferences<TReference>(string groupName) where TReference : class, IModelObject
    {
        // Follows references pointing at this object and yields their sources.
        var identifiers = Repository.GetInReferences(IntermediateObject.Identifier, groupName)
                    .Select(reference => reference.Source);
        return GetReferences<TReference>(groupName, identifiers);
    }

    private IModelObject GetModelObject(Identifier identifier)
    {
        return OwningFacade.GetModelObject(identifier);
    }

    public override string ToString()
    {
        return $"{GetType().FullName}({Identifier})";
    }

    public override int GetHashCode()
    {
        // The interface type's hash is the same constant for every subclass, so the hash depends
        // only on the Identifier, consistent with Equals.
        return typeof(IModelObject).GetHashCode() ^ Identifier.GetHashCode();
    }

    public override bool Equals(object @object)
    {
        // Any IModelObject with the same Identifier is equal, whatever its concrete class.
        return @object is IModelObject other &&
               other.Identifier == Identifier;
    }

    public int CompareTo(IModelObject other)
    {
        // ModelObject defines no == operator, so this is reference equality, a shortcut before
        // comparing identifiers.
        if (this == other)
            return 0;
        // A non-null object sorts after null.
        if (other == null)
            return 1;
        return Identifier.CompareTo(other.Identifier);
    }

    public virtual int CompareTo(object obj)
    {
        if (this == obj)
            return 0;
        if (obj == null)
            return 1;
        if (obj is IModelObject other)
            return Identifier.CompareTo(other.Identifier);
        // Non-model objects cannot be ordered by identifier, so they are rejected instead of given
        // an arbitrary order.
        throw new ArgumentException("Object is not a Local Model Element", "obj");
    }
}
