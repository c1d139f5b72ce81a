/*
 * Loads package rows from the package table into intermediate objects and builds two lookups,
 * numeric package id to PackageInfo and identifier to id, which are then stored on the TableCache.
 * After loading, each non-root package gets a parent reference; if the parent id is not among the
 * loaded packages, the reference points to a LostAndFound surrogate and an error is recorded.
 * ResolveParentIdTriggers runs later against the same cache and needs both IdToPackage and
 * IdToObject filled. It first folds object rows that represent a package under a different
 * identifier into that package. It then marks root packages, and packages with no object entry,
 * with the parent-id trigger properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Utils;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using NLog;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class PackagesTableReader : TableReaderBase, ITableReader
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// The base receives the invariant string of EaTable.t_package as this reader's table name.
        /// </summary>
        internal PackagesTableReader(ISqlFactory sqlFactory) : base( EaTable.t_package.ToInvariantString(), sqlFactory)
        {
            
        }

        /// <summary>
        /// Fresh maps are filled and placed on the cache before any parent lookup. A row rejected
        /// on parse is absent from both maps, so its children take the surrogate path below.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var nameToId = new Dictionary<Identifier, int>();
            var idToPackage = new Dictionary<int, PackageInfo>();
            ReadAllTableEntries(idToPackage, nameToId, reader);
            tableCache.NameToPackageId = nameToId;
            tableCache.IdToPackage = idToPackage;

            foreach (var packageInfo in idToPackage.Values) //do not try to resolve top level package
            {
                if (packageInfo.ParentId == 0) { continue; }
                // A parent id that is neither 0 nor a loaded package is redirected to a Package
                // surrogate so the reference still has a target. For example, ParentId 17 takes
                // this path when there is no row 17, or when row 17 was dropped on parse. The
                // error keeps the original number together with the data source and table.
                if (!idToPackage.TryGetValue(packageInfo.ParentId, out var parent))
                {
                    var missingParent = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                    reader.AddIntermediateReference(new IntermediateReference(packageInfo.Identifier, missingParent.Identifier, XmlNames.attr_ParentID)); 
                    reader.AddError(packageInfo.Identifier, new MissingReferenceErrorInfo(XmlNames.attr_ParentID, packageInfo.ParentId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);  
                    continue; 
                }
                reader.AddIntermediateReference(new IntermediateReference(packageInfo.Identifier, parent.Identifier, XmlNames.attr_ParentID));      
            }
        }

        /// <summary>
        /// Only logs a warning; packages get their parent references in the public
        /// ReadAllTableEntries instead.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            Logger.Warn("Ignoring Guid-Id resolution for packages because it is not expected.");
        }

        /// <summary>
        /// With packageId null or empty the whole table is queried; otherwise a where clause limits
        /// it to one Package_ID. Each returned row is handled by the local function below, which
        /// writes into the two maps passed in.
        /// </summary>
        private void ReadAllTableEntries(IDictionary<int, PackageInfo> idToPackage, IDictionary<Identifier, int> nameToId, EaDbReaderBase reader,
            string packageId = null)
        {
            // The second argument is true exactly when no single-package filter is appended.
            string sqlStatement =
                SqlFactory.ProvideSqlStatement(SqlStatements.t_package, string.IsNullOrEmpty(packageId));
            if (!string.IsNullOrEmpty(packageId))
            {
                // Parsing and re-formatting with the invariant culture means only an integer's
                // digits and sign reach the SQL text, e.g. "0042" becomes 42. Non-numeric text
                // throws FormatException before any query runs.
                sqlStatement += " where Package_ID=" + int.Parse(packageId, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            SqlFactory.ExecuteQueryReadingFunc(sqlStatement,
                IDataReaderAction);
            return;

            void IDataReaderAction(IDataReader dataReader)
            {               
                // The row's ea_guid text becomes the object's identifier, which is also the key
                // used in both maps.
                var intermediateObjectBuilder = new IntermediateObjectBuilder(dataReader[EaPropertyNamesConst.ea_guid].ToInvariantString());
                var metaInfoBuilder = intermediateObjectBuilder.MetaInfo;
                metaInfoBuilder.AddOrUpdateEaTable(EaTable.t_package);

                // Both ids are read as text first so they can be stored and reported as they are
                // before being checked as integers.
                var packageIdText = dataReader[EaPropertyNamesConst.ea_id].ToInvariantString();
                var parentIdText = dataReader[EaPropertyNamesConst.ea_ParentID].ToInvariantString();

                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_Name, dataReader);
                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_Guid, dataReader);
                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_Author, dataReader);
                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_CreationDate, dataReader);
                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_ModifiedDate, dataReader);
                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_Notes, dataReader);
                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_Version, dataReader);
                intermediateObjectBuilder.AddOrUpdateKnownProperty(ModelReaderNames.prop_TreePos, dataReader);
                // The raw parent id text is stored as a required property even when it later fails
                // to parse.
                intermediateObjectBuilder.AddOrUpdateRequiredProperty(EaPropertyNamesConst.ea_ParentID, parentIdText);

                // A row whose id or parent id is not an integer is reported and dropped: it gets
                // no map entries and no intermediate object, although the builder already holds
                // its properties.
                if (!int.TryParse(packageIdText, out var id))
                {
                    reader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(EaPropertyNamesConst.ea_id, packageIdText, typeof(int), Category.Error));
                    return;
                }
                if (!int.TryParse(parentIdText, out var parentId))
                {
                    reader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo(EaPropertyNamesConst.ea_ParentID, parentIdText, typeof(int), Category.Error));
                    return;
                }
                metaInfoBuilder.CalculateEaType();

                var packageInfo = new PackageInfo(intermediateObjectBuilder.Identifier, id, parentId);
                // Dictionary.Add throws ArgumentException when two rows share an id or an
                // identifier, so such a duplicate stops the read instead of overwriting the
                // earlier row.
                idToPackage.Add(id, packageInfo);
                nameToId.Add(intermediateObjectBuilder.Identifier, id);

                reader.AddIntermediateObject(intermediateObjectBuilder.ToIntermediateObject());
            }
        }

        /// <summary>
        /// Throws ArgumentException when either IdToObject or IdToPackage is missing from the
        /// cache.
        /// </summary>
        internal void ResolveParentIdTriggers(TableCache tableCache, EaDbReaderBase ecl)
        {
            var idToObject = tableCache.IdToObject;
            var idToPackage = tableCache.IdToPackage;

            if (idToObject == null)
            {
                throw new ArgumentException("passed tableCache did not contain connector cache.");
            }
            if (idToPackage == null)
            {
                throw new ArgumentException("passed tableCache did not contain packages cache.");
            }
            
            // Must run before the loop. It moves IdentifierToObjectId entries from duplicate
            // object identifiers to package identifiers, so merged packages then count as having
            // an object entry and are skipped below.
            ReferenceDuplicatesOfSurrogatePackages(tableCache, ecl);

            foreach (var intermediateCache in idToPackage.Values)
            {
                IIntermediateObject resolvedObject;

                // A root package is fetched again from the reader, flagged to be ignored on merge,
                // and given the trigger value as its parent id. Its parent and owner fields are
                // cleared, and the object returned by the last call is stored back.
                if (intermediateCache.ParentId == 0)
                {
                    resolvedObject = ecl.GetIntermediateObject(intermediateCache.Identifier);

                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.LL_IgnoreOnMerge, string.Empty);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_ParentID, WellKnownValues.Triggers.TriggerParentIDToManage);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_ParentGuid, string.Empty);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_OwnerID, string.Empty);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_OwnerGuid, string.Empty);
                    
                    ecl.AddIntermediateObject(resolvedObject); 
                    continue;
                }
                
                // A non-root package with no object entry gets the same trigger treatment plus a
                // log line; packages that do have an object entry are left untouched here.
                if (!tableCache.IdentifierToObjectId.ContainsKey(intermediateCache.Identifier))
                {
                    resolvedObject =
                        ecl.GetIntermediateObject(intermediateCache.Identifier);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.LL_IgnoreOnMerge,
                        string.Empty);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_ParentID,
                        WellKnownValues.Triggers.TriggerParentIDToManage);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_ParentGuid,
                        string.Empty);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_OwnerID,
                        string.Empty);
                    resolvedObject = resolvedObject.AddOrUpdateKnownProperty(ModelReaderNames.prop_OwnerGuid,
                        string.Empty);

                    ecl.AddIntermediateObject(resolvedObject);

                    Logger.Info("Package {0} was no normal element. Ignoring errors in regards to ParentID Trigger", intermediateCache.Identifier);
                }
            }
        }

        /// <summary>
        /// Finds object rows whose RepresentedPackageId points at a loaded package with a different
        /// identifier and reports a GuidMismatchErrorInfo on that package. Each such pair is then
        /// merged so the package identifier carries the combined record and the object-id mapping.
        /// </summary>
        private void ReferenceDuplicatesOfSurrogatePackages(TableCache tableCache, EaDbReaderBase ecl)
        {
            var duplicates = new Dictionary<ObjectInfo, PackageInfo>();
            var mismatchedIdentifiers = new HashSet<Identifier>();

            foreach (var objectEntry in tableCache.IdToObject)
            {
                var representedPackageId = objectEntry.Value.RepresentedPackageId;
                // The values 0 and -1 are skipped, as are ids of packages that were not loaded.
                if (representedPackageId == 0 || representedPackageId == -1) { continue; }
                if (!tableCache.IdToPackage.ContainsKey(representedPackageId)) { continue; }

                var packageInfo = tableCache.IdToPackage[representedPackageId];
                // Matching identifiers already describe one record and need no merge.
                if (packageInfo.Identifier == objectEntry.Value.Identifier) { continue; }

                ecl.AddError(packageInfo.Identifier, new GuidMismatchErrorInfo(objectEntry.Value.Identifier));
                mismatchedIdentifiers.Add(packageInfo.Identifier);
                // Pairs are gathered first and changed in a second loop, so the cache entries read
                // here are not altered while this loop runs.
                duplicates.Add(objectEntry.Value, packageInfo);
            }

            foreach (var duplicate in duplicates)
            {
                // Both records are tagged with the object's own Id under the ReferencesSurrogateOf
                // meta tag.
                var packageObject = ecl.GetObject(duplicate.Value.Identifier);
                packageObject = packageObject.WithMetaTag(MetaTags.weltaTro_ReferencesSurrogateOf,
                    duplicate.Key.Identifier.Id);
                var resolvedObject = ecl.GetObject(duplicate.Key.Identifier);
                resolvedObject = resolvedObject.WithMetaTag(MetaTags.weltaTro_ReferencesSurrogateOf,
                    duplicate.Key.Identifier.Id);
                var builder = resolvedObject.ToBuilder();

                // Package properties are written over the object's properties, so on a clash the
                // package value wins, while properties only the object has are kept.
                foreach (var intermediateProperty in packageObject.PropertyBag)
                {
                    builder.AddOrUpdateProperty(intermediateProperty.Name, intermediateProperty.Namespace,
                        intermediateProperty.Value);
                }

                ecl.AddIntermediateObject(packageObject);
                // The object record stays in the model store when its identifier also belongs to
                // a package that receives a merged record.
                if (!mismatchedIdentifiers.Contains(resolvedObject.Identifier))
                {
                    ecl.RemoveFromModelStore(resolvedObject);
                }
                // The merged record is added under the package identifier, combining the object's
                // properties with the package's.
                ecl.AddIntermediateObject(builder.ToIntermediateObject().WithIdentifier(duplicate.Value.Identifier));
                // The object-id mapping moves from the object identifier to the package
                // identifier, overwriting any id already stored there. For example, object 305
                // with identifier X that represents package P ends as P → 305, and X has no entry.
                tableCache.IdentifierToObjectId.Remove(duplicate.Key.Identifier);
                if (tableCache.IdentifierToObjectId.ContainsKey(duplicate.Value.Identifier))
                {
                    tableCache.IdentifierToObjectId[duplicate.Value.Identifier] = duplicate.Key.ObjectId;
                }
                else
                {
                    tableCache.IdentifierToObjectId.Add(duplicate.Value.Identifier, duplicate.Key.ObjectId);
                }
                // The ObjectInfo is renamed as well, so later readers of IdToObject see the
                // package identifier.
                duplicate.Key.Identifier = duplicate.Value.Identifier;
                Logger.Trace("Replaced duplicate object of package by the package itself.");
            }
        }
    }
}
