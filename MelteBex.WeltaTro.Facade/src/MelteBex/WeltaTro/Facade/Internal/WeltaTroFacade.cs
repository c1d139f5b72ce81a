/*
 * Serves facade objects over a primary model view and a list of further technology views, and
 * creates, imports and deletes objects in the primary view. Lookups turn stored intermediate
 * objects into facade objects through the IntermediateToFacadeObject assigned in the constructor.
 * Creation runs a fixed sequence: it derives meta info from the requested interface, creates the
 * intermediate object, applies default properties, adds the object to the view, wraps it and then
 * sets its owner. Imports and deletes go straight to the primary view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Facade.Internal;

/// <summary>
/// An extension point based approach to create and modify model objects
/// </summary>
internal sealed class WeltaTroFacade : WeltaTroFacadeBase
{
    private static readonly ILogger _logger = LogManager.CreateLogger<WeltaTroFacade>();

    /// <summary>
    /// Creates a new instance of the <see cref="WeltaTroFacade"/> class
    /// </summary>
    public WeltaTroFacade(INamespaceStrategy namespaceStrategy, IModelView view, bool autoUpdateModifiedDateEnabled)
        : base(namespaceStrategy, view, autoUpdateModifiedDateEnabled)
    {
        // CreateNewModelObject dereferences this factory with '!', so it must be set before any
        // object is created.
        FacadeObjectFactory = new IntermediateToFacadeObject();
    }

    /// <inheritdoc />
    public override IModelObject? GetModelObject(Identifier id)
    {
        // The primary view is searched first, then each technology view in order. The first view
        // that holds the identifier wins, and null means none of them does.
        var intermediateObject = ModelView.GetObject(id);
        if (intermediateObject is not null)
        {
            return CreateFacadeObject(intermediateObject);
        }

        foreach (IModelView modelView in this.Technologies)
        {
            intermediateObject = modelView.GetObject(id);
            if (intermediateObject is not null)
            {
                return CreateFacadeObject(intermediateObject);
            }
        }

        return null;
    }

    /// <inheritdoc />
    public override T? GetModelObject<T>(Identifier id) where T : default
    {
        // This is a direct cast, so null passes through as null, but a found object that does not
        // match T makes the cast fail instead of returning null.
        return (T?)GetModelObject(id);
    }

    /// <inheritdoc />
    public override IEnumerable<IModelObject> GetRootModelObjects()
    {
        // Materialising at once creates each facade object a single time. A lazy Select would
        // create fresh facade objects and query the view again on every enumeration.
        return ModelView.GetRootObjects().Select(CreateFacadeObject).ToList(); // ToList is important here!
    }

    /// <inheritdoc />
    public override IModelObject? CreateNewModelObject(Type ofType, Identifier? proposedId = null, Identifier? ownerId = null)
    {
        ArgumentNullException.ThrowIfNull(ofType);
        if (!ofType.IsInterface)
        {
            throw new ArgumentException($"Type '{ofType.FullName}' needs to be an interface.");
        }

        var metaInfo = FacadeObjectFactory!.GetMetaInfoFromType(ofType);

        // A proposed identifier is used as given. Otherwise a new GUID is formatted with "B": 32
        // hex digits in hyphenated groups, wrapped in braces.
        var theProposedGuid = (string?)proposedId ?? Guid.NewGuid().ToString("B");
        var intermediateObject = ModelView.CreateNewObject(metaInfo, (Identifier)theProposedGuid);
        // Defaults are applied to the returned copy, which replaces the variable before AddObject
        // runs, so the stored object already holds them.
        intermediateObject = FacadeObjectFactory.ProvideDefaultProperties(intermediateObject, ofType);
        ModelView.AddObject(intermediateObject);
        var createdModelObject = CreateFacadeObject(intermediateObject);

        if (createdModelObject is null)
        {
            _logger.LogWarning("Couldn't create facade object for GUID '{1}' and actual GUID {0} of type '{2}'.", intermediateObject.Identifier, theProposedGuid, ofType.FullName);
        }
        else
        {
            _logger.LogTrace("Created object of type '{2}' with GUID '{0}' as intermediateObject with GUID '{1}'.", theProposedGuid, createdModelObject.Identifier, ofType.FullName);

            // Owner handling runs only when a facade object was created, and it uses the proposed
            // identifier. A model root gets an '~Owning' reference to a null identifier. A given
            // owner is applied only if that object exists in the primary view; otherwise the case
            // is logged and the owner is left unset. With no owner identifier, the owner is set to
            // null.
            if (ofType == typeof(IMyModel))
            {
                ModelView.AddReference((Identifier)theProposedGuid, "~Owning", (Identifier)null);
            }
            else if (!string.IsNullOrEmpty((string?)ownerId))
            {
                if (ModelView.GetObject(ownerId) is not null)
                {
                    ModelView.SetOwner((Identifier)theProposedGuid, ownerId);
                }
                else
                {
                    _logger.LogWarning("Could not find proposed owner with GUID '{0}'. Owner will not be set.", ownerId);
                }
            }
            else
            {
                ModelView.SetOwner((Identifier)theProposedGuid, null);
            }
        }

        return createdModelObject;
    }

    /// <inheritdoc />
    /// <exception cref="ArgumentException">The type is not an interface.</exception>
    public override T? CreateNewModelObject<T>(Identifier? ownerId, Identifier? proposedId = null) where T : default
    {
        // The parameter order differs from the non-generic overload, with owner first and proposed
        // identifier second. The call below passes them in the non-generic order.
        var typeOfT = typeof(T);
        if (!typeOfT.IsInterface)
        {
            throw new ArgumentException($"Type '{typeOfT.FullName}' needs to be a MyUml or MySysML interface.");
        }

        return (T?)CreateNewModelObject(typeOfT, proposedId, ownerId);
    }

    /// <inheritdoc />
    public override Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements)
    {
        // Only ModelObject instances can be imported, by adding the intermediate object they wrap
        // to the primary view. Others are logged and skipped.
        foreach (var modelObject in elements)
        {
            if (modelObject is ModelObject obj)
            {
                ModelView.AddObject(obj.InternalIntermediateObject);
            }
            else
            {
                _logger.LogError("Could not import model element '{0}'", modelObject);
            }
        }

        return new Dictionary<IModelObject, IModelObject>();
    }

    /// <inheritdoc />
    public override IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params IModelObject[] objectModels)
    {
        // Facade objects are reduced to their identifiers and deleted through the identifier
        // overload.
        return DeleteModelObjects(objectModels.Select(o => o.Identifier).ToArray());
    }

    /// <inheritdoc />
    public override IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params Identifier[] ids)
    {
        var deleteResult = new KeyValuePair<Identifier, bool>[ids.Length];
        for (var i = 0; i < ids.Length; i++)
        {
            // Each result starts as false and becomes true once DeleteObject returns. An exception
            // from DeleteObject leaves the loop, and no result array is returned.
            deleteResult[i] = new KeyValuePair<Identifier, bool>(ids[i], false);

            ModelView.DeleteObject(ids[i]);

            deleteResult[i] = new KeyValuePair<Identifier, bool>(ids[i], true);
            _logger.LogInformation("Deleted object with GUID '{0}'", ids[i]);
        }

        return deleteResult;
    }

    /// <inheritdoc />
    public override ModelErrors? GetModelIntegrityViolations()
    {
        return ModelView.GetModelErrors();
    }
}
