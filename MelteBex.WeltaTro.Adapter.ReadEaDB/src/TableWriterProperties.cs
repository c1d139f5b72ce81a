/*
 * Carries per-write state between the table writers: the task, the id container used for
 * conditions, a label, the commands run so far and a note.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Properties;
using MelteBex.WeltaTro.Contracts;

internal class TableWriterProperties : ITableWriterProperties
{
    public TableWriterProperties(IWriteTask writeTask)
    {
        WriteTask = writeTask;
        ExecutedCommands = new List<EaDbCommand>();
        // IdContainer, Label and ExecutedCommands are non-null on a new instance, while Note is
        // left null.
        IdContainer = new GuidIdContainer();
        Label = string.Empty;
    }

    public IWriteTask WriteTask { get; set; }

    public GuidIdContainer IdContainer { get; set; }

    public string Label { get; set; }

    public List<EaDbCommand> ExecutedCommands { get; set; }

    public string Note { get; set; }
}
