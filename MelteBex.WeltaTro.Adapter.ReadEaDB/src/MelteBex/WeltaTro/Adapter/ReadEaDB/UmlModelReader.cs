/*
 * Supplies the writer lists for the UML part of the model: one package writer as the base list and
 * a long ordered list of extra writers. All of these writers are built on the same SQL factory and
 * cover stereotypes, cross-references, objects, attributes, operations, connectors, diagrams and
 * lookup tables.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts.ModelReaders;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;
internal sealed class UmlModelReader : RecordStoreReader, IEaDbReader, IModelReader, IDisposable
{
    /// <summary>
    /// This is the same kind of package writer as in the SysML base list, but each call builds a
    /// separate instance. A Union of the two lists therefore keeps both, unless that type defines
    /// its own equality.
    /// </summary>
    internal static IEnumerable<ITableCacheWriter> ReadUmlBaseItems(ISqlFactory sqlFactory)
    {
        yield return new PackageReader(sqlFactory);
    }
    /// <summary>
    /// Yields writers lazily in this sequence, so a consumer that restores them one after another,
    /// as the SysML LoadTableSets does, loads their tables in this order. Moving a line changes
    /// when its table is loaded relative to the others, and each enumeration creates new instances.
    /// </summary>
    internal static IEnumerable<ITableCacheWriter> ReadUmlExtraItems(ISqlFactory sqlFactory)
    {
        yield return new StereotypeReader(sqlFactory);
        yield return new XrefTableAdapter(sqlFactory);
        yield return new XrefSystemTableAdapter(sqlFactory);
        yield return new ObjectTableReader(sqlFactory);
        yield return new ObjectPropertyReader(sqlFactory);
        yield return new ObjectConstraintLoader(sqlFactory);
        yield return new ObjectFileLoader(sqlFactory);
        yield return new RequirementTableReader(sqlFactory);
        yield return new AttributeReader(sqlFactory);
        yield return new AttributeTagReader(sqlFactory);
        yield return new AttributeConstraintReader(sqlFactory);
        yield return new OperationReader(sqlFactory);
        yield return new OperationReader2(sqlFactory);
        yield return new OperationPresenceReader(sqlFactory);
        yield return new OperationParamReader(sqlFactory);
        yield return new ObjectReader(sqlFactory);
        yield return new ConnectorTableReader(sqlFactory);
        yield return new ConnectorTagReader(sqlFactory);
        yield return new ConnectorTableLoader(sqlFactory);
        yield return new DiagramReader(sqlFactory);
        yield return new DiagramObjectReader(sqlFactory);
        yield return new DiagramLinkReader(sqlFactory);
        yield return new DocumentReader(sqlFactory);
        yield return new ImageTableLoader(sqlFactory);
        yield return new ScenarioTableReader(sqlFactory);
        yield return new GlossaryTableLoader(sqlFactory);
        yield return new TransactionTypeReader(sqlFactory);
        yield return new StatusTypeReader(sqlFactory);
        yield return new ScriptImporter(sqlFactory);
        yield return new ScenarioTypeImporter(sqlFactory);
        yield return new RequiredTypeImporter(sqlFactory);
        yield return new ConstraintTypeReader(sqlFactory);
        yield return new OptionTableLoader(sqlFactory);
        yield return new ListTableLoader(sqlFactory);
        yield return new PropertyTypeImporter(sqlFactory);
        yield return new TestReader(sqlFactory);
        yield return new SystemSettingReader(sqlFactory);
        yield return new TemplateReader(sqlFactory);
    }
}
