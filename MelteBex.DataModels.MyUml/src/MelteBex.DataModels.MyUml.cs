/*
 * Builds, once per process, a reflection-based catalog of UML types from the interfaces in the
 * executing assembly, and answers lookups against it through static helpers. The lazily created
 * singleton's private constructor runs LoadUmlTypeDefinitions, which scans the interfaces and
 * builds one UmlTypeDefinition per interface, splitting its properties into references and values.
 * It then merges inherited members, adds alias keys from mapping attributes, and indexes parent
 * interfaces to their descendants and enum values to definitions. Every static lookup goes through
 * Instance, so the first one triggers the scan; later calls to LoadUmlTypeDefinitions return at
 * once.
 */
namespace MelteBex.DataModels.MyUml;

using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

public sealed class MyUmlDefinition
{
    /// <summary>
    /// Both constants hold the same text that IsRelevantType tests as a literal, so changing a
    /// constant does not change which interfaces are scanned.
    /// </summary>
    public const string UML_EXTENSION_NAMESPACE = "MelteBex.DataModels.MyUml.Uml2";
    public const string UML_NAMESPACE = "MelteBex.DataModels.MyUml.Uml2";

    /// <summary>
    /// Lazy&lt;T&gt; in its default mode runs the factory only once, even when several threads read
    /// Instance for the first time together.
    /// </summary>
    private static readonly Lazy<MyUmlDefinition> _instance = new(() => new MyUmlDefinition());

    private List<string> _typeNames;
    /// <summary>
    /// Names of definitions that GatherInterfaces has already visited, so each definition has its
    /// inherited members merged only once.
    /// </summary>
    private readonly List<string> ignoreIfInUml = new();
    private Dictionary<string, UmlTypeDefinition> umlTypeDefinitions;
    /// <summary>
    /// Filled at the end of loading; it keys only definitions whose UmlType is not None and that
    /// are not extensions.
    /// </summary>
    private Dictionary<AllUmlTypes, UmlTypeDefinition> umlTypesToDefinition = new();

    /// <summary>
    /// Maps each interface that some scanned interface directly extends to every definition whose
    /// implemented interfaces include it.
    /// </summary>
    private Dictionary<Type, IEnumerable<Type>> generalToSpecialTypes;

    /// <summary>
    /// A new array is built on each read; the listed names are dropped both from the scan and from
    /// each type's interface list.
    /// </summary>
    private static string[] ignore
    {
        get
        {
            return new string[] { "ILiebLibProfileDefinition" };
        }
    }

    public static MyUmlDefinition Instance
    {
        get { return _instance.Value; }
    }

    private MyUmlDefinition()
    {
        this.LoadUmlTypeDefinitions();
    }

    public Dictionary<string, UmlTypeDefinition> UmlTypeDefinitions
    {
        get { return umlTypeDefinitions; }
        private set { this.umlTypeDefinitions = value; }
    }

    public Dictionary<Type, IEnumerable<Type>> GeneralToSpecialTypes
    {
        get { return generalToSpecialTypes; }
        private set { this.generalToSpecialTypes = value; }
    }

    public IEnumerable<string> UmlTypeNames
    {
        get { return this._typeNames; }
    }

