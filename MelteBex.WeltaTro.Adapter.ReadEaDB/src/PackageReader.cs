/*
 * Reads the package table into intermediate objects, links each package to its parent package, and
 * later merges packages with page entries that point at them. CacheTableEntries stores packages by
 * their int id in ConnectorEntries and their identifiers in DiagramIdsByKey, then resolves parent
 * links within that same set. MergePackages runs later and needs PageEntries and ConnectorEntries
 * both filled. It first merges page entries whose Offset names a package with a different
 * identifier, which also updates PageIdsByKey, and then gives root packages and packages absent
 * from PageIdsByKey a fixed set of string properties.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

internal sealed class PackageReader : TableReaderBase, ITableCacheWriter
{
	private static readonly ILogger Log = LogManager.CreateLogger<PackageReader>();

	internal PackageReader(ISqlFactory databaseSqlFactory) : base(EaTable.t_package, databaseSqlFactory) { }

	public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelStore)
	{
		var packages = new Dictionary<int, ConnectorEntry2>();
		tableCache.ConnectorEntries = packages;
		var packageIds = new Dictionary<Identifier, int>();
		tableCache.DiagramIdsByKey = packageIds;

		ApplySelection(packages, packageIds, modelStore, null);

		foreach (var package in packages.Values)
		{
			// A TargetIndex of 0 marks a root package and gets no parent reference; any other
			// value is looked up as a package id in the same dictionary. For example, a
			// TargetIndex of 7 links to package 7 if it was read, and otherwise to a package
			// surrogate with a MissingReferenceErrorInfo carrying 7.
			if (package.TargetIndex != 0)
			{
				if (packages.TryGetValue(package.TargetIndex, out ConnectorEntry2 parent))
				{
					modelStore.AddReferenceToModel(new IntermediateReference(package.Identifier, parent.Identifier, ResourceStrings.GetString(60347)), false);
				}
				else
				{
					IIntermediateObject obj = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
					modelStore.AddReferenceToModel(new IntermediateReference(package.Identifier, obj.Identifier, ResourceStrings.GetString(60347)), false);
					modelStore.ReportReadError(package.Identifier, new MissingReferenceErrorInfo(ResourceStrings.GetString(60347), package.TargetIndex.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
				}
			}
		}
	}

	private void ApplySelection(IDictionary<int, ConnectorEntry2> packages, IDictionary<Identifier, int> packageIds, RecordStoreReader modelStore, string selection = null)
	{
		var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_package, string.IsNullOrEmpty(selection));
		if (string.IsNullOrEmpty(selection) == false)
		{
			sqlStatement = sqlStatement + ResourceStrings.GetString(59906) + selection;
		}

		SqlFactory.ExecuteQueryReadingFunc(sqlStatement, r =>
		{
			var id = r[ResourceStrings.GetString(63031)].ToInvariantString();
			var packageBuilder = new IntermediateObjectBuilder(id);
			MetaInfoBuilder meta = packageBuilder.MetaInfo;
			DbReaderExtensions.AddTableInfoTag(meta, Table);
			var tempPackageId = r[ResourceStrings.GetString(63023)].ToInvariantString();
			var tempParentId = r[ResourceStrings.GetString(62979)].ToInvariantString();
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(63006), r);
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(63012), r);
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(63001), r);
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(63097), r);
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(63087), r);
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(63074), r);
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(62992), r);
			DbReaderExtensions.AddStringFromReader(packageBuilder, ResourceStrings.GetString(63069), r);
			DbReaderExtensions.AddStringProperty(packageBuilder, ResourceStrings.GetString(62979), tempParentId);

			// If either id fails to parse, an UnexpectedTypeReadErrorInfo is recorded and the
			// lambda returns, so the package is not cached and its object is not added to the
			// model store.
			var isIntPackage = int.TryParse(tempPackageId, out int packageId);
			if (isIntPackage == false)
			{
				modelStore.AddError(packageBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(63023), tempPackageId, typeof(int), Category.Read));
				return;
			}

			var isInt = int.TryParse(tempParentId, out int parentId);
			if (isInt == false)
			{
				modelStore.AddError(packageBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(62979), tempParentId, typeof(int), Category.Read));
				return;
			}

			MetaInfoExtension.CalculateEaType(meta);
			// On a duplicate package id the first entry stays cached, while the later row's object
			// is still added to the model store.
			if (packages.ContainsKey(packageId) == false)
			{
				packages.Add(packageId, new ConnectorEntry2(packageBuilder.Identifier, packageId, parentId));
				packageIds.Add(packageBuilder.Identifier, packageId);
			}
			modelStore.AddToModelStore(packageBuilder.ToIntermediateObject());
		});
	}

	public static void MergePackages(TableCache tableCache, RecordStoreReader modelStore)
	{
		var elements = tableCache.PageEntries;
		var packages = tableCache.ConnectorEntries;

		if (elements == null)
		{
			throw new ArgumentException(ResourceStrings.GetString(59904));
		}

		if (packages == null)
		{
			throw new ArgumentException(ResourceStrings.GetString(60059));
		}

		// Merging runs first because it adds the package identifiers of merged packages to
		// PageIdsByKey, so the loop below leaves those packages without the fixed properties.
		MergePackageElements(tableCache, modelStore);

		foreach (var package in packages.Values)
		{
			// Root packages always receive the five fixed properties. A non-root package receives
			// them only when no page entry maps to its identifier, and that case is also logged.
			if (package.TargetIndex == 0)
			{
				IIntermediateObject rootPackage = modelStore.GetModelObject(package.Identifier);
				rootPackage = DbReaderExtensions.AddStringPropertyFluent(rootPackage, ResourceStrings.GetString(62742), "");
				rootPackage = DbReaderExtensions.AddStringPropertyFluent(rootPackage, ResourceStrings.GetString(62764), ResourceStrings.GetString(62758));
				rootPackage = DbReaderExtensions.AddStringPropertyFluent(rootPackage, ResourceStrings.GetString(62736), "");
				rootPackage = DbReaderExtensions.AddStringPropertyFluent(rootPackage, ResourceStrings.GetString(62773), "");
				rootPackage = DbReaderExtensions.AddStringPropertyFluent(rootPackage, ResourceStrings.GetString(62751), "");
				modelStore.AddToModelStore(rootPackage);
				continue;
			}

			if (tableCache.PageIdsByKey.ContainsKey(package.Identifier) == false)
			{
				IIntermediateObject packageObject = modelStore.GetModelObject(package.Identifier);
				packageObject = DbReaderExtensions.AddStringPropertyFluent(packageObject, ResourceStrings.GetString(62742), "");
				packageObject = DbReaderExtensions.AddStringPropertyFluent(packageObject, ResourceStrings.GetString(62764), ResourceStrings.GetString(62758));
				packageObject = DbReaderExtensions.AddStringPropertyFluent(packageObject, ResourceStrings.GetString(62736), "");
				packageObject = DbReaderExtensions.AddStringPropertyFluent(packageObject, ResourceStrings.GetString(62773), "");
				packageObject = DbReaderExtensions.AddStringPropertyFluent(packageObject, ResourceStrings.GetString(62751), "");
				modelStore.AddToModelStore(packageObject);
				Log.LogInformation(ResourceStrings.GetString(62725), package.Identifier);
			}
		}
	}

	/// <summary>
	/// Pairs each page entry with the package whose id equals the entry's Offset, skipping Offsets
	/// of 0 and -1 and any Offset with no package. A pair is merged only when the identifiers
	/// differ, and that mismatch is also recorded as a GuidMismatchErrorInfo on the package;
	/// matching identifiers need no action.
	/// </summary>
	private static void MergePackageElements(TableCache tableCache, RecordStoreReader modelStore)
	{
		var elementsToMerge = new Dictionary<DiagramEntry, ConnectorEntry2>();
		var mergedElementIds = new HashSet<Identifier>();

		foreach (var element in tableCache.PageEntries)
		{
			if (element.Value.Offset != 0 && element.Value.Offset != -1 && tableCache.ConnectorEntries.ContainsKey(element.Value.Offset))
			{
				ConnectorEntry2 package = tableCache.ConnectorEntries[element.Value.Offset];
				if (package.Identifier != element.Value.Identifier)
				{
					modelStore.AddError(package.Identifier, new GuidMismatchErrorInfo(element.Value.Identifier));
					mergedElementIds.Add(element.Value.Identifier);
					elementsToMerge.Add(element.Value, package);
				}
			}
		}

		foreach (var pair in elementsToMerge)
		{
			// Both objects are tagged with the element's identifier. The merged builder starts
			// from the element object and adds or updates every package property, so a package
			// property with the same name and namespace replaces the element's value.
			IIntermediateObject packageObject = modelStore.GetObject(pair.Value.Identifier);
			packageObject = packageObject.WithMetaTag(ResourceStrings.GetString(62539), (string)pair.Key.Identifier);
			IIntermediateObject elementObject = modelStore.GetObject(pair.Key.Identifier);
			elementObject = elementObject.WithMetaTag(ResourceStrings.GetString(62539), (string)pair.Key.Identifier);
			IntermediateObjectBuilder mergedBuilder = elementObject.ToBuilder();

			foreach (var property in packageObject.PropertyBag)
			{
				mergedBuilder.AddOrUpdateProperty(property.Name, property.Namespace, property.Value, (string)null);
			}

			modelStore.AddToModelStore(packageObject);
			// Every merged element was added to this set, so the element object is removed
			// here; the merged object is stored under the package identifier instead.
			if (mergedElementIds.Contains(elementObject.Identifier))
			{
				modelStore.RemoveFromModelStore(elementObject);
			}
			modelStore.AddToModelStore(mergedBuilder.ToIntermediateObject().WithIdentifier(pair.Value.Identifier));

			// The page index is moved from the element identifier to the package identifier,
			// keeping the entry's Width as its value, and the page entry itself is renamed, so
			// MergePackages and later users of the page cache see the package identifier. For
			// example, an entry with Offset 12, identifier A and Width 40, paired with package 12
			// of identifier B, leaves PageIdsByKey with B mapped to 40 and no A, and sets the
			// entry's Identifier to B.
			tableCache.PageIdsByKey.Remove(pair.Key.Identifier);
			if (tableCache.PageIdsByKey.ContainsKey(pair.Value.Identifier))
			{
				tableCache.PageIdsByKey[pair.Value.Identifier] = pair.Key.Width;
			}
			else
			{
				tableCache.PageIdsByKey.Add(pair.Value.Identifier, pair.Key.Width);
			}

			pair.Key.Identifier = pair.Value.Identifier;
			Log.LogTrace(ResourceStrings.GetString(62639));
		}
	}
}
