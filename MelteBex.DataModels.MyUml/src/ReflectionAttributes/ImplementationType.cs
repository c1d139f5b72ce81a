namespace MelteBex.DataModels.MyUml.ReflectionAttributes
{
    /// <summary>
    /// implementation type of a property
    /// </summary>
    public enum ImplementationType
    {
        /// <summary>
        /// Present by generated property with given name
        /// </summary>
        Custom,
        /// <summary>
        /// Present by generated property with given name. That property contains a
        /// collection of ModelObjects, linked to the source with a connector named Ref. The property itself is only readonly
        /// present.
        /// </summary>
        Reference,
        /// <summary>
        /// Directly present by a property (implicit datafield) with given name.
        /// </summary>
        OwnerAs,
        /// <summary>
        /// Directly present by a property (implicit datafield) with a different name.
        /// In this case the name of the stored property is equal to the attribute
        /// defined name of the generated property.
        /// </summary>
        PropertyAs,
        /// <summary>
        /// Present by generated property with given name.
        /// </summary>
        FirstAncestorOfType,
        /// <summary>
        /// Present by generated property with given name.
        /// </summary>
        OwnedElementsOfType,
    }
}
