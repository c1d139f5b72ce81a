namespace MelteBex.WeltaTro.Contracts.BuiltInProperties
{
    /// <summary>Property names every element may carry.</summary>
    public static class ElementsProperties
    {
        public const string PROP_QUALIFIED_NAME = "QualifiedName";
    }

    /// <summary>Names of the classification properties (kind-like settings) of model elements.</summary>
    public static class ClassificationPropertyNames
    {
        public const string PropNameFacadeClassification = "Classification";
        public const string PropFacadeClassification = "Classification";
        public const string PropInteractionOperator = "InteractionOperator";
        public const string PropHasCompositeDiagram = "HasCompositeDiagram";
        public const string PropProfile = "Profile";
        public const string PropAppliesTo = "AppliesTo";
    }
}
