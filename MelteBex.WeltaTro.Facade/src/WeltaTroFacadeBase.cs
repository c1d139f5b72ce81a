using System;
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Facade.Exceptions;
using System.Collections.Concurrent;

namespace MelteBex.WeltaTro.Facade
{
	/// <summary>
	/// Base class for WeltaTro facades.
	/// Provides common infrastructure for facade objects like caching of already instantiated FacadeObjects.
	/// </summary>
	public abstract class WeltaTroFacadeBase : IWeltaTroFacade
	{
		/// <inheritdoc/>
		public INamespaceStrategy NamespaceStrategy { get; set; }

		/// <inheritdoc/>
		public IModelView ModelView { get; private set; }

		/// <inheritdoc/>
		public List<IModelView> Technologies { get; }

		/// <inheritdoc/>
		public IIntermediateToFacade FacadeObjectFactory { get; protected set; }

		/// <inheritdoc/>
		public bool AutoUpdateModifiedDateEnabled { get; private set; }

		private readonly ConcurrentDictionary<Identifier, WeakReference> _facadeObjectsId = new ConcurrentDictionary<Identifier, WeakReference>();

		/// <summary>
		/// Base constructor
		/// </summary>
		/// <param name="namespaceStrategy"></param>
		/// <param name="modelView"></param>
		/// <param name="autoUpdateModifiedDateEnabled"></param>
		protected WeltaTroFacadeBase(INamespaceStrategy namespaceStrategy, IModelView modelView, bool autoUpdateModifiedDateEnabled)
		{
			this.NamespaceStrategy = namespaceStrategy;
			this.Technologies = new List<IModelView>();
			this.ModelView = modelView;
			this.AutoUpdateModifiedDateEnabled = autoUpdateModifiedDateEnabled;
		}

		#region Public Methods

		/// <inheritdoc/>
		public abstract IModelObject GetModelObject(Identifier id);

		/// <inheritdoc/>
		public abstract T GetModelObject<T>(Identifier id) where T: IModelObject;

		/// <inheritdoc/>
		public void Save()
		{
			this.Save(SaveOptions.Default);
		}

		/// <inheritdoc/>
		public void Save(SaveOptions options)
		{
			this.ModelView.Save(options);
		}

		/// <inheritdoc/>
		public abstract IEnumerable<IModelObject> GetRootModelObjects();

		/// <inheritdoc/>
		public abstract IModelObject CreateNewModelObject(Type ofType, Identifier? proposedGuid = null, Identifier? ownerGuid = null);

		/// <inheritdoc/>
		public abstract T CreateNewModelObject<T>(Identifier ownerGuid, Identifier? proposedGuid = null) where T : IModelObject;

		/// <inheritdoc/>
		public abstract Dictionary<IModelObject, IModelObject> ImportExternalModelObjects(params IModelObject[] elements);

		/// <inheritdoc/>
		public abstract IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params IModelObject[] objectModels);

		/// <inheritdoc/>
		public abstract IEnumerable<KeyValuePair<Identifier, bool>> DeleteModelObjects(params Identifier[] ids);

		/// <inheritdoc/>
		public abstract ModelErrors GetModelIntegrityViolations();

		/// <summary>
		/// Create a facade object for a given intermediate object.
		/// If one such object has already been created it will return a cached instance.
		/// </summary>
		/// <param name="intermediateObject"></param>
		/// <returns></returns>
		/// <exception cref="FacadeElementException"></exception>
		protected IModelObject CreateFacadeObject(IIntermediateObject intermediateObject)
		{
			if (intermediateObject is null)
			{
				throw new ArgumentNullException(nameof(intermediateObject));
			}

			IModelObject? facadeObject = null;
			
			var useCaching = _facadeObjectsId.TryGetValue(intermediateObject.Identifier, out var weakRef);
			if (useCaching)
			{
				try
				{
					facadeObject = weakRef!.Target as IModelObject;
				}
				catch(Exception e)
				{
					weakRef = null;
				}
			}

			if (facadeObject is null)
			{
				facadeObject= this.FacadeObjectFactory.CreateFacadeObject(intermediateObject, this);
				if (facadeObject is null)
				{
					throw new FacadeElementException("One of the given intermediate objects could not be converted into a FacadeObject!", intermediateObject.Identifier, intermediateObject.MetaInfo);
				}
			}
			else
			{
				if (facadeObject is ModelObject theObject)
				{
					theObject.InternalIntermediateObject = intermediateObject;
				}
			}

			if (weakRef is null)
			{
				var success = _facadeObjectsId.TryAdd(intermediateObject.Identifier, new WeakReference(facadeObject));
				if(!success)
				{
					// entry has already been added concurrently
					return CreateFacadeObject(intermediateObject);
				}
			}
			else
			{
				weakRef.Target = facadeObject;
			}
			
			return facadeObject;
		}

		/// <summary>
		/// Retrieve the intermediate object of a given facade object
		/// </summary>
		/// <param name="modelObject"></param>
		/// <returns></returns>
		/// <exception cref="FacadeElementException"></exception>
		protected IIntermediateObject GetBasisIntermediateObject(IModelObject modelObject)
		{
			if (modelObject is null)
			{
				throw new ArgumentNullException(nameof(modelObject));
			}

			var intermediateObject = this.FacadeObjectFactory.GetIntermediateObject(modelObject);
			if (intermediateObject is null)
			{
				throw new FacadeElementException("Intermediate object could not be retrieved!", modelObject.Identifier, new MetaInfo());
			}

			return intermediateObject;
		}

		/// <summary>
		/// Retrieves the facade implementation type for a given facade object.
		/// </summary>
		/// <param name="modelObject"></param>
		/// <returns></returns>
		/// <exception cref="FacadeElementException"></exception>
		protected Type GetFacadeImplementationType(IModelObject modelObject)
		{
			if (modelObject is null)
			{
				throw new ArgumentNullException(nameof(modelObject));
			}

			var type = this.FacadeObjectFactory.GetFacadeImplementationType(modelObject);
			if (type is null)
			{
				throw new FacadeElementException("Facade type could not be retrieved!", modelObject.Identifier, new MetaInfo());
			}

			return type;
		}

		/// <summary>
		/// Retrieves the facade interface type for a given intermediate representation.
		/// </summary>
		/// <param name="intermediateObject"></param>
		/// <returns></returns>
		/// <exception cref="FacadeElementException"></exception>
		protected Type GetFacadeInterfaceType(IIntermediateObject intermediateObject)
		{
			if (intermediateObject is null)
			{
				throw new ArgumentNullException(nameof(intermediateObject));
			}

			var type = this.FacadeObjectFactory.GetFacadeInterfaceType(intermediateObject);
			if (type is null)
			{
				throw new FacadeElementException("Facade type could not be retrieved!", intermediateObject.Identifier, intermediateObject.MetaInfo);
			}

			return type;
		}

		#endregion Public Methods

	}
}
