/*
 * Wraps a single integer in its own HWnd type.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class HWnd
    {
        public int Value { get; set; }
    }
}
