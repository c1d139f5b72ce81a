using MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Reference group names read and written by the class facades; names of the MyUml data model
    /// (<see cref="MyUmlReference"/>) where it has one.
    /// </summary>
    internal static class Reference
    {
        public const string RelationshipSource = nameof(MyUmlReference.Source);
        public const string RelationshipTarget = nameof(MyUmlReference.Target);
        public const string DataType = nameof(MyUmlReference.Literal);
        public const string Classifier = nameof(MyUmlReference.Classifier);
        public const string Literal = nameof(MyUmlReference.Literal);
        public const string InstanceInstance = nameof(MyUmlReference.Instance);
        public const string InstanceValue = nameof(MyUmlReference.Instance);
        public const string Generalization = nameof(MyUmlReference.Generalization);
        public const string PowertypeTarget = "Powertype";
        public const string PowertypeSource = "Powertype";

        /// <summary>Traceability links from a relationship's ends to the mapped model elements.</summary>
        public static class ReferencedMapping
        {
            public const string OriginContributions = "OriginContributions";
            public const string OriginConversions = "OriginConversions";
            public const string TargetContributions = "TargetContributions";
            public const string TargetConversions = "TargetConversions";
        }
    }
}