    public void LoadUmlTypeDefinitions()
    {
        // Makes the load idempotent: once the dictionary exists, repeated calls do nothing.
        if (this.UmlTypeDefinitions != null)
            return;

        this.UmlTypeDefinitions = new Dictionary<string, UmlTypeDefinition>();
        List<Type> implementedInterfacesForDefinitions = new();
        this.GeneralToSpecialTypes = new Dictionary<Type, IEnumerable<Type>>();
        // Interfaces are tested first, so IsRelevantType only sees interface types; the list is
        // sorted by name, which fixes the order definitions are added.
        List<Type> types = Assembly.GetExecutingAssembly().GetTypes()
                                   .Where(bck => bck.IsInterface && IsRelevantType(bck) && ignore.All(bck2 => bck2 != bck.Name))
                                                                          .OrderBy(bck => bck.Name)
                                   .ToList();
        _typeNames = types.OrderBy(bck => bck.Name).Select(bck => bck.Name).ToList();

        UmlTypeDefinition umlTypeDefinition = null;
        Dictionary<string, string> mappings = new();

        foreach (Type type in types)
        {
            // On an interface type, GetProperties returns only the properties declared on that
            // interface, not inherited ones; GatherInterfaces fills those in later.
            PropertyInfo[] properties = type.GetProperties();
            // Type.GetInterfaces returns every inherited interface, indirect ones included, not
            // only the immediate parents.
            List<Type> directInterfaces = type.GetInterfaces().Where(bck => ignore.All(bck2 => bck2 != bck.Name)).ToList();
            var typeInfo = type.GetTypeInfo<ClassAttribute>();
            var mappingInfo = type.GetTypeInfo<MappingAttribute>();

            umlTypeDefinition = new UmlTypeDefinition();
            umlTypeDefinition.InterfaceType = type;
            umlTypeDefinition.UmlType = GetUmlTypeName(type.Name, mappingInfo);
            umlTypeDefinition.IsAbstract = typeInfo?.IsAbstract ?? false;
            // GetBaseInterfaces keeps only the nearest parents: for IC : IB and IB : IA, the list
            // {IB, IA} loses IA because IB inherits it, leaving {IB}.
            umlTypeDefinition.DirectInterfaces = this.GetBaseInterfaces(directInterfaces);
            // The type itself is the first member, so a definition always counts as implementing
            // its own interface.
            umlTypeDefinition.ImplementedInterfaces =
                new[] { type }.Union(directInterfaces.Select(bck => bck));
            umlTypeDefinition.IsUmlExtension = this.IsUmlExtension(type);

            this.AddPropertiesToDefinition(umlTypeDefinition, properties);
            implementedInterfacesForDefinitions.AddRange(umlTypeDefinition.DirectInterfaces.Except(implementedInterfacesForDefinitions));
            // Dictionary.Add throws ArgumentException if two scanned interfaces share a simple
            // name, even across namespaces.
            UmlTypeDefinitions.Add(umlTypeDefinition.InterfaceType.Name, umlTypeDefinition);
            if (mappingInfo == null)
                continue;
            // A mapping key used by two interfaces also throws here.
            foreach (string key in mappingInfo.MappingKeys)
                mappings.Add(key, umlTypeDefinition.InterfaceType.Name);
        }

        // Merging runs only after every definition exists, so each lookup in GatherInterfaces can
        // find its parents.
        foreach (KeyValuePair<string, UmlTypeDefinition> keyValuePair in this.UmlTypeDefinitions)
            GatherInterfaces(keyValuePair.Value);

        // Aliases are added after merging, so each alias key points to the same, already complete
        // definition object; an alias equal to an interface name throws.
        foreach (KeyValuePair<string, string> mapping in mappings)
            UmlTypeDefinitions.Add(mapping.Key, UmlTypeDefinitions[mapping.Value]);

        foreach (Type type in implementedInterfacesForDefinitions)
        {
            // The query is deferred and re-reads the dictionary on each enumeration. Alias entries
            // repeat definitions, hence Distinct. The general type itself is included when it is a
            // scanned interface, e.g. IA's list holds IA and IB.
            var types2 = UmlTypeDefinitions.Where(bck => bck.Value.ImplementedInterfaces.Any(bck => bck == type))
                .Select(bck => bck.Value.InterfaceType)
                .Distinct();

            GeneralToSpecialTypes.Add(type, types2);
        }


        // Extensions and types with no UML enum value are kept out of the enum index.
        var umlTypeDefinitions = UmlTypeDefinitions.Values.Where(bck => bck.UmlType != AllUmlTypes.None && !bck.IsUmlExtension).ToList();

        // When several definitions share a UmlType, the first one enumerated wins; the rest are
        // reachable only by name.
        foreach (UmlTypeDefinition typeDef in umlTypeDefinitions)
            if (!umlTypesToDefinition.ContainsKey(typeDef.UmlType))
                umlTypesToDefinition.Add(typeDef.UmlType, typeDef);
    }

    private bool IsRelevantType(Type bck)
    {
        return bck?.Namespace?.StartsWith("MelteBex.DataModels.MyUml.Uml2") == true || IsUmlExtension(bck);
    }

