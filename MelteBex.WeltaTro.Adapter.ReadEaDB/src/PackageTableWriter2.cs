/*
 * Builds the column mappings that write package data into two related tables, the provider table
 * (ProviderName) and a secondary table, and prepares each write's column list for them. The
 * constructor fills ColumnMaps and SecondaryColumnMaps once with a fixed set of entries. The
 * protected overrides are hooks for EaDbTableWriter: BuildConditions picks the guid that matches
 * rows in each table, and AddTableColumns rewrites values and turns referenced guids into package
 * ids. OnAddColumns adds missing id columns, and AddPostColumns sets one more integer column on
 * the secondary table. Secondary-table rows are kept only when GetOwnerGuid returns a non-empty
 * value. AddPostColumns reads ReadingTimeout, which MarkInitialized sets.
 */
using System;
using System.Collections.Generic;

using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts.Extensions;

internal class PackageTableWriter2 : EaDbTableWriter, ISqlWriteCache
{
	/// <summary>
	/// Resolved once, when the type is first used, and shared by all instances. Every secondary
	/// mapping, condition, id column and the final RemoveAll filter compare against this exact
	/// string, so they must all use this field.
	/// </summary>
	private static string secondaryTableName = ResourceStrings.GetString(49311);

	public PackageTableWriter2(ISqlFactory sqlFactory)
		: base(sqlFactory, ResourceStrings.GetString(45789))
	{
		// Both lists are filled only here, so every instance starts with the same fixed mappings
		// before any write.
		AddColumnMappings();
		AddSecondaryColumnMappings();
	}

