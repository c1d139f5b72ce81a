/*
 * Joins the SysML and UML writer lists into one base sequence and one extra sequence, with SysML
 * writers first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts.ModelReaders;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;
internal sealed class WholeModelReader : RecordStoreReader, IEaDbReader, IModelReader, IDisposable
{
    internal static IEnumerable<ITableCacheWriter> UnionBaseItems(ISqlFactory sqlFactory)
    {
        // Union yields the SysML writers, then the UML ones, and skips any item the default
        // equality comparer finds equal to one already yielded. Separately built instances survive
        // unless their type defines equality.
        return SysMlModelReader.ReadSysMlBaseItems(sqlFactory).Union(UmlModelReader.ReadUmlBaseItems(sqlFactory));
    }

    internal static IEnumerable<ITableCacheWriter> UnionExtraItems(ISqlFactory sqlFactory)
    {
        return SysMlModelReader.ReadSysMlExtraItems(sqlFactory).Union(UmlModelReader.ReadUmlExtraItems(sqlFactory));
    }
}
