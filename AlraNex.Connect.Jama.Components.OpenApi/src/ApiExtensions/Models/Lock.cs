/*
 * The lock state of an item, true when it is locked.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class Lock
{
    public bool Locked { get; set; }
}