	private void AddColumnMappings()
	{
		// This is the only provider entry with both a reference name and a default. It uses the
		// six-argument overload.
		Add(ProviderName, ResourceStrings.GetString(48385), EaDbDataType.Integer, ResourceStrings.GetString(48503), false, ResourceStrings.GetString(48497));

		// These calls use the five-argument overload and never set DefaultValue, so it keeps
		// ColumnMapItem's initial value. The secondary rows below pass "" explicitly instead.
		Add(ProviderName, ResourceStrings.GetString(48242), EaDbDataType.String, "", true);
		Add(ProviderName, ResourceStrings.GetString(48225), EaDbDataType.String, "", false);
		Add(ProviderName, ResourceStrings.GetString(48200), EaDbDataType.String, "", true);
		Add(ProviderName, ResourceStrings.GetString(48938), EaDbDataType.String, "", true);
		Add(ProviderName, ResourceStrings.GetString(48922), EaDbDataType.String, "", true);
		Add(ProviderName, ResourceStrings.GetString(48908), EaDbDataType.String, "", true);
		Add(ProviderName, ResourceStrings.GetString(48606), EaDbDataType.String, "", true);
		Add(ProviderName, ResourceStrings.GetString(48264), EaDbDataType.String, "", true);
		Add(ProviderName, ResourceStrings.GetString(48379), EaDbDataType.String, "", true);

		// All of these integer columns share one default string and do not use DBNull when empty.
		Add(ProviderName, ResourceStrings.GetString(49054), EaDbDataType.Integer, "", false, ResourceStrings.GetString(48497));
		Add(ProviderName, ResourceStrings.GetString(48730), EaDbDataType.Integer, "", false, ResourceStrings.GetString(48497));
		Add(ProviderName, ResourceStrings.GetString(49030), EaDbDataType.Integer, "", false, ResourceStrings.GetString(48497));
		Add(ProviderName, ResourceStrings.GetString(49023), EaDbDataType.Integer, "", false, ResourceStrings.GetString(48497));
		Add(ProviderName, ResourceStrings.GetString(49011), EaDbDataType.Integer, "", false, ResourceStrings.GetString(48497));
		Add(ProviderName, ResourceStrings.GetString(48996), EaDbDataType.Integer, "", false, ResourceStrings.GetString(48497));
		Add(ProviderName, ResourceStrings.GetString(48567), EaDbDataType.Integer, "", true, "");
		// The two DateTime columns share a different default. Both tables repeat the same pair at
		// the end.
		Add(ProviderName, ResourceStrings.GetString(48548), EaDbDataType.DateTime, "", false, ResourceStrings.GetString(48524));
		Add(ProviderName, ResourceStrings.GetString(48637), EaDbDataType.DateTime, "", false, ResourceStrings.GetString(48524));

		// Several column names here also appear for the provider table (the same resource ids as
		// 48242, 48606, 48567, 48548 and 48637). Items are therefore told apart by TableName
		// together with ColumnName, which is why lookups such as ContainsMapItem take both.
		Add(secondaryTableName, ResourceStrings.GetString(48713), EaDbDataType.Integer, ResourceStrings.GetString(48503), false, ResourceStrings.GetString(48497));
		Add(secondaryTableName, ResourceStrings.GetString(48825), EaDbDataType.Integer, ResourceStrings.GetString(48503), false, ResourceStrings.GetString(48497));
		Add(secondaryTableName, ResourceStrings.GetString(48805), EaDbDataType.String, ResourceStrings.GetString(48798), true);
		Add(secondaryTableName, ResourceStrings.GetString(48980), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48962), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(49070), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48167), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48149), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48130), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48309), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48298), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48281), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48458), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48451), EaDbDataType.String, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48573), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48495), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48488), EaDbDataType.Integer, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48476), EaDbDataType.Integer, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48341), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48242), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48950), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48624), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48606), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48598), EaDbDataType.Integer, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48591), EaDbDataType.String, "", false, ResourceStrings.GetString(48579));
		Add(secondaryTableName, ResourceStrings.GetString(48187), EaDbDataType.String, "", false);
		Add(secondaryTableName, ResourceStrings.GetString(48567), EaDbDataType.Integer, "", true, "");
		Add(secondaryTableName, ResourceStrings.GetString(48363), EaDbDataType.String, "", false, "");
		Add(secondaryTableName, ResourceStrings.GetString(48548), EaDbDataType.DateTime, "", false, ResourceStrings.GetString(48524));
		Add(secondaryTableName, ResourceStrings.GetString(48637), EaDbDataType.DateTime, "", false, ResourceStrings.GetString(48524));
	}

	private void AddSecondaryColumnMappings()
	{
		// SecondaryColumnMaps is a separate list with its own five-argument Add. No default value
		// is passed for any of these entries.
		SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(48035), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(48073), EaDbDataType.Integer, "", true);
		SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(47828), EaDbDataType.DateTime, ResourceStrings.GetString(48007), false);
		SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(48020), EaDbDataType.DateTime, ResourceStrings.GetString(48007), false);

		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(48127), EaDbDataType.String, "", false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(50470), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(50454), EaDbDataType.String, "", false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(48068), EaDbDataType.Integer, ResourceStrings.GetString(48095), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47619), EaDbDataType.Integer, ResourceStrings.GetString(48095), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(50441), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(50620), EaDbDataType.Integer, ResourceStrings.GetString(48095), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47816), EaDbDataType.Integer, ResourceStrings.GetString(50493), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(50491), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47856), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47849), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47760), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47747), EaDbDataType.String, "", true);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47842), EaDbDataType.String, "", true);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47836), EaDbDataType.String, "", false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47788), EaDbDataType.String, "", false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47776), EaDbDataType.Integer, ResourceStrings.GetString(48022), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(48115), EaDbDataType.Integer, ResourceStrings.GetString(48095), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(48073), EaDbDataType.Integer, "", true);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47729), EaDbDataType.String, ResourceStrings.GetString(47717), true);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47696), EaDbDataType.String, ResourceStrings.GetString(47680), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(47828), EaDbDataType.DateTime, ResourceStrings.GetString(48007), false);
		SecondaryColumnMaps.Add(secondaryTableName, ResourceStrings.GetString(48020), EaDbDataType.DateTime, ResourceStrings.GetString(48007), false);
	}

	protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string ownerGuid)
	{
		// Example: if the tag holds a non-empty guid, the secondary condition uses it. If the tag
		// is null or empty, both conditions fall back to IdContainer.Guid.
		var diagramGuid = properties.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(51174));
		string mxDiagramGuid;
		if (!string.IsNullOrEmpty(diagramGuid))
			mxDiagramGuid = diagramGuid;
		else
			mxDiagramGuid = properties.IdContainer.Guid;

		// Both conditions filter on the same column name, one condition per table. Only the value
		// for the secondary table can differ.
		return new List<EaDbCondition>
		{
			new EaDbCondition {Column = ResourceStrings.GetString(51153), Columntype = EaDbDataType.String, TableName = ProviderName, Value = properties.IdContainer.Guid},
			new EaDbCondition {Column = ResourceStrings.GetString(51153), Columntype = EaDbDataType.String, TableName = secondaryTableName, Value = mxDiagramGuid}
		};
	}

	protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList mappingList, bool fullColumnList)
	{
		// Values in these eight columns are rewritten for items of either table. A value that
		// equals one fixed string in any letter case becomes another fixed string. Values matching
		// neither string are left as they are.
		var ptvKey = new List<string>
		{
			ResourceStrings.GetString(51145), ResourceStrings.GetString(51136), ResourceStrings.GetString(50745), ResourceStrings.GetString(50738),
			ResourceStrings.GetString(50731), ResourceStrings.GetString(50718), ResourceStrings.GetString(50708), ResourceStrings.GetString(50701)
		};

		// The guid columns are added only for a partial column list. Both tables use the same
		// column name.
		if (!fullColumnList)
		{
			AddGuidColumn(properties, mappingList, secondaryTableName, ResourceStrings.GetString(50694));
			AddGuidColumn(properties, mappingList, ProviderName, ResourceStrings.GetString(50694));
		}

		foreach (var item in mappingList)
		{
			if (ptvKey.Contains(item.ColumnName))
			{
				if (item.Value.Equals(ResourceStrings.GetString(50802), StringComparison.OrdinalIgnoreCase))
					item.Value = ResourceStrings.GetString(50787);
				else if (item.Value.Equals(ResourceStrings.GetString(50775), StringComparison.OrdinalIgnoreCase))
					item.Value = ResourceStrings.GetString(50760);
			}

			// String.Equals here is ordinal and case-sensitive, so only an exact match of the
			// reference name takes this branch.
			if (item.ReferenceName.Equals(ResourceStrings.GetString(50877)))
			{
				if (item.TableName.Equals(secondaryTableName))
				{
					if (item.ColumnName.Equals(ResourceStrings.GetString(50866)))
					{
						// The package lookup is tried first. The diagram lookup runs only if it
						// returns null, because of ??. GetPackageId receives the same fixed
						// fallback string that column 50833 is given below.
						var guidResolver = SqlFactory.ResolveDbIdsForOwnerGuid(item.Value, EaTable.Package, true) ??
										   SqlFactory.ResolveDbIdsForOwnerGuid(item.Value, EaTable.Diagram, false);
						item.Value = guidResolver.GetPackageId(ResourceStrings.GetString(50787));
					}
					else if (item.ColumnName.Equals(ResourceStrings.GetString(50833)))
					{
						// This column is always overwritten with the fixed value, whatever the
						// incoming value was.
						item.Value = ResourceStrings.GetString(50787);
					}
				}
				else if (item.TableName.Equals(ProviderName))
				{
					if (item.ColumnName.Equals(ResourceStrings.GetString(50937)))
					{
						// When there is no owner guid, no lookup is made and the column gets the
						// fixed fallback value.
						var diagramPackageGuid = GetOwnerGuid(properties);
						if (string.IsNullOrEmpty(diagramPackageGuid))
						{
							item.Value = ResourceStrings.GetString(50787);
						}
						else
						{
							var guidResolver = SqlFactory.ResolveDbIdsForOwnerGuid(item.Value, EaTable.Package, true) ??
											   SqlFactory.ResolveDbIdsForOwnerGuid(item.Value, EaTable.Diagram, false);
							item.Value = guidResolver.GetPackageId(ResourceStrings.GetString(50787));
						}
					}
				}
			}
			else
			{
				// Only these two columns get a fixed value when they are null or empty. Any other
				// column keeps its value.
				if (item.ColumnName.Equals(ResourceStrings.GetString(50916)) || item.ColumnName.Equals(ResourceStrings.GetString(50898)))
					if (string.IsNullOrEmpty(item.Value))
						item.Value = ResourceStrings.GetString(49464);
			}
		}

		// This runs after the loop, so any values just computed for secondary rows are thrown away
		// when there is no owner guid. It matches OnAddColumns, which skips the secondary id in
		// the same case.
		if (string.IsNullOrEmpty(GetOwnerGuid(properties)))
			mappingList.RemoveAll(fr => fr.TableName == secondaryTableName);
	}

	protected override void MarkInitialized()
	{
		// Each property gets the maximum value of one column, read from its own table through
		// SqlFactory.
		ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(49232));
		WritingTimeout = SqlFactory.GetMaxValue(secondaryTableName, ResourceStrings.GetString(49221));
		// This is set only after both queries return. If either query throws, the writer stays
		// uninitialized.
		isInitialized = true;
	}

	protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList mappingList)
	{
		// The ContainsMapItem check keeps a second provider id column from being added when one is
		// already in the list.
		if (!mappingList.ContainsMapItem(ProviderName, ResourceStrings.GetString(49339)))
			AddIdColumn(mappingList, ProviderName, ResourceStrings.GetString(49339));

		// The secondary id column is added only when there is an owner guid. This uses the same
		// test that AddTableColumns uses to drop secondary rows.
		if (!string.IsNullOrEmpty(GetOwnerGuid(properties)))
		{
			if (!mappingList.ContainsMapItem(secondaryTableName, ResourceStrings.GetString(49328)))
				AddIdColumn(mappingList, secondaryTableName, ResourceStrings.GetString(49328));
		}
	}

	protected override void AddPostColumns(TableWriterProperties properties, ColumnMapList mappingList)
	{
		string value;
		// With the Oracle factory, the value comes from ReadingTimeout, set in MarkInitialized and
		// converted by ToInvariantString. Other factories look up the intermediate object's
		// package id with a null fallback, so the result may be null or empty.
		if (SqlFactory is SqlOracleFactory)
		{
			value = ReadingTimeout.ToInvariantString();
		}
		else
		{
			var resolver = SqlFactory.ResolveDbIdsForOwnerGuid(properties.WriteTask.IntermediateObjectGuid.Id, EaTable.Package, false);
			value = resolver.GetPackageId(null);
		}

		// A null or empty value leaves the list unchanged.
		if (!string.IsNullOrEmpty(value))
		{
			if (!mappingList.ContainsMapItem(secondaryTableName, ResourceStrings.GetString(49318)))
			{
				// The column is added once as a non-nullable integer. The return skips the update,
				// which is used only when the column already exists.
				mappingList.Add(new ColumnMapItem
				{
					TableName = secondaryTableName,
					ColumnName = ResourceStrings.GetString(49318),
					ColumnType = EaDbDataType.Integer,
					UseDbNullIfEmpty = false,
					Value = value
				});
				return;
			}

			mappingList.UpdateItemValue(secondaryTableName, ResourceStrings.GetString(49318), value);
		}
	}

	/// <summary>
	/// This overload leaves DefaultValue at ColumnMapItem's initial value.
	/// </summary>
	private void Add(string tableName, string columnName, EaDbDataType type, string referenceName, bool useDbNullIfEmpty)
	{
		ColumnMaps.Add(new ColumnMapItem
		{
			TableName = tableName,
			ColumnName = columnName,
			ColumnType = type,
			UseDbNullIfEmpty = useDbNullIfEmpty,
			ReferenceName = referenceName
		});
	}

	/// <summary>
	/// This overload sets DefaultValue explicitly, even when the caller passes "".
	/// </summary>
	private void Add(string tableName, string columnName, EaDbDataType type, string referenceName, bool useDbNullIfEmpty, string defaultValue)
	{
		ColumnMaps.Add(new ColumnMapItem
		{
			TableName = tableName,
			ColumnName = columnName,
			ColumnType = type,
			DefaultValue = defaultValue,
			UseDbNullIfEmpty = useDbNullIfEmpty,
			ReferenceName = referenceName
		});
	}
}
