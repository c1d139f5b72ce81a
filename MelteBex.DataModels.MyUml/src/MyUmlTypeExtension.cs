/*
 * Builds conversion delegates once and exposes them as extension methods that turn AllUmlTypes and
 * MyUmlReference values into strings and strings into AllUmlTypes. MapToUmlType layers its own
 * rules over the parser: it checks empty input, then an alias, then an exact parse, then a retry
 * without prefixes.
 */
#pragma warning disable
using System.Runtime.CompilerServices;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml{
    public static class MyUmlTypeExtension {
        public static readonly System.Func<string, bool> DoesAllUmlTypesContain; 
        //AllUmlTypes
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToStringFast(this AllUmlTypes umlType){
            return AllUmlTypesToString(umlType); 
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static AllUmlTypes ToUmlType(this string umlType){
            return AllUmlTypesParser(umlType);
        }
        public static readonly System.Func<AllUmlTypes, string> AllUmlTypesToString; 
        public static readonly System.Func<string, AllUmlTypes> AllUmlTypesParser; 

        //MyUmlReference
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToStringFast(this MyUmlReference umlReference){
            return MyUmlReferenceToString(umlReference); 
        }
        public static readonly System.Func<MyUmlReference, string> MyUmlReferenceToString; 

        /// <summary>
        /// C# runs the static constructor before any member of the class is first used, so the
        /// readonly delegates are set before the inlined extension methods call them.
        /// </summary>
        static MyUmlTypeExtension(){
            DoesAllUmlTypesContain = EnumMethodBuilder.GetFastEnumCheck<AllUmlTypes>();
            AllUmlTypesParser = EnumMethodBuilder.GetFastEnumParser<AllUmlTypes>(AllUmlTypes.None);
            AllUmlTypesToString = EnumMethodBuilder.GetFastToString<AllUmlTypes>();
            MyUmlReferenceToString = EnumMethodBuilder.GetFastToString<MyUmlReference>();
        }

        public static AllUmlTypes MapToUmlType(this string typeName){ 
            // Null or empty names return None without calling the parser.
            if(string.IsNullOrEmpty(typeName)){ 
                return AllUmlTypes.None;

            }
            // This check runs before parsing, so "Entity" always maps to InformationItem, whatever
            // the parser would return for it.
            if("Entity" == typeName)
            { 
                return AllUmlTypes.InformationItem;
            }
            AllUmlTypes umlClass = AllUmlTypesParser(typeName); 
            // A None result from the parser counts as a miss here and triggers the prefix-stripped
            // retry below.
            if(umlClass != AllUmlTypes.None)
            {
                return umlClass; 
            }
            // Retried without WeltaTro prefixes only after the full name fails, so an exact
            // match wins; a second miss still returns None.
            string typeNameWithoutPrefix = EnumMethodBuilder.RemoveWeltaTroPrefixes(typeName);
            return AllUmlTypesParser(typeNameWithoutPrefix); 
        }
    }

}
