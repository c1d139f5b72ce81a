/*
 * Finds or creates a model-level container package, identified by a GUID, and treats its child
 * packages as package specs. GetOrCreate creates a model with the default name when nothing has
 * that GUID. It returns null when the found element is not a package or fails validation, while
 * Get only looks up and returns null silently. CreatePackage adds a new named spec under this
 * container. ReadSpecs lists the valid spec children and skips the configuration package, and
 * RemovePackage deletes every spec whose stored package GUID matches.
 */
using AlraNex.Packager.Exceptions;
using AlraNex.Packager.Repositories.Model;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Packager.Spec
{
	public sealed class ModelSpecs : SpecBase
	{
		private readonly SpecNamingStrategy namingStrategy;

		/// <summary>
		/// Store GUID used by the overloads that take no specStoreGuid.
		/// </summary>
		private static readonly string DefaultSpecStoreGuid = "{5BEEF931-53C8-4FE3-A607-71FACADE381B}";

		public static ModelSpecs GetOrCreate(ILoggerFactory loggerFactory, IWeltaTroFacade factory, string defaultName, SpecNamingStrategy namingStrategy = SpecNamingStrategy.NameAndGuid)
		{
			return GetOrCreate(loggerFactory, factory, DefaultSpecStoreGuid, defaultName, namingStrategy);
		}

		public static ModelSpecs GetOrCreate(ILoggerFactory loggerFactory, IWeltaTroFacade factory, string specStoreGuid, string defaultName, SpecNamingStrategy namingStrategy = SpecNamingStrategy.NameAndGuid)
		{
			var modelObject = factory.GetModelObject(specStoreGuid);
			if (modelObject == null)
			{
				// When nothing has this GUID, a new model object is created with it and given
				// defaultName before the package cast below.
				IMyModel myModel = factory.CreateNewModelObject<IMyModel>(null, specStoreGuid);
				myModel.Name = defaultName;
				modelObject = myModel;
			}
			IMyPackage myPackage = modelObject as IMyPackage;
			// An existing element with this GUID that is not a package is logged as an error and
			// yields null instead of an exception.
			if (myPackage == null)
			{
				loggerFactory.CreateLogger<ModelSpecs>().LogError("A element with the GUID '" + specStoreGuid + "' already exists in Model but is not a container for Package Specs.");
				return null;
			}
			ModelSpecs modelSpecs = new ModelSpecs(loggerFactory, myPackage, factory, namingStrategy);
			// ModelSpecs does not override IsValid, so this only applies SpecBase's null check on
			// ModelPackage.
			if (!modelSpecs.IsValid())
			{
				return null;
			}
			return modelSpecs;
		}

		public static ModelSpecs Get(ILoggerFactory loggerFactory, IWeltaTroFacade factory, SpecNamingStrategy namingStrategy = SpecNamingStrategy.NameAndGuid)
		{
			return Get(loggerFactory, factory, DefaultSpecStoreGuid, namingStrategy);
		}

		public static ModelSpecs Get(ILoggerFactory loggerFactory, IWeltaTroFacade factory, string specStoreGuid, SpecNamingStrategy namingStrategy = SpecNamingStrategy.NameAndGuid)
		{
			if (!(factory.GetModelObject(specStoreGuid) is IMyPackage element))
			{
				return null;
			}
			ModelSpecs modelSpecs = new ModelSpecs(loggerFactory, element, factory, namingStrategy);
			if (!modelSpecs.IsValid())
			{
				return null;
			}
			return modelSpecs;
		}

		public ModelSpecs(ILoggerFactory loggerFactory, IMyPackage container, IWeltaTroFacade factory, SpecNamingStrategy namingStrategy)
			: base(loggerFactory, container, factory)
		{
			this.namingStrategy = namingStrategy;
		}

		public PackageSpec CreatePackage(string packageGuid)
		{
			// The owner is this container; packageGuid is only the proposed GUID, since
			// PackageSpec.Create derives the element's own GUID from it.
			PackageSpec packageSpec = PackageSpec.Create(loggerFactory, Factory, ModelPackage.Identifier.Id, packageGuid, namingStrategy);
			// packageGuid becomes the name only when no metadata name can be read from the new
			// spec.
			packageSpec.SetName(packageGuid);
			return packageSpec;
		}

		public void RemovePackage(string packageGuid)
		{
			// Matches on the "MPMS Package GUID" tagged value, and every match is deleted,
			// duplicates included; ReadSpecs returns a materialized list, so deleting inside the
			// loop does not change the sequence being walked.
			IEnumerable<PackageSpec> enumerable = ReadSpecs().Where((PackageSpec spec) => spec.ReadPackageGuid() == packageGuid);
			foreach (PackageSpec packageSpec in enumerable)
			{
				packageSpec.ModelPackage.Delete();
			}
		}

		public IEnumerable<PackageSpec> ReadSpecs()
		{
			if (ModelPackage == null)
			{
				return new PackageSpec[0];
			}
			List<PackageSpec> list = new List<PackageSpec>();
			IEnumerable<IMyPackage> enumerable = from m in ModelPackage.OwnedElements
				where m is IMyPackage
				select m as IMyPackage;
			foreach (IMyPackage element in enumerable)
			{
				// The configuration child holding this container's settings is not a spec and is
				// skipped without a warning.
				if (element.HasStereotype(CONFIG_ROOT_STEREOTYPE, StringComparison.Ordinal))
				{
					continue;
				}
				PackageSpec item = new PackageSpec(loggerFactory, element, Factory, namingStrategy);
				// Other child packages without the "MPMS Spec" stereotype fail IsValid and are
				// logged and ignored rather than returned.
				if (item.IsValid())
				{
					list.Add(item);
				}
				else
				{
					LoggerExtensions.LogWarning(logger, $"Unknown element under specs found: {element.Name} ({element.Identifier.Id}). Ignoring");
				}
			}
			return list;
		}
	}
}
