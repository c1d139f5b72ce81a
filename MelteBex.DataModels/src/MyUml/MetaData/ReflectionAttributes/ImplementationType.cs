/*
 * Kinds of property implementation, stored in IImplementationDefinition.Type; the object in
 * IImplementationDefinition.Data is read according to this kind.
 */
namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    public enum ImplementationType
    {
        /// <summary>
        /// Custom is declared first, so it is the value 0 that an unset ImplementationType field
        /// holds.
        /// </summary>
        Custom,
        CustomGetSet,
        Reference,
        OwnerAs,
        PropertyAs,
        FirstAncestorOfType,
        OwnedElementsOfType,
        Redefines,
        /// <summary>
        /// Values follow declaration order, so inserting a member before existing ones renumbers
        /// them and changes any stored numeric values.
        /// </summary>
        SubSets,
        // Further kinds named by the MyUml and MySysML2 model interfaces
        Alias, Always, AncestorOfType, AsDerivedCollection, AsDerivedProperty, AsProperty, Ash, Association, Attribute, Automatic, Calculated, CastedAttribute, Children, Code, CodeDerived, Collection, Concatenate, Connect, Delegate, Derive, Derived, DerivedFromDependency, DerivedFromProperty, Feature, GenSource, GetConstructor, GetterSetter, Manual, ModelBasedImpl, Navigation, NavigationWithChecks, Operation, OppositeAttribute, Other, Owner, Parent, Private, Property, PropertyMap, RedefinedRole, Redirect, ReferenceProperty, Role, RoleOfType, SubsetRole, Subsets, Subsetting, UmlBasedImpl, XmlOnly
    }
}
