/*
 * Property definition for a plain value that adds a namespace and a default value as text; its
 * one-line display combines declaring type, bag name, namespace-qualified name, type and default.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    [DebuggerDisplay("{ObjectDisplay,nq}")]
    public class ValuePropertyDefinition : BasePropertyDefinition, IValuePropertyDefinition
    {
        /// <summary>
        /// Namespace and Default have public setters and the constructor leaves them unset, so both
        /// stay null until assigned.
        /// </summary>
        public string Namespace { get; set; }
        public string Default { get; set; }

        public ValuePropertyDefinition(string bagName, string name, Type declaringType, Type type,
            ConstraintDefinition constraints, bool isEnumerable) : base(bagName, name, declaringType, type, constraints,
            isEnumerable)
        {
        }

        [Obfuscation(Feature = "renaming", Exclude = true)]
        string ObjectDisplay
        {
            get
            {
                var isEnum = IsEnumerable ? "" : $", Enumerable:{IsEnumerable}\";";
                return
                    $"{DeclaringType?.Name}.{BagName} ({Namespace}::{Name}), Type:{Type?.Name}, Default:'{Default}'{isEnum}";
            }
        }

        public override string ToString()
        {
            return ObjectDisplay;
        }
    }
}
