using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts;

public static class Utils
{
    /// <summary>
    /// Caches the public property list per type so reflection runs once per type; entries are never
    /// removed.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, PropertyInfo[]> PropertyInfos =
        new ConcurrentDictionary<Type, PropertyInfo[]>();


    /// <summary>
    /// Two-level cache: element type, then requested property name, to the resolved identifier.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, ConcurrentDictionary<String, PropertyIdentifier>>
        PropertyIdentifiers =
            new ConcurrentDictionary<Type, ConcurrentDictionary<string, PropertyIdentifier>>();

    /// <summary>
    /// Tries to get a PropertyIdentifier that uses the <c>Id</c> of the MelteBex.DataModels.MyUml.Uml2.ICommonalities.IModelProperty
    /// and falls back onto the <c>Name</c> if unsuccessful.
    /// </summary>
    /// <param name="propertyName">The name of the property to find</param>
    /// <typeparam name="T">The Type of the ModelElement</typeparam>
    /// <returns></returns>
    public static PropertyIdentifier GetPropertyId<T>(string propertyName)
    {
        return GetPropertyId(propertyName, typeof(T));
    }


    private static PropertyInfo[] GetCachedPropertyInfos(Type typeOfIModelObject)
    {
        // Check-then-add is not atomic, so two threads may both reflect the same type; TryAdd
        // keeps the first array and the second caller returns its own equal copy.
        if (PropertyInfos.TryGetValue(typeOfIModelObject, out var typeProperties))
        {
            return typeProperties;
        }

        typeProperties = typeOfIModelObject.GetProperties();
        PropertyInfos.TryAdd(typeOfIModelObject, typeProperties);
        return typeProperties;
    }

    /// <summary>
    /// Tries to get a PropertyIdentifier that uses the <c>Id</c> of the MelteBex.DataModels.MyUml.Uml2.ICommonalities.IModelProperty
    /// and falls back onto the <c>Name</c> if unsuccessful.
    /// </summary>
    /// <param name="propertyName">The name of the property to find</param>
    /// <param name="ofType">The Type of the ModelElement</param>
    /// <returns>A PropertyIdentifier</returns>
    public static PropertyIdentifier GetPropertyId(string propertyName, Type ofType)
    {
        // Cache hits are keyed by the name as passed in, not by the resolved definition name, so
        // different spellings each get their own entry.
        if (PropertyIdentifiers.TryGetValue(ofType, out var ofTypePropertyIdCache)
            && ofTypePropertyIdCache.TryGetValue(propertyName, out var propertyIdResult))
        {
            return propertyIdResult;
        }

        propertyIdResult = new PropertyIdentifier();

        // The final false argument is passed through to the definition lookup unchanged.
        var propertyDefinition = MyUmlDefinition.GetPropertyDefinition(ofType.Name, propertyName, false);
        if (propertyDefinition != null)
        {
            // The second WithPropertyName call runs after the first, so the bag name is what ends
            // up as the property name.
            propertyIdResult = propertyIdResult.WithPropertyName(propertyDefinition.Name)
                .WithPropertyName(propertyDefinition.BagName)
                .WithPropertyNamespace(propertyDefinition.Namespace)
                .WithName(GetPropertyIdUnsafe(propertyDefinition.Name, ofType).Name);
        }
        else
        {
            // Without a definition the identifier carries only the plain name, with no namespace
            // or bag name.
            propertyIdResult = GetPropertyIdUnsafe(propertyName, ofType);
        }


        // A missing inner cache is created here; if another thread added one first, TryAdd leaves
        // that one in place.
        if (ofTypePropertyIdCache == null)
        {
            ofTypePropertyIdCache = new ConcurrentDictionary<string, PropertyIdentifier>();
            PropertyIdentifiers.TryAdd(ofType, ofTypePropertyIdCache);
        }

        // Re-reading after TryAdd makes every thread write into whichever inner dictionary
        // actually won the race.
        PropertyIdentifiers.TryGetValue(ofType, out ofTypePropertyIdCache);
        // TryAdd keeps the first result stored for a name, so concurrent callers may return equal
        // but distinct instances.
        ofTypePropertyIdCache?.TryAdd(propertyName, propertyIdResult);

        return propertyIdResult;
    }

    /// <summary>
    /// Unsafe in this case means that the id may not reflect the property name 
    /// but a unique value to identify it inside the parent element.
    /// </summary>
    /// <param name="propertyName"></param>
    /// <param name="ofType"></param>
    /// <returns></returns>
    public static PropertyIdentifier GetPropertyIdUnsafe(string propertyName, Type ofType)
    {
        // The type argument is not used; the identifier depends on the name alone.
        return new PropertyIdentifier(propertyName);
    }

    private static readonly ConcurrentDictionary<Type, Type[]> CachedIInterfaces =
        new ConcurrentDictionary<Type, Type[]>();

    private static readonly ConcurrentDictionary<Type, Type[]> CachedGenericArguments =
        new ConcurrentDictionary<Type, Type[]>();

