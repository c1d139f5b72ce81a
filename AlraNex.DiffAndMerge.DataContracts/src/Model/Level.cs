/*
 * Ordered severity scale whose values run 0 to 3, Normal to Fatal.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;


namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public enum Level
    {
        Normal = 0x00,
        Warning,
        Error,
        Fatal
    };
}