    private bool IsUmlExtension(Type bck)
    {
        string ns = bck?.Namespace ?? string.Empty;
        // Any type whose name ends in "Definition" counts as an extension regardless of its
        // namespace.
        if (bck.Name.EndsWith("Definition"))
            return true;
        if (!(ns.StartsWith("MelteBex.DataModels.MyUml.Extensions") ||
             ns.EndsWith("MelteBex.DataModels.MyUml.Extensions.None") ||
             ns.EndsWith("MelteBex.DataModels.MyUml.Extensions.Enum") ||
             ns.EndsWith("MelteBex.DataModels.MyUml.Extensions.Lp") ||
             ns.EndsWith("EXTENSION_NAMESPACE_SUFFIX")))
            return false;
        return true;
    }

    /// <summary>
    /// Derives the enum value from the adjusted type name first; otherwise the first mapping key
    /// that parses wins, and None is returned when none does.
    /// </summary>
    private AllUmlTypes GetUmlTypeName(string typename, MappingAttribute mA)
    {
        if (string.IsNullOrEmpty(typename))
            return AllUmlTypes.None;
        typename = typename.GetModelObjectName();
        // Enum.TryParse is case-sensitive here and also accepts numeric strings.
        if (Enum.TryParse(typename, out AllUmlTypes umlType))
            return umlType;

        if (mA == null)
            return AllUmlTypes.None;

        string[] keys = mA.MappingKeys;
        foreach (string key in keys)
        {
            if (Enum.TryParse(key, out umlType))
                return umlType;
        }

        return AllUmlTypes.None;
    }

    private bool IsRelevantTypeInNamespace(Type type)
    {
        if (type == null)
            return false;

        // For a grouping type, the element type (last generic argument) decides relevance instead
        // of the grouping itself.
        if (typeof(IGrouping<object, object>).IsAssignableFrom(type))
        {
            Type elementType = type.GenericTypeArguments.LastOrDefault();
            if (elementType == null)
                elementType = type;
            type = elementType;
        }

        // Matching is by simple name only, against the names collected during the scan.
        return _typeNames.Contains(type.Name);
    }

    private void AddPropertiesToDefinition(UmlTypeDefinition umlDefinition, IEnumerable<PropertyInfo> properties)
    {
        foreach (PropertyInfo info in properties)
        {
            if (info.GetTypeInfo<DefinitionIgnoreAttribute>() != null)
                continue;

            bool isEnumerable = info.IsEnumerable();
            Type realType = info.RealType(isEnumerable);
            CustomizeAttribute setUmlType = info.GetTypeInfo<CustomizeAttribute>();
            var constraint = new ConstraintDefinition(info);
            // A CustomizeAttribute's CustomName overrides the CLR property name as the UML name.
            string umlName = (setUmlType != null ? setUmlType.CustomName : null) ?? info.Name;
            // Properties whose type is one of the scanned interfaces become references; every
            // other property becomes a value property that can carry a default.
            if (IsRelevantTypeInNamespace(realType))
            {
                var implementation = new ImplementationDefinition(info);
                var reference = new ReferencePropertyDefinition(umlName, info.Name, info.DeclaringType, realType, constraint, isEnumerable)
                {
                    Implementation = implementation
                };
                umlDefinition.Add(reference);
            }
            else
            {
                DefaultValueAttribute valueInfo = info.GetTypeInfo<DefaultValueAttribute>();
                string defValue = valueInfo?.DefaultValue;
                // Without a CustomizeAttribute namespace, the value falls back to the fixed UML2
                // namespace URI.
                string defValueNS = (setUmlType != null ? setUmlType.Namespace : null) ?? "http://www.eclipse.org/uml2/5.0.0/UML";

                var value = new ValuePropertyDefinition(umlName, info.Name, info.DeclaringType, realType, constraint, isEnumerable)
                {
                    Default = defValue,
                    Namespace = defValueNS
                };

                umlDefinition.Add(value);
            }
        }
    }

