namespace MelteBex.WeltaTro.Facade.MyUml
{
    /// <summary>Names of the stereotypes that mark an element as no grouping figure.</summary>
    internal static class Stereotype
    {
        public const string Group = "Group";
        public const string Grouping = "Grouping";
    }

    /// <summary>Tagged values that configure a generated diagram.</summary>
    internal static class DiagramGeneratorHelper
    {
        public const string kEYHIDEVALIDATIONSETTINGS = "HideValidationSettings";
        public const string kEYUPSHOWPACKAGELABEL = "ShowPackageLabel";
    }
}

namespace MelteBex.WeltaTro.MetaData
{
    /// <summary>Default property, group, reference and tag names of the facades (stored by enum name).</summary>
    internal static class DefaultPropertyNames
    {
        public enum Properties { KIND }

        public enum PropertyGroups { BEHAVIOR }

        public enum References { FORMAL, ACTUAL, DEFAULT_PARAMETER, TEMPLATE_SIGNATURE, BOUND_ELEMENT, EXTENSION_LOCATION }

        public enum TaggedValues { FORMAL, ACTUAL, DEFAULT_PARAMETER }
    }
}
