using System;
namespace AlraNex.DiffAndMerge.DataContracts.Properties
{
    /// <summary>
    /// Specify what kind of access causes implicit use of an entity.
    /// Can be reported in CodeInspections like UnusedProperty...
    /// </summary>
    /// <example><code>
    /// [MeansImplicitUse(ImplicitUseKindFlags.Access)]
    /// [UsedImplicitly(ImplicitUseKindFlags.Assign)]
    /// //...
    /// </code></example>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Value 7: access, assignment and fixed-signature instantiation. C# allows referring to
        /// members declared further down. InstantiatedNoFixedConstructorSignature is not included.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// Only entity marked with attribute considered used
        /// </summary>
        Access = 1,
        /// <summary>
        /// Indicates implicit assignment to a member
        /// </summary>
        Assign = 2,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// Indicates implicit instantiation of a type
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
