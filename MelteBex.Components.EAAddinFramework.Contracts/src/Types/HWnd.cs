/*
 * Wraps a single integer Value, which defaults to zero.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class HWnd
    {
        public int Value { get; set; }
    }
}
