/*
 * An element exception reporting that no database id could be obtained for an identifier in the
 * given EA table. The table appears in the message, and the meta info starts out empty.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions
{
    public class DatabaseIdNotResolvedException : BaseElementException
    {
        public DatabaseIdNotResolvedException(EaTable eaTable, Identifier guid)
            : base(guid, new MetaInfo(), string.Format("Not able to receive database id of Table '{0}'", eaTable))
        {
        }
    }
}
