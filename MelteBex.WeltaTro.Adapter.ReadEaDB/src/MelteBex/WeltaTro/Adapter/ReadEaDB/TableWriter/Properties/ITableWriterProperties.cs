/*
 * Declares one settable list property, ExecutedCommands, holding EaDbCommand objects.
 */
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Properties
{
  public interface ITableWriterProperties
  {
    List<EaDbCommand> ExecutedCommands { get; set; }
  }
}
