/*
 * State subaction kinds Entry, Do and Exit, numbered after a zero None.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
    public enum StateSubactionKind
    {
        None = 0,
        Entry = 1,
        Do = 2,
        Exit = 3,
    }
}
