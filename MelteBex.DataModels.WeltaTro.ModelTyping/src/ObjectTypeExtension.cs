using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.MetaData;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.WeltaTro.ModelTyping
{
    /// <summary>
    /// Extension methods for mapping between type names and strongly-typed enums.
    /// </summary>
    public static class ObjectTypeExtension
    {
        /// <summary>
        /// Converts a UML or SysML type name to a strongly-typed enum value.
        /// </summary>
        /// <param name="typeName">Name of the UML or SysML type.</param>
        /// <param name="modelType">Type of data model (UML or SysML).</param>
        public static T? ToObjectType<T>(this string? typeName, ModelType modelType)
            where T : Enum
        {
            // Only UML and SysMLv2 are mapped; any other model type yields default. The double
            // cast through object assumes T is the enum the mapper returns, otherwise it throws
            // InvalidCastException at runtime.
            return modelType switch
            {
                ModelType.Uml => (T)(object)typeName.MapToUmlType(),
                ModelType.SysML => (T)(object)typeName.MapToSysMLType(),
                _ => default
            };
        }

        /// <summary>
        /// Returns null for Unknown and None, so callers can tell "no type" from a known type
        /// that has no specific interface.
        /// </summary>
        public static Type? GetMySysMLInterfaceType(this AllSysMLTypes sysMLType)
        {
            if (sysMLType == AllSysMLTypes.Unknown || sysMLType == AllSysMLTypes.None) return null;

            // A known type without its own registered interface falls back to IMySysMLElement
            // rather than null.
            return ModelTypeDefinitions.SysML.GetInterfaceType(sysMLType) ?? (typeof(IMySysMLElement));
        }

        /// <summary>
        /// Returns null for Unknown and None; any other value always yields an interface type.
        /// </summary>
        public static Type? GetMyUmlInterfaceType(this AllUmlTypes umlType)
        {
            if (umlType == AllUmlTypes.Unknown || umlType == AllUmlTypes.None) return null;
#if OTHER_VERSION // first mapping sends Class to IMyClassifier, Operation to IMyOpaqueAction, Package to IMyNamedElement over their registered facade types; AllUmlTypes has no NamedElement; built: the mapping below
            // These cases take precedence over the registered definitions, so Operation resolves
            // to IMyOpaqueAction and Package to IMyNamedElement whatever the definitions say.
            return umlType switch
            {
                AllUmlTypes.Class => typeof(IMyClassifier),
                AllUmlTypes.NamedElement => typeof(IMyNamedElement),

                AllUmlTypes.OpaqueAction => typeof(IMyOpaqueAction),
                AllUmlTypes.Operation => typeof(IMyOpaqueAction),
                AllUmlTypes.Package => typeof(IMyNamedElement),
                _ => ModelTypeDefinitions.Uml.GetInterfaceType(umlType) ?? (typeof(IMyNamedElement))
            };
#else
            // The registered definitions decide; a type without one falls back to IMyNamedElement.
            return umlType switch
            {
                AllUmlTypes.OpaqueAction => typeof(IMyOpaqueAction),
                _ => ModelTypeDefinitions.Uml.GetInterfaceType(umlType) ?? (typeof(IMyNamedElement))
            };
#endif
        }
        /// <summary>
        /// Maps an interface type back to its enum value, returning Unknown for null or when
        /// nothing matches.
        /// </summary>
        public static AllUmlTypes GetMyUmlType(this Type? myUmlInterfaceType)
        {
            // The type name is tried first; the definitions are searched only if the name does not
            // map.
            AllUmlTypes? umlType = myUmlInterfaceType?.Name.MapToUmlType();
            if (umlType is null or AllUmlTypes.Unknown or AllUmlTypes.None)
            {
                // Takes the first definition whose interface type equals the given type, so if
                // several definitions share one interface, dictionary order decides.
                umlType = ModelTypeDefinitions.Uml.TypeDefinitions.FirstOrDefault(item => item.Value.InterfaceType == myUmlInterfaceType).Value?.Type;
            }

            return umlType ?? AllUmlTypes.Unknown;
        }
    }
}
