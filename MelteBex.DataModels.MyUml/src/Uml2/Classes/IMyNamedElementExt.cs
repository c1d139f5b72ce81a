namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;

    /// <summary>
    /// Represents a named element to provide common interface accross all derived elements in the model.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386849312629_193931_25387"/>
    [Class(true)]
    public interface IMyNamedElementExt
    {
        /// <summary>
        /// Determines wether or not this element is a final specialization (a leaf element).
        /// If an element is a leaf, this element cannot be the parent of one or more specialization relations.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [DefaultValue(false)]
        bool IsLeaf { get; set; }

        /// <summary>
        /// Gets the uniquified name of this uml element.
        /// </summary>
        [DefinitionIgnore]
        [Constraint(IsDerived = true, IsReadOnly = true, LowerBound = 0, UpperBound = 1)]
        string NameUniquified { get; }

        /// <summary>
        /// Gets the normalized name of this uml element.
        /// </summary>
        [DefinitionIgnore]
        [Constraint(IsDerived = true, IsReadOnly = true, LowerBound = 0, UpperBound = 1)]
        string NameNormalized { get; }

        /// <summary>
        /// Represents the alias for this instance.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [Customize(Namespace = "MyUmlExt")]
        [DefaultValue("")]
        string Alias { get; set; }

        /// <summary>
        /// Gets the Namespace of the element separated with '.'.
        /// </summary>
        [DefinitionIgnore]
        [Constraint(IsDerived = true, IsReadOnly = true, LowerBound = 0, UpperBound = 1)]
        string NamespaceString { get; }
    }
}
