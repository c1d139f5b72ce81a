using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro;

public static class Consts
{
    /// <summary>
    /// Group name of the ownership reference (child to owner), as ModelEntry uses it.
    /// </summary>
    public const string IN_OUT_REF_NAME = "owner";
}

/// <summary>
/// Meta-info tags and MyUml property names (name, namespace) the extensions read and write.
/// </summary>
public static class MintLikeStructureMetaInfoProperties
{
    public const string ModelKindKey = WeltaTroMetaInfoTags.MODEL_TYPE;
    public const string ModelObjectTypeKey = WeltaTroMetaInfoTags.MODEL_OBJECT_TYPE;
    public const string ClassModelKind = nameof(ModelType.Uml);
    public const string ModelOriginKey = "ModelOrigin";

    // stereotype objects: MyUml/MyUmlExt bags as the Packager writes them
    public const string DescriptionPath = nameof(MyUmlBagNamespace.MyUml);
    public const string InformationPath = nameof(MyUmlBagNamespace.MyUmlExt);
    public const string DescriptionNameKey = nameof(MyUmlBagName.Name);
    public const string DescriptionReferenceKey = nameof(MyUmlExtBagName.StereotypeFullQualifiedName);
    public const string DescriptionValueKey = nameof(MyUmlBagName.Documentation);
    public const string InformationAnnotationsKey = nameof(MyUmlExtBagName.Alias);
    public const string InformationQualifiedNameKey = nameof(MyUmlExtBagName.AppliesTo);
    public const string DescriptionTypeKey = nameof(MyUmlBagName.Kind);
    public const string InformationScriptNameKey = nameof(MyUmlExtBagName.Code);
    public const string DescriptionValueTypeKey = nameof(MyUmlBagName.IsAbstract);
    public const string DescriptionKindKey = nameof(MyUmlBagName.IsActive);

    // value specifications and names
    public const string ValueSpecificationValueKey = nameof(MyUmlBagName.Value);
    public const string ValueSpecificationPath = nameof(MyUmlBagNamespace.MyUml);
    public const string ValueSpecificationBagName = nameof(MyUmlBagNamespace.MyUml);
    public const string NamespaceNameDefaultNamespaceKey = nameof(MyUmlBagName.Name);
    public const string NamespacePath = nameof(MyUmlBagNamespace.MyUml);
}

public static class SysMLOrKermlMetaInfoProperties
{
    public const string SysMLorKermlKindValue = nameof(ModelType.SysML);
}

public static class MessageParameters
{
    /// <summary>
    /// Tag holding the qualified name of the primary stereotype.
    /// </summary>
    public const string stpKey = nameof(MyUmlReference.PrimaryStereotype);
}

public static class MessageStrings
{
    public const string ViewIsNull = "The model view is null; nothing to remove.";
    public const string DeleteElement = "Deleting unreferenced element ";
}

/// <summary>
/// Meta-info tags marking the write state of an object, and the ownership reference role.
/// </summary>
public static class CommonIdentifiers
{
    public static class InfoTag
    {
        public const string State = "State";
        public const string New = "New";
        public const string Changed = "Changed";
        public const string Deleted = "Deleted";
        public const string Modality = "Modality";
        public const string Abstract = "Abstract";
    }

    public static class ReferenceRole
    {
        public const string Abstraction = Consts.IN_OUT_REF_NAME;
    }
}

public static class ModelReaderOriented
{
    public static class Properties
    {
        public const string NameProperty = nameof(MyUmlBagName.Name);
        public const string VisibilityProperty = nameof(MyUmlBagName.Visibility);
        public const string OrderingProperty = nameof(MyUmlBagName.Ordering);
        public const string AggregationProperty = nameof(MyUmlBagName.AggregationKind);
        public const string OrientationProperty = nameof(MyUmlBagName.Orientation);
    }
}

public static class MagicStrings
{
    public const string EmptyModelId = "EmptyModel";
    public const string IsEnabled_ReferenceData = "IsEnabled_ReferenceData";
    public const string Subsetted = "subsetted";
    public const string True = "true";
    public const string WeltaTroModule = "WeltaTro";
    public const string UmIsInaccessible = "umIsInaccessible";
}

/// <summary>
/// Schemes an intermediate repository is made for (see the IntermediateRepository constructor).
/// </summary>
public static class Schemes
{
    public const string Client = "client";
    public const string Pam = "pam";
}

public static class WeltaTroQualifiedNames
{
    public const string DynamicProperties = "DynamicProperties";
}
