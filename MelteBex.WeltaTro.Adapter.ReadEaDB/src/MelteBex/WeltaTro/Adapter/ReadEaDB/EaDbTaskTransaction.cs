/*
 * Wraps an existing task transaction through the base class and maps a small set of integer codes
 * to replacement codes.
 */
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;
public class EaDbTaskTransaction : AbstractTaskTransaction
{
    public EaDbTaskTransaction(ITaskTransaction originalTaskTransaction)
        : base(originalTaskTransaction)
    {
    }

    /// <summary>
    /// Only six codes have a mapping, and any other input, including zero or negative values,
    /// yields -1; for example, 84 gives 9 and 85 gives -1.
    /// </summary>
    internal static int SelectCode(int code)
    {
        return code switch
        {
            79 => 19,
            80 => 8,
            84 => 9,
            86 => 10,
            87 => 11,
            89 => 15,
            _ => -1,
        };
    }
}
