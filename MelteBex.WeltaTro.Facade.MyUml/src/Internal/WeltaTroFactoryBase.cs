/*
 * Serves as the base for factories that turn intermediate objects into facade model objects and
 * back. The mapping is delegated to an IntermediateToMyUml instance, and saving goes through the
 * model view. Derived classes supply lookup, creation, import, deletion and integrity checks. They
 * call CreateFacadeObject, which keeps a weak-reference cache keyed by identifier so that a live
 * facade is handed out again for the same identifier and rebound to the newest intermediate
 * object. The protected Get helpers wrap the mapping calls and turn null results into
 * FacadeElementException.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Facade.MyUml.Exceptions;
using MelteBex.WeltaTro.Facades;

namespace MelteBex.WeltaTro.Facade.MyUml.Internal;

internal abstract class WeltaTroFactoryBase : IWeltaTroFactory, IFactory
{
	public INamespaceStrategy NamespaceStrategy { get; set; }

	public IModelView ModelView { get; }

	public List<IModelView> Technologies { get; }

	public IIntermediateToFacade FacadeFactory { get; private set; }

	/// <summary>
	/// Entries hold facades weakly, so the cache does not keep them alive. An entry whose target
	/// has been collected stays in the dictionary and is refilled by CreateFacadeObject.
	/// </summary>
	private readonly ConcurrentDictionary<Identifier, WeakReference> _modelObjectCache = new();

	protected WeltaTroFactoryBase(INamespaceStrategy namespaceStrategy, IModelView modelView)
	{
		NamespaceStrategy = namespaceStrategy;
		ModelView = modelView;
		// FacadeFactory is set only here, and every mapping helper below depends on it.
		FacadeFactory = new IntermediateToMyUml();

		Technologies = [];
	}

	public abstract IEnumerable<IModelObject> GetRootModelObjects();

	public abstract IModelObject GetModelObjectByGuid(string guid);

	public void Save()
	{
		Save(SaveOptions.Default);
	}

	public void Save(SaveOptions saveOptions)
	{
		ModelView.Save(saveOptions);
	}

	public abstract IModelObject CreateNewModelObject(Type facadeInterfaceType, string name = null, string guid = null);

	/// <param name="name">Name of the element if it has one</param>
	/// <param name="guid">Element gets random Guid if empty</param>
	public abstract T CreateNewModelObject<T>(string name, string guid = null) where T : IModelObject;

	public abstract Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] modelObjects);

	public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params IModelObject[] modelObjects);

	public abstract IEnumerable<KeyValuePair<string, bool>> DeleteModelObjects(params string[] guids);

	public abstract ModelErrors GetModelIntegrityViolations();

	protected IModelObject CreateFacadeObject(IIntermediateObject intermediateObject)
	{
		if (intermediateObject == null)
		{
			throw new ArgumentNullException(nameof(intermediateObject));
		}

		IModelObject? facadeObject = null;
		if (_modelObjectCache.TryGetValue(intermediateObject.Identifier, out WeakReference? weakReference))
		{
			try
			{
				// Target is null when the facade was collected, so the branch below then creates a
				// new one for the kept entry.
				facadeObject = weakReference.Target as IModelObject;
			}
			catch
			{
				// Dropping this entry and clearing the reference makes the code below add a fresh
				// entry instead of reusing this one.
				_modelObjectCache.TryRemove(new KeyValuePair<Identifier, WeakReference>(intermediateObject.Identifier, weakReference));
				weakReference = null;
			}
		}

		if (facadeObject == null)
		{
			facadeObject = FacadeFactory.CreateFacadeObject(intermediateObject, this);

			if (facadeObject == null)
			{
				throw new FacadeElementException($"Mapping intermediate object to '{nameof(IModelObject)}' failed.",
					intermediateObject.Identifier,
					intermediateObject.MetaInfo);
			}
		}
		else
		{
			// A reused facade is pointed at the intermediate object passed in this call rather
			// than the one it was first built from.
			if (facadeObject is FacadeElementBase elementBase)
			{
				elementBase.InternalIntermediateObject = intermediateObject;
			}
		}

		// A null reference means no entry existed or it was just dropped. Otherwise the existing
		// entry is reused.
		if (weakReference == null)
		{
			if (_modelObjectCache.TryAdd(intermediateObject.Identifier, new WeakReference(facadeObject)) == false)
			{
				// TryAdd fails when another thread added an entry for this identifier in the
				// meantime. Retrying discards the facade built here and returns the one from that
				// entry, so callers share a single instance.
				return CreateFacadeObject(intermediateObject);
			}
		}
		else
		{
			// Setting the target again stores a newly created facade when the previous target had
			// been collected.
			weakReference.Target = facadeObject;
		}

		return facadeObject;
	}

	protected IIntermediateObject GetBasisIntermediateObject(IModelObject modelObject)
	{
		if (modelObject == null)
		{
			throw new ArgumentNullException(nameof(modelObject));
		}

		IIntermediateObject? intermediateObject = FacadeFactory.GetIntermediateObject(modelObject);
		if (intermediateObject == null)
		{
			// Only the model object's Guid is known here, so the identifier is built from it and
			// the meta info is left empty.
			throw new FacadeElementException($"Mapping '{nameof(IModelObject)}' to {nameof(IIntermediateObject)} failed.",
				Identifier.Create(modelObject.Guid),
				new MetaInfo());
		}

		return intermediateObject;
	}

	protected Type GetFacadeImplementationType(IModelObject modelObject)
	{
		if (modelObject == null)
		{
			throw new ArgumentNullException(nameof(modelObject));
		}

		var facadeImplementationType = FacadeFactory.GetFacadeImplementationType(modelObject);

		if (facadeImplementationType == null)
		{
			throw new FacadeElementException($"Mapping '{nameof(IModelObject)}' to Facade implementation type failed.",
				Identifier.Create(modelObject.Guid),
				new MetaInfo());
		}

		return facadeImplementationType;
	}

	protected Type GetFacadeInterfaceType(IIntermediateObject intermediateObject)
	{
		if (intermediateObject == null)
		{
			throw new ArgumentNullException(nameof(intermediateObject));
		}

		// Unlike CreateFacadeObject, this gives the facade interface type without creating or
		// caching an instance.
		var facadeInterfaceType = FacadeFactory.GetFacadeInterfaceType(intermediateObject);

		if (facadeInterfaceType == null)
		{
			throw new FacadeElementException($"Mapping '{nameof(IIntermediateObject)}' to Facade interface type failed.",
				intermediateObject.Identifier,
				intermediateObject.MetaInfo);
		}

		return facadeInterfaceType;
	}
}