    /// <summary>
    /// Same lock-free check-then-add pattern as the property cache; a race costs only a repeated
    /// reflection call.
    /// </summary>
    private static Type[] GetCachedInterfaces(Type typeOfIModelObject)
    {
        if (CachedIInterfaces.TryGetValue(typeOfIModelObject, out var interfaces))
        {
            return interfaces;
        }

        interfaces = typeOfIModelObject.GetInterfaces();
        CachedIInterfaces.TryAdd(typeOfIModelObject, interfaces);
        return interfaces;
    }

    private static Type[] GetCachedGenericArguments(Type typeOfPropertyInfo)
    {
        if (CachedGenericArguments.TryGetValue(typeOfPropertyInfo, out var genericTypeOfProperty))
        {
            return genericTypeOfProperty;
        }

        genericTypeOfProperty = typeOfPropertyInfo.GetGenericArguments();
        CachedGenericArguments.TryAdd(typeOfPropertyInfo, genericTypeOfProperty);
        return genericTypeOfProperty;
    }


    /// <summary>
    /// Gets all properties of type IEnumerable&lt;T&gt;, T[] or T.</ br>
    /// where T is the <c>compatiblePropertyType</c>
    /// if T == <c>compatiblePropertyType</c> 
    /// </summary>
    /// <param name="type">type to get the properties from</param>
    /// <param name="compatiblePropertyType">has to be an interface</param>
    /// <returns>all properties of type IEnumerable&lt;T&gt;, T[] and T also if T implements <c>compatiblePropertyType</c></returns>
    public static IEnumerable<PropertyInfo> GetPropertiesOfEnumerableType(this Type type,
        Type compatiblePropertyType)
    {
        // Interface membership is tested through GetInterfaces, which never lists a class, so only
        // interfaces can match.
        if (!compatiblePropertyType.IsInterface)
            throw new ArgumentException(
                $"Need an Interface as {nameof(compatiblePropertyType)} but was '{compatiblePropertyType.FullName}'.");

        var propertyInfos = GetCachedPropertyInfos(type);

        foreach (var propertyInfo in propertyInfos)
        {
            if (propertyInfo.PropertyType.IsGenericType)
            {
                // Only the first generic argument is inspected; for a dictionary-like type that is
                // the key type.
                var propType = GetCachedGenericArguments(propertyInfo.PropertyType);

                // A generic type with no arguments would make the index below throw, so it is
                // skipped.
                if (!propType.Any())
                    // Hack to make Unit-Tests work
                    continue;

                var typeOfProp = propType[0];
                // The element type itself is not in its own GetInterfaces list, so it is compared
                // directly to yield a property typed exactly as the interface.
                if (typeOfProp != compatiblePropertyType
                    && !GetCachedInterfaces(typeOfProp).Contains(compatiblePropertyType))
                    // Not relevant for the scan
                    continue;

                yield return propertyInfo;
            }
            else if (propertyInfo.PropertyType.IsArray)
            {
                // Arrays are yielded whatever their element type; the interface filter applies
                // only to generic properties.
                yield return propertyInfo;
            }

            // forget it, it has to be an array or enumerable. 
        }
    }

    /// <summary>
    /// Helper to check flags with faster performance.
    /// The default <see cref="Enum.HasFlag"/> uses reflection to determine the underlying type and compares ints instead of bit-AND.
    /// </summary>
    /// <param name="constraints"></param>
    /// <param name="flag"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasFlagFast(this ReferenceConstraints constraints, ReferenceConstraints flag) =>
        (constraints & flag) == flag;

    /// <summary>
    /// Helper to check flags with faster performance.
    /// The default <see cref="Enum.HasFlag"/> uses reflection to determine the underlying type and compares ints instead of bit-AND.
    /// </summary>
    /// <param name="branches"></param>
    /// <param name="flag"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasFlagFast(this Branch branches, Branch flag) => (branches & flag) == flag;

    /// <summary>
    /// Helper to check flags with faster performance.
    /// The default <see cref="Enum.HasFlag"/> uses reflection to determine the underlying type and compares ints instead of bit-AND.
    /// </summary>
    /// <param name="diffState"></param>
    /// <param name="flag"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasFlagFast(this DiffState diffState, DiffState flag) => (diffState & flag) == flag;

    /// <inheritdoc cref="HasFlagFast(DiffState, DiffState)"/>
    public static bool HasState(this DiffState diffState, DiffState flag) => (diffState & flag) == flag;

    /// <summary>True when the state shares at least one flag with <paramref name="states"/>.</summary>
    public static bool IsOneOf(this DiffState diffState, DiffState states) => (diffState & states) != 0;

    /// <inheritdoc cref="IsOneOf"/>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsOneOfFast(this DiffState diffState, DiffState states) => (diffState & states) != 0;

    /// <summary>True when the constraints share at least one flag with <paramref name="flags"/>.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsOneOfFast(this ReferenceConstraints constraints, ReferenceConstraints flags) => (constraints & flags) != 0;
}
