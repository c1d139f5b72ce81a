using MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2
{
    /// <summary>
    /// Reference names of the element facade. Connections refer to their ends' elements under
    /// Source/Target; an end refers to its connected element under Target.
    /// </summary>
    internal static class Relation
    {
        public const string AppliedStereotype = nameof(MyUmlReference.PrimaryStereotype);
        public const string Stereotype = nameof(MyUmlReference.Stereotype);
        // Also the meta info key that names the applied stereotype.
        public const string ProfileApplication = "appliedStereotype";
        public const string ProfileDefinition = nameof(MyUmlReference.Profile);
        public const string Source = nameof(MyUmlReference.Source);
        public const string Target = nameof(MyUmlReference.Target);
        public const string Origin = nameof(MyUmlReference.Target);
        public const string Role = "Role";
    }

    /// <summary>Tag and meta info names of the element facade.</summary>
    internal static class Values
    {
        // Tags are stored under their plain name, so they are looked up without a profile.
        public const string Uml = "";
        public const string Stereotype = "Stereotype";
        public const string StereotypeString = "StereotypeString";
        public const string StereotypeDefinition = "StereotypeDefinition";
        public const string UmlSource = "UmlSource";
        // Stereotype names of the second profile generation start with this prefix.
        public const string V2Prefix = "V2::";
    }

    /// <summary>Property names of the common behaviours and components (UML meta properties).</summary>
    internal static class UMP
    {
        public static class Uml2
        {
            public static class CommonBehaviors
            {
                public const string FirstEvent = nameof(MyUmlReference.FirstEvent);
                public const string SecondEvent = nameof(MyUmlReference.SecondEvent);
                public const string IsReentrant = "IsReentrant";
            }

            public static class MetaProperties
            {
                public const string IsIndirectlyInstantiated = "IsIndirectlyInstantiated";
                public const string Kind = "Kind";
                public const string IsStatic = "IsStatic";
            }

            /// <summary>Defaults of the meta properties.</summary>
            public static class MetaValues
            {
                public const bool False = false;
                public const bool True = true;

                public static class ConnectorKind
                {
                    public const DataModels.MyUml.Uml2.Components.ConnectorKind Assembly = DataModels.MyUml.Uml2.Components.ConnectorKind.Assembly;
                }
            }
        }
    }

    /// <summary>Reference names of the common behaviours and components (UML meta references).</summary>
    internal static class UMR
    {
        public static class Uml2
        {
            public const string Observations = nameof(MyUmlReference.Observation);
            public const string Parameter = nameof(MyUmlReference.Parameter);
            public const string ValueSpecification = nameof(MyUmlReference.ValueSpecification);
            public const string Operation = nameof(MyUmlReference.Operation);
            public const string Specification = nameof(MyUmlReference.BehaviorSpecification);
            public const string MonitoredProperty = "MonitoredProperty";
            public const string Classifiers = nameof(MyUmlReference.Classifier);
            public const string End = nameof(MyUmlReference.ConnectorEnd);
        }
    }
}
