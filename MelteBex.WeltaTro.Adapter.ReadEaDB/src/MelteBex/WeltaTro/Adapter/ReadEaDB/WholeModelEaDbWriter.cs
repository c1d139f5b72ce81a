/*
 * A database writer that passes its settings to the base writer and then registers task, note and
 * script tables, each built with the base class's Factory.
 */
using System;
using System.Data.Common;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    public class WholeModelEaDbWriter : UmlEaDbWriter
    {
        public WholeModelEaDbWriter(string providerString, DbConnection dbConnection, Func<IModelReader, IModelReader> converterFactory, ConfirmChangesHandler confirmChangesHandler = null)
            : base(providerString, dbConnection, converterFactory, confirmChangesHandler)
        {
            // Runs in the constructor body, after the base constructor has finished.
            RegisterTables();
        }

        private void RegisterTables()
        {
            RegisterElement(new TaskTable(Factory));
            RegisterElement(new NoteTable(Factory));
            RegisterElement(new ScriptTable(Factory));
        }
    }
}