    /// <summary>
    /// A depth-first merge: each implemented interface is completed before its members are copied
    /// down. The first entry is the type itself, whose recursive call returns at once and adds
    /// nothing new.
    /// </summary>
    private void GatherInterfaces(UmlTypeDefinition bck)
    {
        if (this.ignoreIfInUml.Contains(bck.InterfaceType.Name))
            return;

        this.ignoreIfInUml.Add(bck.InterfaceType.Name);

        foreach (Type type in bck.ImplementedInterfaces)
        {
            if (!this.UmlTypeDefinitions.TryGetValue(type.Name, out var value))
                continue;

            this.GatherInterfaces(value);

            // Members are matched by name, so a member declared closer to the type shadows a
            // parent's member of the same name.
            bck.Add(value.Properties.Where(property => bck.Properties.All(existing => existing.Name != property.Name)));
            bck.Add(value.References.Where(reference => bck.References.All(existing => existing.Name != reference.Name)));
        }
    }

    /// <summary>
    /// Subtracts everything the listed interfaces inherit, leaving only the nearest parents.
    /// </summary>
    private IEnumerable<Type> GetBaseInterfaces(List<Type> bck)
    {
        IEnumerable<Type> excepts = bck.SelectMany(bck => bck.GetInterfaces());
        return bck.Except(excepts);
    }

    /// <summary>
    /// Lookup order is the exact key first, then the interface name built with the "My" prefix,
    /// then the one built without a suffix. Returns null for null or empty input or when nothing
    /// matches.
    /// </summary>
    public static UmlTypeDefinition TypeDefByName(string typeName)
    {
        if (string.IsNullOrEmpty(typeName))
            return null;

        if (Instance.UmlTypeDefinitions.TryGetValue(typeName, out var umlTypeDef))
            return umlTypeDef;

        string typeNameInterface = typeName.GetInterfaceName("My");
        if (Instance.UmlTypeDefinitions.TryGetValue(typeNameInterface, out var profileDef))
            return profileDef;

        typeNameInterface = typeName.GetInterfaceName("");
        if (Instance.UmlTypeDefinitions.TryGetValue(typeNameInterface, out var profileDef2))
            return profileDef2;

        return null;
    }

    public static IEnumerable<Type> GetSpecializationsFor(Type generalType)
    {
        // Null, or a type that no scanned interface extends, gives an empty sequence rather than
        // null.
        if (generalType == null || !Instance.GeneralToSpecialTypes.ContainsKey(generalType))
            return Enumerable.Empty<Type>();
        return Instance.GeneralToSpecialTypes[generalType];
    }

    public static IEnumerable<Type> GetSpecializationsFor(AllUmlTypes umlType)
    {
        // The enum value is resolved through its name, not through the enum index.
        return GetSpecializationsFor(TypeDefByName(umlType.ToString())?.InterfaceType);
    }

    public static IEnumerable<Type> GetSpecializationsFor(string typeName)
    {
        return GetSpecializationsFor(TypeDefByName(typeName)?.InterfaceType);
    }

    public static string GetInterfaceTypeName(AllUmlTypes umlType)
    {
        UmlTypeDefinition typeDef = GetUmlTypeDefinition(umlType);
        if (typeDef == null)
            return null;

        Type intType = typeDef.InterfaceType;
        if (intType == null)
            return null;

        return intType.Name;
    }

    public static Type GetInterfaceType(AllUmlTypes umlType)
    {
        UmlTypeDefinition typeDef = GetUmlTypeDefinition(umlType);
        if (typeDef == null)
            return null;

        return typeDef.InterfaceType;
    }

    public static UmlTypeDefinition GetUmlTypeDefinition(AllUmlTypes umlType)
    {
        // The enum index only covers non-extension types, so other values fall back to the
        // name-based lookup.
        if (Instance.umlTypesToDefinition.TryGetValue(umlType, out var typeDef))
            return typeDef;

        return GetUmlTypeDefinition(umlType.ToString());
    }


    public static UmlTypeDefinition GetUmlTypeDefinition(string umlTypeName)
    {
        return TypeDefByName(umlTypeName);
    }

    public static UmlTypeDefinition GetUmlTypeDefinition(Type type)
    {
        // The type must not be null; only its simple name is used.
        return GetUmlTypeDefinition(type.Name);
    }

