/*
 * Reflection and naming helpers that detect collection properties, find element types, read a
 * single attribute and convert between model and interface names.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes
{
    public static class ReflectionExtensions
    {
        public static bool IsEnumerable(this PropertyInfo property)
        {
            if (property == null) return false;
            // Only generic types count, so string and int[] are not enumerable here while
            // List<int> is.
            return property.PropertyType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(property.PropertyType);
        }

        public static Type RealType(this PropertyInfo property, bool isEnumerable = false)
        {
            var realType = property?.PropertyType;
            // For a collection this gives the first generic argument, e.g. List<Order> gives
            // Order; without one it keeps the property type.
            if (property != null && (isEnumerable || property.IsEnumerable()))
                realType = property.PropertyType.GenericTypeArguments.FirstOrDefault() ??
                           realType; //first generic argument if it is enumerable
            return realType;
        }

        public static T GetTypeInfo<T>(this PropertyInfo prop) where T : Attribute
        {
            // Returns null when the attribute is absent.
            return (T) Attribute.GetCustomAttribute(prop, typeof(T));
        }

        public static T GetTypeInfo<T>(this Type type) where T : Attribute
        {
            return (T) Attribute.GetCustomAttribute(type, typeof(T));
        }

        public static string GetInterfaceName(this string typeName, string prefix = "")
        {
            if (string.IsNullOrEmpty(typeName)) return "";

            // A lowercase second letter keeps the whole name, so "Order" with prefix "My" gives
            // "IMyOrder"; otherwise the first letter is replaced, so "COrder" gives "IOrder".
            if (char.IsLower(typeName[1]))
                return "I" + prefix + typeName;

            return "I" + prefix + typeName.Substring(1);
        }

        public static string GetModelObjectName(this string typeName)
        {
            if (string.IsNullOrEmpty(typeName)) return typeName;

            // Removes an Ext suffix and then one prefix, so "IMyOrderExt" becomes "Order" and
            // "IOrder" becomes "Order".
            if (typeName.EndsWith("Ext"))
                typeName = typeName.Substring(0, typeName.Length - 3);

            if (typeName.StartsWith("IMy"))
                return typeName.Substring(3);

            if (typeName[0] == 'I' && char.IsUpper(typeName[1]))
                return typeName.Substring(1);

            return typeName;
        }
    }
}
