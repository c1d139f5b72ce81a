/*
 * Wraps one spec package carrying the "MPMS Spec" stereotype, whose target package GUID sits in a
 * tagged value and whose metadata and linked dependencies are stored through FlatModelSerializer.
 * Get looks for the single spec first among the children of root packages and then among the
 * roots. Create builds a new spec under a given owner. SetName derives the display name from the
 * stored metadata and the naming strategy, capped at 254 characters, and UpdateMetadata writes the
 * metadata and then renames. The readers fall back to other layouts: dependency classes when a
 * stored dependency has no target, and linked dependencies when none are serialized.
 */
using AlraNex.Packager.Exceptions;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Repositories.Model;
using AlraNex.Packager.Spec.Serializer;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Packager.Spec
{
	public sealed class PackageSpec : SpecBase
	{
		private readonly SpecNamingStrategy namingStrategy;

		public static PackageSpec Get(ILoggerFactory loggerFactory, IWeltaTroFacade factory, SpecNamingStrategy namingStrategy = SpecNamingStrategy.NameAndGuid)
		{
			ILogger<PackageSpec> logger = loggerFactory.CreateLogger<PackageSpec>();
			// SingleOrDefault throws when more than one child package at this level carries the
			// stereotype.
			IMyPackage myPackage = factory.GetRootModelObjects().OfType<IMyPackage>().SelectMany((IMyPackage m) => m.OwnedElements)
				.OfType<IMyPackage>()
				.SingleOrDefault((IMyPackage m) => m.HasStereotype("MPMS Spec", StringComparison.Ordinal));
			if (myPackage == null)
			{
				// Fallback for a spec stored directly as a root object instead of under a root
				// package.
				myPackage = factory.GetRootModelObjects().OfType<IMyPackage>().SingleOrDefault((IMyPackage m) => m.HasStereotype("MPMS Spec", StringComparison.Ordinal));
				if (myPackage == null)
				{
					logger.LogDebug("No Spec found in model (no Spec or missing stereotype on element)");
					// The candidate list is only enumerated when trace logging is on.
					if (logger.IsEnabled(LogLevel.Trace))
					{
						IEnumerable<IMyNamedElement> enumerable = factory.GetRootModelObjects().OfType<IMyNamedElement>();
						logger.LogTrace("Candidates where:");
						foreach (IMyNamedElement item in enumerable)
						{
							logger.LogTrace($"- {item.Identifier.Id} {item.Name}");
						}
					}
					return null;
				}
			}
			PackageSpec packageSpec = new PackageSpec(loggerFactory, myPackage, factory, namingStrategy);
			if (!packageSpec.IsValid())
			{
				return null;
			}
			return packageSpec;
		}

		public static PackageSpec Create(ILoggerFactory loggerFactory, IWeltaTroFacade factory, string ownerGuid, string proposedPackageGuid, SpecNamingStrategy namingStrategy = SpecNamingStrategy.NameAndGuid)
		{
			// GuidGenerator combines the fixed string with proposedPackageGuid to get the
			// element's GUID, while the proposed GUID itself is kept in the tagged value below.
			string guid = GuidGenerator.GetGuid("{4DD9B4FF-AB3E-43E7-A80E-22EB2E2374B1}", proposedPackageGuid);
			IMyPackage myPackage = FlatModelSerializer.CreatePackage(factory, ownerGuid, guid);
			myPackage.AddStereotype("MPMS Spec");
			myPackage.AddOrUpdateTaggedValue("MPMS Package GUID", proposedPackageGuid);
			return new PackageSpec(loggerFactory, myPackage, factory, namingStrategy);
		}

		public PackageSpec(ILoggerFactory loggerFactory, IMyPackage element, IWeltaTroFacade factory, SpecNamingStrategy namingStrategy = SpecNamingStrategy.NameAndGuid)
			: base(loggerFactory, element, factory)
		{
			this.namingStrategy = namingStrategy;
		}

		public override void SetName(string defaultName)
		{
			if (ModelPackage == null)
			{
				throw new PackagerException("Invalid usage, Model element does not exist.");
			}
			string format;
			// Placeholders are {0} metadata Guid, {1} name, {2} Version; for example NameAndGuid
			// with name "Core" and Guid "G1" gives "Core [G1]".
			switch (namingStrategy)
			{
			case SpecNamingStrategy.Guid:
				format = "{0}";
				break;
			case SpecNamingStrategy.Name:
				format = "{1}";
				break;
			case SpecNamingStrategy.NameAndVersion:
				format = "{1} [{2}]";
				break;
			case SpecNamingStrategy.NameAndGuid:
				format = "{1} [{0}]";
				break;
			default:
				throw new PackagerException($"Unknown namingStrategy {namingStrategy}.");
			}
			PackageMetadata packageMetadata = ReadMetadata();
			string name = packageMetadata?.Name;
			// A metadata name takes precedence, and defaultName is only used when that name is
			// null or empty.
			if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(defaultName))
			{
				name = defaultName;
			}
			string packageName = string.Format(format, packageMetadata?.Guid, name, packageMetadata?.Version);
			// Trims the name by the excess: a 260-character result has an excess of 6, so the name
			// loses 6 characters and a format that contains the name ends at 254.
			if (name != null && packageName.Length > 254)
			{
				int excessLength = packageName.Length - 254;
				packageName = string.Format(format, packageMetadata?.Guid, name.Substring(0, name.Length - excessLength), packageMetadata?.Version);
			}
			// Assigns only on change, so an unchanged name causes no model write.
			if (packageName != ModelPackage.Name)
			{
				ModelPackage.Name = packageName;
			}
		}

		public void UpdateLinkedElements(params ModelDependency[] dependencies)
		{
			if (ModelPackage == null)
			{
				throw new PackagerException("Invalid usage, Model element does not exist.");
			}
			FlatModelSerializer.Serialize(ModelPackage, Factory, dependencies);
		}

		public void UpdateMetadata(PackageMetadata metadata)
		{
			if (ModelPackage == null)
			{
				throw new PackagerException("Invalid usage, Model element does not exist.");
			}
			FlatModelSerializer.Serialize(ModelPackage, Factory, metadata);
			// SetName reads back the metadata just serialized, with metadata.Guid as the fallback
			// name.
			SetName(metadata.Guid);
		}

		public string ReadPackageGuid()
		{
			IMyPackage modelPackage = ModelPackage;
			if (modelPackage == null)
			{
				return null;
			}
			// SingleOrDefault throws if the tag occurs more than once; a missing tag yields null.
			return modelPackage.GetTaggedValueByName("MPMS Package GUID").SingleOrDefault()?.Value;
		}

		public PackageMetadata ReadMetadata()
		{
			if (ModelPackage == null)
			{
				return null;
			}
			PackageMetadata packageMetadata = FlatModelSerializer.Deserialize<PackageMetadata>(logger, ModelPackage).SingleOrDefault();
			// A single dependency with an empty Target makes the whole list be rebuilt from the
			// package's dependency classes, using the metadata Guid as their Source.
			if (packageMetadata != null && packageMetadata.Dependencies.Any((PackageDependency m) => string.IsNullOrEmpty(m.Target)))
			{
				packageMetadata.Dependencies = DependencyReader.ReadDependencies(ModelPackage, packageMetadata.Guid);
			}
			return packageMetadata;
		}

		public IEnumerable<ModelDependency> ReadModelDependencies()
		{
			if (ModelPackage == null)
			{
				return new ModelDependency[0];
			}
			IEnumerable<ModelDependency> enumerable = FlatModelSerializer.Deserialize<ModelDependency>(logger, ModelPackage);
			// When nothing is serialized, the package's linked dependencies are used and
			// materialized with ToArray.
			if (!enumerable.Any())
			{
				enumerable = PackageExtensions.GetLinkedDependencies(ModelPackage).ToArray();
			}
			return enumerable;
		}

		public override bool IsValid()
		{
			if (!base.IsValid())
			{
				return false;
			}
			// A package without the "MPMS Spec" stereotype is rejected even though it exists.
			if (!ModelPackage.HasStereotype("MPMS Spec", StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}
	}
}