    public static IEnumerable<Type> GetDirectInterfaces(string typeName)
    {
        return TypeDefByName(typeName)?.DirectInterfaces ?? Enumerable.Empty<Type>();
    }

    public static IEnumerable<Type> GetInterfaces(string typeName)
    {
        return TypeDefByName(typeName)?.ImplementedInterfaces ?? Enumerable.Empty<Type>();
    }

    public static ValuePropertyDefinition GetPropertyDefinition(string typeName, string propertyName, bool onlyWithDefaultValues = false)
    {
        // The first property whose Name equals the given name exactly wins; returns null when
        // there is no such property or no such type.
        return GetPropertyDefinitions(typeName, onlyWithDefaultValues).FirstOrDefault(bck => bck.Name == propertyName);
    }

    public static IEnumerable<ValuePropertyDefinition> GetPropertyDefinitions(string typeName, bool onlyWithDefaultValues = false)
    {
        if (onlyWithDefaultValues)
        {
            // The null-conditional short-circuits the whole chain, so an unknown type yields an
            // empty sequence instead of a null Where.
            return TypeDefByName(typeName)?.Properties
                .Where(bck => bck.Default != null)
                ?? Enumerable.Empty<ValuePropertyDefinition>();
        }
        else
            return TypeDefByName(typeName)?.Properties
                ?? Enumerable.Empty<ValuePropertyDefinition>();
    }

    public static ReferencePropertyDefinition GetReferenceDefinition(string typeName, string referenceName)
    {
        return GetReferenceDefinitions(typeName).FirstOrDefault(bck => bck.Name == referenceName);
    }

    public static IEnumerable<ReferencePropertyDefinition> GetReferenceDefinitions(string typeName)
    {
        return TypeDefByName(typeName)?.References ?? Enumerable.Empty<ReferencePropertyDefinition>();
    }


    /// <summary>
    /// True for exactly these seven kinds; everything else, None included, is false.
    /// </summary>
    public static bool IsActivityGroup(AllUmlTypes umlType)
    {
        switch (umlType)
        {
            case AllUmlTypes.ActivityPartition:
            case AllUmlTypes.ConditionalNode:
            case AllUmlTypes.ExpansionRegion:
            case AllUmlTypes.InterruptibleActivityRegion:
            case AllUmlTypes.LoopNode:
            case AllUmlTypes.SequenceNode:
            case AllUmlTypes.StructuredActivityNode: return true;
            default: return false;
        }
    }


    /// <summary>
    /// Recognizes the fourteen value specification kinds by enum value.
    /// </summary>
    public static bool IsValueSpecification(AllUmlTypes umlType)
    {
        switch (umlType)
        {
            case AllUmlTypes.Duration:
            case AllUmlTypes.DurationInterval:
            case AllUmlTypes.Expression:
            case AllUmlTypes.InstanceValue:
            case AllUmlTypes.Interval:
            case AllUmlTypes.LiteralBoolean:
            case AllUmlTypes.LiteralInteger:
            case AllUmlTypes.LiteralNull:
            case AllUmlTypes.LiteralReal:
            case AllUmlTypes.LiteralString:
            case AllUmlTypes.LiteralUnlimitedNatural:
            case AllUmlTypes.OpaqueExpression:
            case AllUmlTypes.TimeExpression:
            case AllUmlTypes.TimeInterval:
                return true;
            default: return false;
        }
    }

    /// <summary>
    /// Mirrors the enum overload's fourteen names as case-sensitive strings, so the two lists must
    /// be changed together; null gives false.
    /// </summary>
    public static bool IsValueSpecification(string umlType)
    {
        if (umlType == null)
            return false;
        switch (umlType)
        {
            case "Duration":
            case "DurationInterval":
            case "Expression":
            case "InstanceValue":
            case "Interval":
            case "LiteralBoolean":
            case "LiteralInteger":
            case "LiteralNull":
            case "LiteralReal":
            case "LiteralString":
            case "LiteralUnlimitedNatural":
            case "OpaqueExpression":
            case "TimeExpression":
            case "TimeInterval":
                return true;
            default: return false;
        }
    }
}
