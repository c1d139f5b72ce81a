/*
 * Declares write link actions (marked Class(true)) with create and destroy variants, and the
 * clear-variable action.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Uml2.Actions
{
    [Class(true)]
    public interface IMyWriteLinkAction : IMyLinkAction
    {
    }

    public interface IMyCreateLinkAction : IMyWriteLinkAction
    {
    }

    public interface IMyDestroyLinkAction : IMyWriteLinkAction
    {
    }

    public interface IMyClearVariableAction : IMyVariableAction
    {
    }
}
