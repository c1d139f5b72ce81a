/*
 * Loads the operation table into intermediate objects and into two lookup maps in the shared
 * TableCache, then resolves each operation's Left and Right ids against the cached diagram
 * entries. CacheTableEntries fills FeatureEntries (numeric id to entry) and FeatureIdsByKey
 * (identifier to numeric id) while adding each valid row to the model store, and the presence
 * reader resolves its references through FeatureEntries. RestoreTableEntries must run afterwards
 * and also needs PageEntries to be set. An id that points to no entry is linked to a LostAndFound
 * surrogate, so the reference still has a target, and a read error is reported.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
using MelteBex.WeltaTro.ModelReaders;

internal sealed class OperationReader : TableReaderBase, ITableCacheWriter
{
	internal OperationReader(ISqlFactory sqlFactory)
		: base(EaTable.t_operation, sqlFactory)
	{
	}

	public void CacheTableEntries(TableCache tableContent, RecordStoreReader modelReader)
	{
		// Both maps are attached to the cache before the query fills them, so they are filled in
		// place.
		Dictionary<int, PortEntry> operations = new Dictionary<int, PortEntry>();
		tableContent.FeatureEntries = operations;

		Dictionary<Identifier, int> operationsByGuid = new Dictionary<Identifier, int>();
		tableContent.FeatureIdsByKey = operationsByGuid;

		LoadDependentTableContent(operations, operationsByGuid, modelReader);
	}

	public override void RestoreTableEntries(TableCache tableContent, RecordStoreReader modelReader)
	{
		Dictionary<int, PortEntry> operations = tableContent.FeatureEntries;
		Dictionary<int, DiagramEntry> pages = tableContent.PageEntries;

		// Each guard fails when the matching cache pass has not filled its map on this cache.
		if (operations == null)
		{
			throw new ArgumentException(ResourceStrings.GetString(58079));
		}

		if (pages == null)
		{
			throw new ArgumentException(ResourceStrings.GetString(60791));
		}

		foreach (PortEntry op in operations.Values)
		{
			// A Left of 0 or -1 counts as not set, and unlike Right, a missing Left is still an
			// error that gets a surrogate reference.
			if (op.Left != 0 && op.Left != -1)
			{
				if (pages.TryGetValue(op.Left, out DiagramEntry leftEntry))
				{
					modelReader.AddReferenceToModel(new IntermediateReference(op.Identifier, leftEntry.Identifier, ResourceStrings.GetString(60818)), false);
				}
				else
				{
					// The id has no page entry, so the reference points at a surrogate class
					// object instead and the dangling id is reported as an error.
					IIntermediateObject brokenReference = LostAndFound.Instance.GetSurrogate(AllUmlTypes.UmlClass);
					modelReader.AddReferenceToModel(new IntermediateReference(op.Identifier, ((IReadOnlyIntermediateObject)brokenReference).Identifier, ResourceStrings.GetString(60818)), false);
					modelReader.ReportReadError(op.Identifier,
						new MissingReferenceErrorInfo(Category.Error, ResourceStrings.GetString(60818),
							op.Left.ToInvariantString()),
						this.SqlFactory.DbConnection.DataSource, ProviderName);
				}
			}
			else
			{
				// Left is not set at all, so the reference goes to a surrogate and a
				// reference-not-set error is reported.
				IIntermediateObject brokenReference = LostAndFound.Instance.GetSurrogate(AllUmlTypes.UmlClass);
				modelReader.AddReferenceToModel(new IntermediateReference(op.Identifier, ((IReadOnlyIntermediateObject)brokenReference).Identifier, ResourceStrings.GetString(60818)), false);
				modelReader.ReportReadError(op.Identifier,
					new ReferenceNotSetErrorInfo(Category.Error, ResourceStrings.GetString(60818),
						ResourceStrings.GetString(60812),
						ErrorCode.EaDb | ErrorCode.Reader),
					this.SqlFactory.DbConnection.DataSource, ProviderName);
			}

			// Right is optional: 0 or -1 adds nothing and reports nothing, and a dangling Right id
			// is only a warning, although it still gets a surrogate reference.
			if (op.Right != 0 && op.Right != -1)
			{
				if (pages.TryGetValue(op.Right, out DiagramEntry rightEntry))
				{
					modelReader.AddReferenceToModel(new IntermediateReference(op.Identifier, rightEntry.Identifier, ResourceStrings.GetString(60925)), false);
				}
				else
				{
					IIntermediateObject brokenReference = LostAndFound.Instance.GetSurrogate(AllUmlTypes.UmlClass);
					modelReader.AddReferenceToModel(new IntermediateReference(op.Identifier, ((IReadOnlyIntermediateObject)brokenReference).Identifier, ResourceStrings.GetString(60925)), false);
					modelReader.ReportReadError(op.Identifier,
						new MissingReferenceErrorInfo(Category.Warning,
							ResourceStrings.GetString(60925), op.Right.ToInvariantString()),
						this.SqlFactory.DbConnection.DataSource, ProviderName);
				}
			}
		}
	}

	private void LoadDependentTableContent(IDictionary<int, PortEntry> operations, IDictionary<Identifier, int> operationsByGuid,
		RecordStoreReader modelReader, string where = null)
	{
		// Without a filter the factory statement is used unchanged; CacheTableEntries calls this
		// method without one.
		string sqlQuery = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_operation, string.IsNullOrEmpty(where));
		if (!string.IsNullOrEmpty(where))
		{
			sqlQuery = sqlQuery + ResourceStrings.GetString(60918) + where;
		}

		this.SqlFactory.ExecuteQueryReadingFunc(sqlQuery, delegate(IDataReader record)
		{
			// The row's identifier is read directly from a column, unlike presence rows, whose
			// identifiers are generated.
			string guid = record[ResourceStrings.GetString(60506)].ToInvariantString();

			IntermediateObjectBuilder opBuilder = new IntermediateObjectBuilder((Identifier)guid);
			string infoTag = record[ResourceStrings.GetString(60642)].ToInvariantString();
			string myTypeStr = record[ResourceStrings.GetString(60596)].ToInvariantString();
			string classifierTypeStr = record[ResourceStrings.GetString(60584)].ToInvariantString();
			string classifierStr = record[ResourceStrings.GetString(60551)].ToInvariantString();

			MetaInfoBuilder miBuilder = opBuilder.MetaInfo;

			DbReaderExtensions.AddTableInfoTag(miBuilder, Table);
			miBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(60642), infoTag);

			// Each listed column is copied as a string property, while the two values already read
			// into locals are added through AddStringProperty.
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60574), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60569), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60668), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60662), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60656), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60651), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61223), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61214), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61202), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61192), record);
			DbReaderExtensions.AddStringProperty(opBuilder, ResourceStrings.GetString(60642), infoTag);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61186), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61239), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61231), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60631), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60624), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60491), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60480), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60611), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61244), record);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(60563), record);
			DbReaderExtensions.AddStringProperty(opBuilder, ResourceStrings.GetString(60551), classifierStr);
			DbReaderExtensions.AddStringFromReader(opBuilder, ResourceStrings.GetString(61209), record);

			// Both type fields are required, so if either is not an integer the whole row is
			// dropped and is neither cached nor added to the model store.
			if (!int.TryParse(myTypeStr, out int MyTypeInt))
			{
				((ModelReaderBase)modelReader).AddError(opBuilder.Identifier,
					new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(60596), myTypeStr, typeof(int), Category.Error));
				return;
			}

			if (!int.TryParse(classifierTypeStr, out int classifierType))
			{
				((ModelReaderBase)modelReader).AddError(opBuilder.Identifier,
					new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(60584),
						classifierTypeStr, typeof(int), Category.Error));
				return;
			}

			// The classifier is optional: an empty value stays -1 and "42" becomes 42, while a
			// non-numeric value only raises a warning and TryParse leaves classifierInt at 0
			// rather than -1.
			int classifierInt = -1;
			if (!string.IsNullOrEmpty(classifierStr))
			{
				if (!int.TryParse(classifierStr, out classifierInt))
				{
					((ModelReaderBase)modelReader).AddError(opBuilder.Identifier,
						new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(60551), classifierStr, typeof(int), Category.Warning));
				}
			}

			miBuilder.CalculateEaType();

			PortEntry eaOperation = new PortEntry(opBuilder.Identifier, MyTypeInt, classifierType, classifierInt);
			// Dictionary.Add throws ArgumentException if two rows carry the same numeric id.
			operations.Add(MyTypeInt, eaOperation);

			// On a repeated identifier the first mapping is kept and an error is reported, but the
			// row is still cached by numeric id above and is still offered to the model store.
			if (!operationsByGuid.ContainsKey(opBuilder.Identifier))
			{
				operationsByGuid.Add(opBuilder.Identifier, MyTypeInt);
			}
			else
			{
				modelReader.ReportReadError(opBuilder.Identifier,
					new DuplicateGuidErrorInfo(ResourceStrings.GetString(61310),
						ErrorCode.Reader | ErrorCode.EaDb),
					SqlFactory.DbConnection.DataSource, ProviderName);
			}

			// A false result from the store is recorded as a duplicate-identifier error against
			// this row.
			if (!modelReader.AddToModelStore(opBuilder.ToIntermediateObject()))
			{
				((ModelReaderBase)modelReader).AddError(opBuilder.Identifier, new DuplicateGuidErrorInfo(ProviderName, ErrorCode.DuplicateGuid));
			}
		});
	}
}
