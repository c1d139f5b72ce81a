using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    /// <summary>Metaclass scope and property names of SysML2 values stored by the facade (scope first).</summary>
    internal static class MetaData
    {
        public const string Comment = "Comment";
        public const string Comment_Locale = "Locale";
        public const string Comment_Body = "Body";
        public const string CollectExpression = "CollectExpression";
        public const string CollectExpression_Operator = "Operator";
        public const string Occurrence = "Occurrence";
        public const string Occurrence_IsIndividual = "IsIndividual";
        public const string Step = "Step";
        public const string Step_PortionKind = "PortionKind";
    }

    /// <summary>Library element that semantic metadata specializes.</summary>
    internal enum SemanticLibraryElement { MetaDataFeature }

    /// <summary>Library element that syntactic metadata specializes.</summary>
    internal enum SyntacticLibraryElement { MetadataFeature }

    /// <summary>
    /// KerML/SysML name lexics: a basic name is a letter or '_' followed by letters, digits or '_';
    /// any other name is written as an unrestricted name in single quotes with escapes.
    /// </summary>
    internal static class SysMLNameEscaping
    {
        private static readonly Regex BasicName = new Regex("^[A-Za-z_][A-Za-z0-9_]*$", RegexOptions.Compiled);
        private const string EscapableControls = "\b\t\n\f\r";

        public static bool IsBasicName(string name) => name != null && BasicName.IsMatch(name);

        /// <summary>A name with a control character that has no escape sequence cannot be written.</summary>
        public static bool IsInvalidName(string name)
            => name == null || name.Any(c => char.IsControl(c) && EscapableControls.IndexOf(c) < 0);

        public static string EscapeUnrestrictedName(string name)
        {
            var text = new StringBuilder(name.Length);
            foreach (var c in name)
            {
                text.Append(c switch
                {
                    '\'' => "\\'",
                    '"' => "\\\"",
                    '\\' => "\\\\",
                    '\b' => "\\b",
                    '\t' => "\\t",
                    '\n' => "\\n",
                    '\f' => "\\f",
                    '\r' => "\\r",
                    _ => c.ToString(),
                });
            }
            return text.ToString();
        }
    }

    internal static class OclTypeExtensions
    {
        /// <summary>Whether the object is of the given type or one derived from it.</summary>
        public static bool OclKindOf(this object source, Type type) => type.IsInstanceOfType(source);
    }
}
