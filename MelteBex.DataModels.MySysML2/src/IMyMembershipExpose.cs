/*
 * Declares membership expose as both a membership import and an expose.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyMembershipExpose : IMyMembershipImport, IMyExpose
{
}
