/*
 * Shared base for strategies that place packaged elements in a WeltaTro model. It holds the
 * logger, spec naming strategy, default spec store name and an optional fallback strategy, and
 * fixes the spec root package id all strategies share. Subclasses decide the package structure and
 * any pre-export work. The base gives access to the spec store under the spec root and lists the
 * ids to keep out of exports, following the fallback chain.
 */
namespace AlraNex.Packager.ModelLocation {
	using System.Collections.Generic;
	using AlraNex.Packager.Metadata;
	using AlraNex.Packager.Repositories;
	using AlraNex.Packager.Repositories.Model;
	using AlraNex.Packager.Spec;
	using MelteBex.DataModels.MyUml.Uml2.Classes;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.WeltaTro.MetaData.Facade;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Facade;
	using Microsoft.Extensions.Logging;

	public abstract class ModelLocationStrategyBase {

		/// <summary>
		/// The logger category is the base type, not the concrete subclass.
		/// </summary>
		protected readonly ILogger logger;
		public const string DEFAULT_SPEC_ROOT_PACKAGE = "{5BEEF931-53C8-4FE3-A607-71FACADE381B}";

		public SpecNamingStrategy SpecNamingStrategy { get; }
		protected string DefaultSpecStoreName { get; }
		/// <summary>
		/// Optional; null means no fallback. Subclasses may delegate to it, and GetInternalIds
		/// includes its ids.
		/// </summary>
		public ModelLocationStrategyBase FallbackStrategy { get; }

		protected ModelLocationStrategyBase(ILoggerFactory loggerFactory, string defaultSpecStoreName, SpecNamingStrategy specNamingStrategy, ModelLocationStrategyBase fallbackStrategy) {
			this.logger = loggerFactory.CreateLogger<ModelLocationStrategyBase>();
			this.FallbackStrategy = fallbackStrategy;
			this.DefaultSpecStoreName = defaultSpecStoreName;
			this.SpecNamingStrategy = specNamingStrategy;
		}

		/// <summary>
		/// Get only reads the spec store at the spec root; GetOrCreate additionally passes
		/// DefaultSpecStoreName as the store name.
		/// </summary>
		public ModelSpecs GetSpecStore(ILoggerFactory loggerFactory, IWeltaTroFacade weltaTroFacade) => ModelSpecs.Get(loggerFactory, weltaTroFacade, DEFAULT_SPEC_ROOT_PACKAGE, this.SpecNamingStrategy);
		public ModelSpecs GetOrCreateSpecStore(ILoggerFactory loggerFactory, IWeltaTroFacade weltaTroFacade) => ModelSpecs.GetOrCreate(loggerFactory, weltaTroFacade, DEFAULT_SPEC_ROOT_PACKAGE, this.DefaultSpecStoreName, this.SpecNamingStrategy);

		/// <summary>
		/// Return internal ids that are not to be exported.
		/// </summary>
		public virtual IEnumerable<string> GetInternalIds() {
			yield return DEFAULT_SPEC_ROOT_PACKAGE;
			// Recursion walks the whole fallback chain, so ids can repeat when strategies share
			// constants.
			if (null != this.FallbackStrategy)
				foreach (var fbid in this.FallbackStrategy.GetInternalIds())
					yield return fbid;
		}

		public abstract Identifier CreateStructureForPackage(IWeltaTroFacade weltaTroFacade, PackageMetadata metadata, Identifier currentSource, IMyNamedElement sourceSpecStore, string targetStubsId, bool forceFallback = false);

		public abstract void OnPackageExporting(IWeltaTroFacade modelFacade, PackageMetadata metadata, Identifier[] modelElements, IWeltaTroFacade packageFacade, IMyNamedElement packageSpecPack);
	}
}
