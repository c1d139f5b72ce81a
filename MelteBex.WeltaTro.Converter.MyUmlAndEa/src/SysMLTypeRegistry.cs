/*
 * Holds a shared registry of SysML type sets and maps. BuildTableMap assigns every enum value a
 * database table: excluded types go to the connector table, and all others go to the object table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MySysML2;

internal partial class SysMLTypeRegistry
{
    private static readonly SysMLTypeRegistry defaultInstance = new Lazy<SysMLTypeRegistry>(new SysMLTypeRegistry()).Value;

    public static string PrimaryName = "";

    public static string SecondaryName = "";

    private readonly IReadOnlySet<AllSysMLTypes> supportedTypes;

    private readonly IReadOnlySet<AllSysMLTypes> structuralTypes;

    private readonly IReadOnlyDictionary<AllSysMLTypes, EaTable> tableMap;

    private readonly IReadOnlySet<AllSysMLTypes> excludedTypes;

    private readonly IReadOnlyDictionary<string, string> labelMap;

    public static SysMLTypeRegistry Default => defaultInstance;

    public IReadOnlySet<AllSysMLTypes> SupportedTypes => supportedTypes;

    public IReadOnlySet<AllSysMLTypes> StructuralTypes => structuralTypes;

    public IReadOnlyDictionary<AllSysMLTypes, EaTable> TableMap => tableMap;

    public IReadOnlySet<AllSysMLTypes> ExcludedTypes => excludedTypes;

    public IReadOnlyDictionary<string, string> LabelMap => labelMap;

    private Dictionary<AllSysMLTypes, EaTable> BuildTableMap()
    {
        var result = new Dictionary<AllSysMLTypes, EaTable>();
        // OfType turns the untyped array from Enum.GetValues into the enum type, giving one entry
        // per returned value.
        foreach (AllSysMLTypes sysMLType in Enum.GetValues(typeof(AllSysMLTypes)).OfType<AllSysMLTypes>())
        {
            EaTable table = EaTable.t_object;
            // ExcludedTypes must be set before this runs, since it decides each type's table.
            if (ExcludedTypes.Contains(sysMLType))
            {
                table = EaTable.t_connector;
            }

            result.Add(sysMLType, table);
        }

        return result;
    }
}
