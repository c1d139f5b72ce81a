/*
 * Holds the reflected description of one model property: its name, bag name, own and declaring
 * types, constraints and whether it is a collection. Only the constructor and same-assembly code
 * set these, except Implementation, which the constructor leaves null and which has a public
 * setter for callers to assign.
 */
using System;
using System.Diagnostics;

namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    /// <summary>
    /// The debugger shows an entry as, for example, Id (String).
    /// </summary>
    [DebuggerDisplay("{Name,nq} ({Type.Name,nq})")]
    public class BasePropertyDefinition : IBasePropertyDefinition
    {
        public bool IsEnumerable { get; internal set; }

        public string Name { get; internal set; }
        public string BagName { get; internal set; }

        public Type Type { get; internal set; }

        public Type DeclaringType { get; internal set; }

        public IConstraintDefinition Constraints { get; internal set; }
        public IImplementationDefinition Implementation { get; set; }

        public BasePropertyDefinition(string bagName, string name, Type declaringType, Type type,
            ConstraintDefinition constraints, bool isEnumerable)
        {
            Name = name;
            BagName = bagName;
            DeclaringType = declaringType;
            Type = type;
            Constraints = constraints;
            IsEnumerable = isEnumerable;
        }
    }
}
