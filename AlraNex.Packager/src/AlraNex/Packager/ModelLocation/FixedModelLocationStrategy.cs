/*
 * Decides where packaged model elements go inside a WeltaTro model and makes sure the target
 * packages exist. CreateStructureForPackage first honours a forced fallback, then keeps elements
 * that lie outside the stubs tree in their current owner. It sends the spec store to the spec root
 * model. Otherwise it builds the fixed root model, its view package and the spec root, then
 * returns either the view package or a per-metadata sub-package. GetInternalIds reports these
 * fixed ids plus the base and fallback ids so they stay out of exports.
 */
namespace AlraNex.Packager.ModelLocation {

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using AlraNex.Packager.Metadata;
	using AlraNex.Packager.Repositories.Model;
	using MelteBex.DataModels.MyUml.Uml2;
	using MelteBex.DataModels.MyUml.Uml2.Classes;
	using MelteBex.DataModels.WeltaTro.MetaData;
	using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
	using MelteBex.DataModels.WeltaTro.MetaData.Facade;
	using MelteBex.WeltaTro.Contracts;
	using MelteBex.WeltaTro.Facade;
	using Microsoft.Extensions.Logging;

	/// <summary>
	/// Fixed strategy for locating model elements within WeltaTro
	/// </summary>
	public sealed class FixedModelLocationStrategy : ModelLocationStrategyBase {

		public const string DEFAULT_ROOT_PACKAGE = "{4F8FAB47-ED6D-4E2B-966A-D9414EAA3727}";
		public const string DISTINCT_VIEW_GUID = "{83625544-C218-4D46-9832-EA1EBCA578E9}";

		private readonly string _rootName;
		private readonly Identifier _rootPackage;
		private readonly bool _useDeepStructure;

		public override IEnumerable<string> GetInternalIds() {
			yield return DEFAULT_ROOT_PACKAGE;
			yield return DISTINCT_VIEW_GUID;
			// Same value as _rootPackage, computed statically so it can be reported without an
			// instance.
			yield return FixedModelLocationStrategy.GetRootViewPackage();
			// Appends the spec root id and, through the base, every id of the fallback chain.
			foreach (var id in base.GetInternalIds())
				yield return id;
		}

		/// <summary>
		/// Chains to the full constructor with no fallback strategy.
		/// </summary>
		public FixedModelLocationStrategy(ILoggerFactory loggerFactory, string rootName, string defaultSpecStoreName, SpecNamingStrategy specNamingStrategy, bool useDeepStructure = false)
			: this(loggerFactory, rootName, defaultSpecStoreName, specNamingStrategy, useDeepStructure, null) { }

		public FixedModelLocationStrategy(ILoggerFactory loggerFactory, string rootName, string defaultSpecStoreName, SpecNamingStrategy specNamingStrategy, bool useDeepStructure = false,
			ModelLocationStrategyBase fallbackStrategy = null) : base(loggerFactory, defaultSpecStoreName, specNamingStrategy, fallbackStrategy) {

			this._rootName = rootName;
			this._useDeepStructure = useDeepStructure;
			// Computed once here; the view package id used as the parent by
			// _findOrCreateRootPackage and _findOrCreateSubRootPackage.
			this._rootPackage = (Identifier)GetRootViewPackage();

		}

		public static string GetRootViewPackage() => GuidGenerator.GetGuid(DISTINCT_VIEW_GUID, DEFAULT_ROOT_PACKAGE);

		/// <summary>
		/// This strategy needs no work before export, so the hook is left empty.
		/// </summary>
		public override void OnPackageExporting(IWeltaTroFacade modelFacade, PackageMetadata metadata, Identifier[] modelElements, IWeltaTroFacade packageFacade, IMyNamedElement packageSpecPack) { }

