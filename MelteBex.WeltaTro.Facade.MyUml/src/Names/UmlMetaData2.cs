/*
 * Names under which the class facades read and write UML 2 properties and references. Each is the
 * name of a MyUml constant enum member or a plain string. Each flag name comes paired with a
 * ...Type constant that names its namespace, MyUml, while the property kind's namespace is
 * MyUmlExt. Several constants resolve to one stored group; for example, every end and a
 * connection's target are all Target.
 */
using MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Property and reference names of the UML 2 metaclasses used by the class facades. An end refers
    /// to its connected element under <see cref="MyUmlReference.Target"/>, as SetConnectedElements
    /// writes it.
    /// </summary>
    internal static class UmlMetaData2
    {
        public const string IsDerivedUnion = "IsDerivedUnion";
        public const string IsDerivedUnionType = nameof(MyUmlBagNamespace.MyUml);
        public const string IsID = "IsID";
        public const string IsIDType = nameof(MyUmlBagNamespace.MyUml);
        public const string isNavigable = "IsNavigable";
        public const string isNavigableType = nameof(MyUmlBagNamespace.MyUml);

        public static class UmlProperties
        {
            public const string end = nameof(MyUmlReference.Target);
            /// <summary>
            /// The aggregation value is stored under the AggregationKind bag name, while
            /// PropertyAggregationKind holds the lower-case "aggregation" text.
            /// </summary>
            public const string aggregation = nameof(MyUmlBagName.AggregationKind);
            public const string propertyKind = nameof(MyUmlExtBagName.PropertyKind);
            public const string defaultValue = nameof(MyUmlReference.DefaultValue);
            public const string redefinedProperty = nameof(MyUmlReference.RedefinedProperty);
            public const string subsetted = nameof(MyUmlReference.SubsettedProperty);
        }

        public static class UmlPropertyTypes
        {
            public const string PropertyAggregationKind = "aggregation";
            public const string PropertyPropertyKind = nameof(MyUmlBagNamespace.MyUmlExt);
        }

        public static class UmlStructuralFeature
        {
            /// <summary>
            /// This is the same Target group as UmlProperties.end, so property ends and
            /// structural-feature ends read one stored reference.
            /// </summary>
            public const string end = nameof(MyUmlReference.Target);
        }

        public static class UmlSlot
        {
            public const string definingFeature = nameof(MyUmlReference.DefiningFeature);
        }

        public static class UmlReception
        {
            public const string signal = nameof(MyUmlReference.ReceptionSignal);
        }

        public static class UmlConnection
        {
            /// <summary>
            /// A connection's ends use the plain Source and Target groups.
            /// </summary>
            public const string source = nameof(MyUmlReference.Source);
            public const string target = nameof(MyUmlReference.Target);
        }
    }
}
