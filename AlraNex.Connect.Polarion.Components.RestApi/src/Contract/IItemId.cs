namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

//provides the string id of an item. 
public interface IItemId
{
    string Id { get; }
}

/// <summary>
/// Adds a typed key alongside the string id.
/// </summary>
public interface IItemKey<TKey> : IItemId
{
    TKey Key { get; }
}
