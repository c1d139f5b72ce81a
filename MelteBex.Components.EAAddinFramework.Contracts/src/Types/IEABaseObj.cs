namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>   Base of all model objects; IsEmpty marks an instance that refers to no object. </summary>
    public interface IEABaseObj
    {
        bool IsEmpty { get; }
    }
}
