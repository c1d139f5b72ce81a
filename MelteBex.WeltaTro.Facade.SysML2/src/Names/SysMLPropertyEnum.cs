// Property keys of some SysML2 facade classes (MyLibraryPackage.cs) in hidden form: each key is an
// enum member whose name and description stand for the stored property name and namespace. The
// descriptions are not part of the code here, so ToDescriptionString gives the member name and the
// properties are stored under these names; get and set of one property use different members where
// the code says so, and then do not meet.
using System;
using System.ComponentModel;
using System.Reflection;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    internal enum SysMLPropertyEnum
    {
        o03ce4b24728433f8d63b6ca90efd03f,
        o05eba617b922cc698baaade41ed0f10,
        o3871f22736894229b37cbbad7a20c0be,
        o4c76a2b84854e159eb89b070a20d5c3,
        o7ed6720c87eaf588f20cc9edf29b13a,
        o87c625d0ed10428b91aaf65ede83707f,
        o8b02461af514b769b9318b37d624211,
        oa5ff457a72a4af2fa18f6c9bcad4e26,
        ob5fd3d4db4a45bc999fe2878c9a543b,
        oc6251ca70fa2d3a1baf4a28b3ad00ed2,
        od7d987cfce418bb56ac9cc19c541733,
        od8f76bf0806a3ea8bddb26f12ca6cb3,
        oe0ad9f3c7b534859bd84ed5045055c2,
        oe9e6f33bf4bf880cfbc024e6974c4ca,
    }

    internal static class EnumDescriptionExtensions
    {
        /// <summary>The [Description] of an enum member, or its name when it has none.</summary>
        public static string ToDescriptionString(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}
