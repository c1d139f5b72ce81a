/*
 * Property definition for a reference to another model type; it adds nothing to the base except a
 * one-line text, which the debugger display and ToString both use.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    [DebuggerDisplay("{ObjectDisplay,nq}")]
    public class ReferencePropertyDefinition : BasePropertyDefinition, IReferencePropertyDefinition
    {
        public ReferencePropertyDefinition(string bagName, string name, Type declaringType, Type type,
            ConstraintDefinition constraints, bool isEnumerable)
            : base(bagName, name, declaringType, type, constraints, isEnumerable)
        {
        }

        [Obfuscation(Feature = "renaming", Exclude = true)]
        string ObjectDisplay
        {
            // Null-conditional access keeps the text usable before the types or Implementation are
            // set, e.g. "Order.Lines, Type:Line, Enumerable:True, Implementation:=>".
            get
            {
                return
                    $"{DeclaringType?.Name}.{BagName}, Type:{Type?.Name}, Enumerable:{IsEnumerable}, Implementation:{Implementation?.Type}=>{Implementation?.Data}";
            }
        }

        public override string ToString()
        {
            return ObjectDisplay;
        }
    }
}
