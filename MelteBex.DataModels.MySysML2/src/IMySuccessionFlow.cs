/*
 * Declares succession flows as types that are both flow and succession.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMySuccessionFlow : IMyFlow, IMySuccession
{
}
