/*
 * Reports whether a key has the parts it needs to be used.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

public interface IKeyValid
{
    public bool IsValid { get; }
}
