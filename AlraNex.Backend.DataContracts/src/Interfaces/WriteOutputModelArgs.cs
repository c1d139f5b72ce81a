/*
 * Mutable arguments carrying an object id and a settable CancelWrite flag.
 */
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public class WriteOutputModelArgs
    {
        public ObjectId ObjectId { get; set; }

        public bool CancelWrite { get; set; }
    }
}
