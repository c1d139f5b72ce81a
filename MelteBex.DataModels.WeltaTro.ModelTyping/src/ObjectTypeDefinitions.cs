/*
 * Builds a catalog of type definitions from the model interfaces of one assembly and answers
 * lookups against it by name, by enum value or by CLR type. The constructor fills an enum name
 * table and then runs LoadTypeDefinitions. That method picks the interfaces the subclass accepts,
 * turns each property into a value or reference definition and copies inherited members down the
 * interface hierarchy. It also adds mapping-key aliases and records which interfaces specialize
 * each direct base. Every public lookup goes through TypeDefByName or the enum-keyed _typeMap, so
 * all of them rely on that build having finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.WeltaTro.ModelTyping
{
    /// <summary>
    /// Subclasses decide which interfaces are model types and which are extensions; one value of
    /// the enum T serves as the "none" result for unresolved kinds.
    /// </summary>
    public abstract class ObjectTypeDefinitions<T> : IObjectTypeDefinitions<T> where T : Enum
    {
        private readonly T _noneType;
        private readonly string _fallbackNamespace;
        private readonly string[] _ignoreTypes;
        private List<string> _typeNames;
        /// <summary>
        /// Enum member name to value, consulted by GetObjectType.
        /// </summary>
        private readonly Dictionary<string, T> _enumMapping = new Dictionary<string, T>();
        /// <summary>
        /// Names already handled by UpdatePropsAndRefs, so each definition is merged once and
        /// recursion over shared ancestors stops.
        /// </summary>
        private readonly List<string> _updatedProps = new List<string>();
        /// <summary>
        /// Enum value to the first non-extension definition of that kind; later definitions with
        /// the same value are not stored.
        /// </summary>
        private Dictionary<T, ISpecificTypeDefinition<T>> _typeMap = new Dictionary<T, ISpecificTypeDefinition<T>>();
        /// <summary>
        /// Keyed by interface name, plus mapping-key aliases that point at the same definition
        /// instance.
        /// </summary>
        private Dictionary<string, TypeDefinition<T>> _typeDefinitions;

        protected ObjectTypeDefinitions(Assembly assembly, string model, T unknownType, params string[] defaultRootTypeNames)
        {
            _ignoreTypes = defaultRootTypeNames;
            _noneType = unknownType;
            _fallbackNamespace = model;
            var type = typeof(T);
            // For an enum with members A and B this yields {"A": A, "B": B}.
            _enumMapping = Enum.GetNames(type).ToDictionary(key => key, value => (T)Enum.Parse(type, value));
            // Runs during base construction, so overrides of IsModelInterfaceType and
            // IsExtensionType execute before the derived constructor body.
            LoadTypeDefinitions(assembly);

        }

        private void LoadTypeDefinitions(Assembly assembly)
        {
            // Only the first call builds the dictionaries; the _typeMap and TypeDefinitions steps
            // below run on every call.
            if (_typeDefinitions == null)
            {
                List<Type> allDirectInterfaces = new List<Type>();

                _typeDefinitions = new Dictionary<string, TypeDefinition<T>>();
                GeneralToSpecialTypes = new Dictionary<Type, IEnumerable<Type>>();

                // Sorting by name fixes the order of _typeNames and of insertion into
                // _typeDefinitions; ignored root names are also stripped from each
                // implemented-interface list below.
                var assemblyInterfaces = assembly.GetTypes().Where(m => m.IsInterface && IsModelInterfaceType(m) &&
                                                                        _ignoreTypes.All(ignore => ignore != m.Name)).OrderBy(item => item.Name).ToList();

                // IsReference checks property types against this list, which holds interface names
                // only, not mapping aliases.
                _typeNames = assemblyInterfaces.Select(item => item.Name).ToList();
                var objectTypeToMyLanguageNameMap = new Dictionary<string, string>();

                foreach (Type modelInterface in assemblyInterfaces)
                {
                    PropertyInfo[] propertyInfos = modelInterface.GetProperties();
                    var implementedInterfaces = modelInterface.GetInterfaces().Where(item => _ignoreTypes.All(ignore => ignore != item.Name)).ToList();
                    var classType = modelInterface.GetTypeInfo<ClassAttribute>();
                    var mappingAttribute = modelInterface.GetTypeInfo<MappingAttribute>();
                    var typeDefinition = new TypeDefinition<T>
                    {
                        InterfaceType = modelInterface,
                        Type = GetObjectType(modelInterface.Name, mappingAttribute),
                        IsAbstract = classType?.IsAbstract ?? false,
                        DirectInterfaces = GetDirectInterface(implementedInterfaces),
                        ImplementedInterfaces = new[] { modelInterface }.Union(implementedInterfaces.Select(item => item)),
                        IsExtension = IsExtensionType(modelInterface)
                    };
                    // Collects each direct base once; these become the keys of
                    // GeneralToSpecialTypes.
                    allDirectInterfaces.AddRange(typeDefinition.DirectInterfaces.Except(allDirectInterfaces));
                    AddReferencesAndProperties(typeDefinition, propertyInfos);

                    // Dictionary.Add throws if two accepted interfaces share a simple name.
                    _typeDefinitions.Add(typeDefinition.InterfaceType.Name, typeDefinition);
                    if (mappingAttribute != null)
                    {
                        foreach (var key in mappingAttribute.MappingKeys)
                        {
                            // A mapping key used by two interfaces makes this Add throw.
                            objectTypeToMyLanguageNameMap.Add(key, typeDefinition.InterfaceType.Name);
                        }
                    }
                }

                // Merging waits until every definition exists, because an ancestor is found by its
                // name in _typeDefinitions.
                foreach (var item in _typeDefinitions)
                {
                    UpdatePropsAndRefs(item.Value);
                }

                // map the mullti objecttype definitions
                foreach (var objectTypeMapping in objectTypeToMyLanguageNameMap)
                {
                    // Aliases are added after merging so they share the already completed
                    // definitions; an alias equal to an interface name throws here.
                    _typeDefinitions.Add(objectTypeMapping.Key, _typeDefinitions[objectTypeMapping.Value]);
                }

                foreach (var general in allDirectInterfaces)
                {
                    // ImplementedInterfaces contains the interface itself, so a general type that
                    // is also a model type lists itself; aliases repeat definitions, hence
                    // Distinct.
                    var specializations = _typeDefinitions.Where(item => item.Value.ImplementedInterfaces.Any(implementedInterfaces => implementedInterfaces == general)).Select(item => item.Value.InterfaceType).Distinct();
                    GeneralToSpecialTypes.Add(general, specializations);
                }
            }

            // Drops definitions whose kind is the none value and extension definitions; alias
            // entries repeat in Values, but the ContainsKey check skips them.
            var nonExtensionDefinitions = _typeDefinitions.Values.Where(item => _noneType.Equals(item.Type) == false && item.IsExtension == false).ToList();
            foreach (var item in nonExtensionDefinitions)
            {
                if (_typeMap.ContainsKey(item.Type) == false)
                {
                    _typeMap.Add(item.Type, item);
                }
            }

            // Public copy of the name map, aliases included.
            TypeDefinitions = _typeDefinitions.ToDictionary(item => item.Key, item => item.Value as ISpecificTypeDefinition<T>);
        }
        protected abstract bool IsModelInterfaceType(Type type);
        protected abstract bool IsExtensionType(Type type);

        public Dictionary<string, ISpecificTypeDefinition<T>> TypeDefinitions { get; protected set; }
        public Dictionary<Type, IEnumerable<Type>> GeneralToSpecialTypes { get; protected set; }

        public IEnumerable<string> TypeNames => _typeNames;

        private bool IsReference(Type type)
        {
            if (type == null)
            {
                return false;
            }

            if (typeof(IGrouping<,>).IsAssignableFrom(type))
            {
                type = type.GenericTypeArguments?.LastOrDefault() ?? type;
            }

            // Matching is by simple name only, so any type whose name equals a model interface
            // name counts as a reference.
            return _typeNames.Contains(type!.Name);
        }

        /// <summary>
        /// Sorts each property into a reference (its type is a model interface) or a value
        /// property; properties marked DefinitionIgnore are skipped.
        /// </summary>
        private void AddReferencesAndProperties(TypeDefinition<T> typeDefinition, IEnumerable<PropertyInfo> propertyInfos)
        {
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                if (propertyInfo.GetTypeInfo<DefinitionIgnoreAttribute>() != null)
                {
                    continue;
                }

                var enumerable = propertyInfo.IsEnumerable();
                var propType = propertyInfo.RealType(enumerable);
                var customizeAttribute = propertyInfo.GetTypeInfo<CustomizeAttribute>();
                var constraint = new ConstraintDefinition(propertyInfo);
                // The custom name replaces the exposed name, while propertyInfo.Name is still
                // passed alongside it.
                var propName = customizeAttribute?.CustomName ?? propertyInfo.Name;
                var implementation = new ImplementationDefinition(propertyInfo);
                if (IsReference(propType))
                {
                    typeDefinition.AddReference(new ReferencePropertyDefinition(propName, propertyInfo.Name, propertyInfo.DeclaringType, propType, constraint, enumerable) { Implementation = implementation });
                }
                else
                {
                    var defaultValue = propertyInfo.GetTypeInfo<DefaultValueAttribute>()?.DefaultValue;
                    // Value properties take the namespace from the Customize attribute, else the
                    // model string given to the constructor.
                    var prefix = customizeAttribute?.Namespace ?? _fallbackNamespace;
                    typeDefinition.AddProperty(new ValuePropertyDefinition(propName, propertyInfo.Name, propertyInfo.DeclaringType, propType, constraint, enumerable) { Implementation = implementation, Default = defaultValue, Namespace =  prefix});
                }

            }
        }

        /// <summary>
        /// Merges ancestors first, recursively, so their own inherited members are already present.
        /// A member whose name the current definition already has is not copied. Example: if IB
        /// extends IA and both declare Name, IB keeps its own Name and gains IA's other members.
        /// </summary>
        protected virtual void UpdatePropsAndRefs(TypeDefinition<T> typeDefinition)
        {
            if (_updatedProps.Contains(typeDefinition.InterfaceType.Name))
            {
                return;
            }

            _updatedProps.Add(typeDefinition.InterfaceType.Name);
            // The list starts with the interface itself; that visit returns at once because its
            // name is already in _updatedProps.
            foreach (var ifz in typeDefinition.ImplementedInterfaces)
            {
                if (_typeDefinitions.TryGetValue(ifz.Name, out var value))
                {
                    UpdatePropsAndRefs(value);

                    var properties = value.Properties.Where(ancestor => typeDefinition.Properties.All(current => current.Name != ancestor.Name));
                    typeDefinition.AddProperties(properties);

                    var references = value.References.Where(ancestor => typeDefinition.References.All(current => current.Name != ancestor.Name));
                    typeDefinition.AddReferences(references);
                }
            }
        }

        /// <summary>
        /// The interface name goes through GetModelObjectName and is matched against the enum
        /// names. Failing that, the mapping keys are tried in order and the first matching key
        /// wins; otherwise the none value is returned.
        /// </summary>
        protected virtual T GetObjectType(string typeName, MappingAttribute mapping)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return _noneType;
            }

            typeName = typeName.GetModelObjectName();

            if (_enumMapping.TryGetValue(typeName, out var typeKind))
            {
                return typeKind;
            }

            if (mapping == null)
            {
                return _noneType;
            }

            foreach (var mappingKey in mapping.MappingKeys)
            {
                if (_enumMapping.TryGetValue(mappingKey, out var mappedKind))
                {
                    return mappedKind;
                }
            }

            return _noneType;
        }

        /// <summary>
        /// Removes any interface that another one in the list inherits. Example: for [IB, IA] where
        /// IB extends IA, IA appears in IB.GetInterfaces(), so the result is [IB].
        /// </summary>
        protected IEnumerable<Type> GetDirectInterface(List<Type> interfaces)
        {
            var indirectInterfaces =
                interfaces.SelectMany(item => item.GetInterfaces());
            return interfaces.Except(indirectInterfaces);
        }

        /// <summary>
        /// Returns null for null or empty input or when nothing matches. Otherwise it tries three
        /// keys in turn: the exact key, then GetInterfaceName with "My", then GetInterfaceName with
        /// its default.
        /// </summary>
        public ISpecificTypeDefinition<T> TypeDefByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            if (_typeDefinitions.TryGetValue(typeName, out var definition))
            {
                return definition;
            }

            string name = typeName.GetInterfaceName("My");
            if (_typeDefinitions.TryGetValue(name, out var myPrefixedDefinition))
            {
                return myPrefixedDefinition;
            }

            name = typeName.GetInterfaceName();
            if (_typeDefinitions.TryGetValue(name, out var defaultDefinition))
            {
                return defaultDefinition;
            }

            return null;
        }

        public IEnumerable<Type> GetSpecializationsFor(Type generalType)
        {
            // Unknown or null types give an empty sequence rather than throwing.
            if (generalType == null || GeneralToSpecialTypes.ContainsKey(generalType) == false)
            {
                return Enumerable.Empty<Type>();
            }

            return GeneralToSpecialTypes[generalType];
        }

        public IEnumerable<Type> GetSpecializationsFor(T type)
        {
            // Looks up by the enum member's name rather than through _typeMap.
            return GetSpecializationsFor(TypeDefByName(type.ToString())?.InterfaceType);
        }

        public IEnumerable<Type> GetSpecializationsFor(string typeName)
        {
            return GetSpecializationsFor(TypeDefByName(typeName)?.InterfaceType);
        }

        public string GetInterfaceTypeName(T type)
        {
            return GetTypeDefinition(type)?.InterfaceType?.Name;
        }

        public Type GetInterfaceType(T type)
        {
            return GetTypeDefinition(type)?.InterfaceType;
        }

        /// <summary>
        /// Tries _typeMap first and falls back to a name lookup, so extension definitions are
        /// reachable only through the name.
        /// </summary>
        public ISpecificTypeDefinition<T> GetTypeDefinition(T objectType)
        {
            if (_typeMap.TryGetValue(objectType, out var definition))
            {
                return definition;
            }
            return GetTypeDefinition(objectType.ToString());
        }

        public ISpecificTypeDefinition<T> GetTypeDefinition(string objectTypeName)
        {
            return TypeDefByName(objectTypeName);
        }

        public ISpecificTypeDefinition<T> GetTypeDefinition(Type type)
        {
            // type must not be null; only its simple name is used.
            return GetTypeDefinition(type.Name);
        }

        public IEnumerable<Type> GetDirectInterfaces(string typeName)
        {
            return TypeDefByName(typeName)?.DirectInterfaces ?? Enumerable.Empty<Type>();
        }

        public IEnumerable<Type> GetInterfaces(string typeName)
        {
            return TypeDefByName(typeName)?.ImplementedInterfaces ?? Enumerable.Empty<Type>();
        }

        public IValuePropertyDefinition GetPropertyDefinition(string typeName, string propertyName, bool onlyWithDefaultValues = false)
        {
            // Returns the first definition whose Name equals propertyName, or null.
            return GetPropertyDefinitions(typeName, onlyWithDefaultValues)
                .FirstOrDefault(item => item.Name == propertyName);
        }

        public IEnumerable<IValuePropertyDefinition> GetPropertyDefinitions(string typeName, bool onlyWithDefaultValues = false)
        {
            // With the flag set, only properties that carry a non-null Default are returned.
            if (onlyWithDefaultValues)
            {
                return TypeDefByName(typeName)?.Properties.Where(item => item.Default != null) ??
                       Enumerable.Empty<ValuePropertyDefinition>();
            }

            return TypeDefByName(typeName)?.Properties ?? Enumerable.Empty<ValuePropertyDefinition>();
        }

        public IReferencePropertyDefinition GetReferenceDefinition(string typeName, string referenceName)
        {
            return GetReferenceDefinitions(typeName)
                   .FirstOrDefault(item => item.Name == referenceName);
        }

        public IEnumerable<IReferencePropertyDefinition> GetReferenceDefinitions(string typeName)
        {
            // An unknown type name yields an empty sequence.
            return TypeDefByName(typeName)?.References ?? Enumerable.Empty<ReferencePropertyDefinition>();
        }
    }
}
