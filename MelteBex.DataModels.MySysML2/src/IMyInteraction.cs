/*
 * Declares interactions as types that are both association and behavior.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyInteraction : IMyAssociation, IMyBehavior
{
}
