namespace AlraNex.DiffAndMerge.DataContracts.Service;

/// <summary>
/// The description of a property to be used as ignored or diff
/// </summary>
public interface IProperty
{
    public string Name { get; }
    public string Description { get;  }
}
