namespace MelteBex.Components.EAAddinFramework.Addin
{
    /// <summary>
    /// The service an add-in hosts and exposes to EA (<see cref="EAAddinBase.Service"/>); the add-in
    /// base, <see cref="EAEventReceiver"/>, is one.
    /// </summary>
    public interface IAddinBase
    {
    }
}
