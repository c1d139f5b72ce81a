/*
 * Provides reflection and naming helpers: detecting collection properties and their element type,
 * reading a single attribute, and converting type names between interface and UML forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MelteBex.DataModels.MyUml.ReflectionAttributes
{
   public static class Extensions
   {
      /// <summary>
      /// Needs a generic type that is also IEnumerable, so List&lt;int&gt; qualifies but string,
      /// arrays and int? do not.
      /// </summary>
      public static bool IsEnumerable(this PropertyInfo property)
      {
         return property is not null
                && property.PropertyType.IsGenericType
                && typeof(IEnumerable).IsAssignableFrom(property.PropertyType);
      }

      public static Type RealType(this PropertyInfo property, bool isEnumerable = false)
      {
         var type = property?.PropertyType;
         if (property is not null && (isEnumerable || property.IsEnumerable()))
         {
            // Takes the first type argument, so Dictionary<string,int> yields string; passing
            // isEnumerable as true also unwraps int? to int.
            type = property.PropertyType.GenericTypeArguments.FirstOrDefault() ?? type;
         }

         return type;
      }

      public static T GetTypeInfo<T>(this PropertyInfo prop) where T : Attribute
      {
         // Null when the attribute is absent; GetCustomAttribute throws if more than one is
         // applied.
         return (T)Attribute.GetCustomAttribute(prop, typeof(T));
      }

      public static T GetTypeInfo<T>(this Type type) where T : Attribute
      {
         return (T)Attribute.GetCustomAttribute(type, typeof(T));
      }

      public static string GetInterfaceName(this string typeName, string prefix = "")
      {
         if (string.IsNullOrEmpty(typeName))
         {
            return "";
         }
         // A lowercase second letter keeps the whole name, otherwise the first letter is dropped:
         // "Class" and "XClass" both become "IClass", and prefix "Uml" gives "IUmlClass".
         return "I" + prefix + (char.IsLower(typeName[1]) ? typeName : typeName.Substring(1));
      }

      public static string GetUmlName(this string typeName)
      {
         if (string.IsNullOrEmpty(typeName))
         {
            return typeName;
         }

         // The whole suffix is cut, so "ClassImpl" becomes "Class" before the prefix and
         // interface checks below.
         if (typeName.EndsWith("Impl"))
         {
            typeName = typeName.Substring(0, typeName.Length - 4);
         }

         if (typeName.StartsWith("Lal"))
         {
            return typeName.Substring(3);
         }

         return typeName[0] == 'I' && char.IsUpper(typeName[1])
            ? typeName.Substring(1)
            : typeName;
      }
   }
}
