namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    /// <summary>
    /// Ways a property's value can be produced, stored in an implementation definition.
    /// </summary>
    public enum ImplementationType
    {
        Custom,
        CustomGetSet,
        Reference,
        OwnerAs,
        PropertyAs,
        FirstAncestorOfType,
        OwnedElementsOfType,
        Redefines,
        SubSets
    }
}
