/*
 * Supplies the UML flavour of the shared type-definition base by handing it the assembly holding
 * IMyUmlElement, the model name, the Unknown value and the default root type name. The two
 * namespace predicates decide which reflected types count as model interfaces. The static helpers
 * classify UML types without consulting the definitions.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

namespace MelteBex.DataModels.WeltaTro.ModelTyping
{
    /// <summary>
    /// Provides type definitions for UML.
    /// </summary>
    public sealed class UmlTypeDefinitions
        : ObjectTypeDefinitions<AllUmlTypes>
    {
        /// <summary>
        /// Namespace containing type definitions for the UML.
        /// </summary>
        private const string UML_EXTENSION_NAMESPACE = "MelteBex.DataModels.MyUml.Uml2";
        /// <summary>
        /// Matched by prefix, so nested namespaces such as MelteBex.DataModels.MyUml.Uml2.Actions
        /// also qualify.
        /// </summary>
        private const string UML_NAMESPACE = "MelteBex.DataModels.MyUml.Uml2";

        /// <summary>
        /// Initializes a new instance of the <see cref="UmlTypeDefinitions"/> class.
        /// </summary>
        public UmlTypeDefinitions()
            : base(
                assembly: typeof(IMyUmlElement).Assembly,
                model: "MyUml",
                unknownType: AllUmlTypes.Unknown,
                defaultRootTypeNames: new[] { "IModelObject" })
        {
        }

        /// <inheritdoc />
        protected override bool IsModelInterfaceType(Type? type)
        {
            // A null type or namespace makes the null-conditional chain yield null, and comparing
            // with true turns that into false.
            return type?.Namespace?.StartsWith(UML_NAMESPACE) == true
                || IsExtensionType(type);
        }

        /// <inheritdoc />
        protected override bool IsExtensionType(Type? type)
        {
            // Ignore extension ambiguities
            if (type?.Name.EndsWith("Ext") == true) return true;

            // A null type gets past the name check as false, and its empty namespace then matches
            // none of the tests below.
            var @namespace = type?.Namespace ?? string.Empty;
            // The EndsWith tests match only the last namespace segment, so X.Mms qualifies but
            // X.Mms.Sub does not.
            return @namespace.StartsWith(UML_NAMESPACE)
                || @namespace.EndsWith(".DiagramInterchange")
                || @namespace.EndsWith(".ICommonalities")
                || @namespace.EndsWith(".Mms")
                || @namespace.EndsWith(".ProfilesApplication");
        }

        public static bool IsActivityGroup(AllUmlTypes umlType)
        {
            // Only these four values return true; every other value, Unknown included, returns
            // false.
            return umlType is
                (AllUmlTypes.InformationFlow or AllUmlTypes.ActivityPartition
                or AllUmlTypes.InterruptibleActivityRegion or AllUmlTypes.StructuredActivityNode);
        }

        public static bool IsValueSpecification(AllUmlTypes umlType)
        {
            return umlType is
                (AllUmlTypes.Expression or AllUmlTypes.InstanceValue or AllUmlTypes.Interval
                or AllUmlTypes.LiteralBoolean or AllUmlTypes.LiteralInteger or AllUmlTypes.LiteralNull
                or AllUmlTypes.LiteralReal or AllUmlTypes.LiteralString or AllUmlTypes.LiteralUnlimitedNatural
                or AllUmlTypes.OpaqueExpression or AllUmlTypes.Duration or AllUmlTypes.DurationInterval
                or AllUmlTypes.TimeExpression or AllUmlTypes.TimeInterval);
        }

        public static bool IsValueSpecification(string umlType)
        {
            // An exact, case-sensitive match against the same fourteen names as the enum overload;
            // null or any other text falls to false.
            return umlType switch
            {
                "InstanceValue" or "LiteralString" or "Duration" or "Interval" or "DurationInterval"
                    or "OpaqueExpression" or "Expression" or "LiteralBoolean" or "LiteralInteger"
                    or "TimeExpression" or "LiteralNull" or "LiteralReal" or "LiteralUnlimitedNatural"
                    or "TimeInterval" => true,
                _ => false,
            };
        }
    }
}
