/*
 * Holds a fixed set of element type names as compile-time string constants, each spelled exactly
 * like its field name, so other code can compare or emit these names without repeating literals.
 * Because they are const, each value is copied into every assembly that uses it when that assembly
 * compiles. Changing a value here therefore has no effect on a calling assembly until that
 * assembly is rebuilt.
 */
namespace MelteBex.DataModels.MmsJson
{
    /// <summary>
    /// The class is static and holds only const members, so it cannot be instantiated and needs no
    /// setup. The fields do not depend on each other, and when they are read by name their order
    /// carries no meaning.
    /// </summary>
    public static class MmsTypes
    {
        public const string Abstraction = "Abstraction";
        public const string Association = "Association";
        public const string AssociationClass = "AssociationClass";
        public const string Comment = "Comment";
        public const string CommunicationPath = "CommunicationPath";
        public const string ComponentRealization = "ComponentRealization";
        public const string Connector = "Connector";
        public const string ConnectorEnd = "ConnectorEnd";
        public const string ControlFlow = "ControlFlow";
        public const string Dependency = "Dependency";
        public const string Duration = "Duration";
        public const string DurationConstraint = "DurationConstraint";
        public const string DurationObservation = "DurationObservation";
        public const string ElementImport = "ElementImport";
        public const string ElementValue = "ElementValue";
        public const string EnumerationLiteral = "EnumerationLiteral";
        public const string Expression = "Expression";
        public const string Extend = "Extend";
        public const string Extension = "Extension";
        public const string Generalization = "Generalization";
        public const string Include = "Include";
        public const string InformationFlow = "InformationFlow";
        public const string InstanceSpecification = "InstanceSpecification";
        public const string InstanceValue = "InstanceValue";
        public const string InterfaceRealization = "InterfaceRealization";
        public const string Model = "Model";
        public const string ObjectFlow = "ObjectFlow";
        public const string OpaqueExpression = "OpaqueExpression";
        public const string Package = "Package";
        public const string PackageImport = "PackageImport";
        public const string PackageMerge = "PackageMerge";
        public const string Profile = "Profile";
        public const string Project = "Project";
        public const string Property = "Property";
        public const string Realization = "Realization";
        public const string TemplateParameterSubstitution = "TemplateParameterSubstitution";
        public const string TimeExpression = "TimeExpression";
        /// <summary>
        /// This field sits after TimeExpression instead of in sorted position. Const fields are
        /// read by name, so moving it changes nothing for callers.
        /// </summary>
        public const string TemplateBinding = "TemplateBinding";
        public const string Transition = "Transition";
        public const string Usage = "Usage";
    }
}