		/// <summary>
		/// Simple content structure, a new package is located in the same package the elements are located in.
		/// If the element is the specstore, it is moved to the package for specstores, if the root package does not exist, it will be created
		/// </summary>
		public override Identifier CreateStructureForPackage(IWeltaTroFacade modelFacade, PackageMetadata metadata, Identifier currentSource, IMyNamedElement sourceSpecStore, string targetStubsId, bool forceFallback = false) {
			// Passing forceFallback false makes the fallback place the element itself instead of
			// forwarding again; with no fallback the result is null.
			if (forceFallback)
				return FallbackStrategy?.CreateStructureForPackage(modelFacade, metadata, currentSource, sourceSpecStore, targetStubsId, forceFallback: false);

			// An existing UML element with no ancestor equal to targetStubsId stays where it is:
			// its owner's id is returned and no package is created.
			if (modelFacade.GetModelObject(currentSource.Id) is IMyUmlElement sourceElement && sourceElement.GetAncestors().All(a => a.Identifier.Id != targetStubsId))
				return (Identifier)sourceElement.Owner?.Identifier.Id;

			// Reached only when the element was not found or lies under the stubs tree. The spec
			// store goes to the spec root model, which is created as a top-level model named
			// DefaultSpecStoreName when missing.
			if (currentSource == sourceSpecStore.Identifier.Id) {
				if (null == (modelFacade.GetModelObject(DEFAULT_SPEC_ROOT_PACKAGE) as IMyPackage))
					modelFacade.CreateNewModelObject<IMyModel>(null, DEFAULT_SPEC_ROOT_PACKAGE).Name = base.DefaultSpecStoreName;
				return DEFAULT_SPEC_ROOT_PACKAGE;
			}

			// Root, view and spec root packages must exist before either result below is returned.
			this._findOrCreateRootPackage(modelFacade);

			if (this._useDeepStructure)
				return this._findOrCreateSubRootPackage(modelFacade, metadata);
			else
				return this._rootPackage;
		}

		/// <summary>
		/// Ensures three packages exist with the expected names: the top-level root model, the view
		/// package inside it, and the top-level spec root model. Each is looked up by fixed id,
		/// created when missing, and renamed only if its name differs under ordinal, case-sensitive
		/// comparison.
		/// </summary>
		private void _findOrCreateRootPackage(IWeltaTroFacade modelFacade) {
			var rootpack = modelFacade.GetModelObject(DEFAULT_ROOT_PACKAGE) as IMyPackage;
			if (null == rootpack)
				rootpack = modelFacade.CreateNewModelObject<IMyModel>(null, DEFAULT_ROOT_PACKAGE);

			if (!string.Equals(rootpack.Name, this._rootName, StringComparison.Ordinal))
				rootpack.Name = this._rootName;

			var rootEAPackage = modelFacade.GetModelObject(this._rootPackage.Id) as IMyPackage;
			if (null == rootEAPackage)
				rootEAPackage = modelFacade.CreateNewModelObject<IMyPackage>(rootpack.Identifier.Id, this._rootPackage.Id);

			if (!string.Equals(rootEAPackage.Name, this._rootName, StringComparison.Ordinal))
				rootEAPackage.Name = this._rootName;

			// rootpack is reused for the spec root model; the content root is not needed after
			// this point.
			rootpack = modelFacade.GetModelObject(DEFAULT_SPEC_ROOT_PACKAGE) as IMyPackage;
			if (null == rootpack)
				rootpack = modelFacade.CreateNewModelObject<IMyModel>(null, DEFAULT_SPEC_ROOT_PACKAGE);

			if (!string.Equals(rootpack.Name, base.DefaultSpecStoreName, StringComparison.Ordinal))
				rootpack.Name = base.DefaultSpecStoreName;
		}

		/// <summary>
		/// Combines a fixed key, the root package id and the metadata Guid through GuidGenerator to
		/// get the sub-package id.
		/// </summary>
		public static string GetLocation(Identifier rootPackage, PackageMetadata metadata) => GuidGenerator.GetGuid("{8168EAF5-21C1-4B64-B258-D4FE3ED9C9B6}", rootPackage.Id, metadata.Guid);

		private Identifier _findOrCreateSubRootPackage(IWeltaTroFacade modelFacade, PackageMetadata metadata) {

			// The id is derived from DEFAULT_ROOT_PACKAGE, while the package itself is created
			// under the view package _rootPackage.
			var locguid = FixedModelLocationStrategy.GetLocation(DEFAULT_ROOT_PACKAGE, metadata);

			var desired = modelFacade.GetModelObject(locguid) as IMyPackage;
			if (null == desired)
				desired = modelFacade.CreateNewModelObject<IMyPackage>(this._rootPackage.Id, locguid);

			// Keeps the sub-package name in step with metadata.Name each time the package is
			// reached.
			if (!string.Equals(desired.Name, metadata.Name, StringComparison.Ordinal))
				desired.Name = metadata.Name;

			return Identifier.Create(desired.Identifier.Id); //clone id
		}

		public override string ToString() => $"{typeof(FixedModelLocationStrategy).Name} [deepStructure:{this._useDeepStructure}, rootContentPackage: {_rootName} ({DEFAULT_ROOT_PACKAGE}), specPackage: {this.DefaultSpecStoreName} ({DEFAULT_SPEC_ROOT_PACKAGE})]";
	}
}
