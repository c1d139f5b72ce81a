using MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// Property and reference names of the composite structure facades. A property is read and written
    /// under one name/namespace pair even where the getter and setter use different constants.
    /// </summary>
    internal static class Names
    {
        // Port.IsBehavior
        public const string Port_isConjugated_behavior = "IsBehavior";
        public const string Port_protocol = "IsBehavior";
        public const string Port_isBehavior = nameof(MyUmlBagNamespace.MyUml);
        public const string Port_provided = nameof(MyUmlBagNamespace.MyUml);
        // Port.IsConjugated
        public const string PropertyExt_shared_special_sharedVariable = "IsConjugated";
        public const string PropertyExt_typedElement_undefined_allowDuplicates = "IsConjugated";
        public const string PropertyExt_shared = nameof(MyUmlBagNamespace.MyUml);
        public const string PropertyExt_typedElement_undefined_uniqueKey = nameof(MyUmlBagNamespace.MyUml);
        // Port.IsService
        public const string PropertyExt_typedElement_undefined_name = "IsService";
        public const string PropertyExt_typedElement_undefined_id = "IsService";
        public const string PropertyExt_typedElement_undefined = nameof(MyUmlBagNamespace.MyUml);
        public const string PropertyExt_typedElement_type = nameof(MyUmlBagNamespace.MyUml);
        // Port.RedefinedPort
        public const string ConnectableElement_end_owningEnd = nameof(MyUmlReference.RedefinedPort);
        public const string ConnectorEnd_definingEnd = nameof(MyUmlReference.RedefinedPort);
        // ConnectorEnd.PartWithPort
        public const string ConnectorEnd_partWithPort = nameof(MyUmlReference.PartWithPort);
        public const string ConnectorEnd_role = nameof(MyUmlReference.PartWithPort);
        // Ends refer to their connectable element under Target (see SetConnectedElements).
        public const string ConnectableElement_end = nameof(MyUmlReference.Target);
        // CollaborationUse.Type
        public const string StructuredClassifier_roleBinding = nameof(MyUmlReference.Type);
        public const string DependencyElement_dependsOn = nameof(MyUmlReference.Type);
    }
}
