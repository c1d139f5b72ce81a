namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Runtime.CompilerServices;
    using CompositeStructure;
    using MetaData;
    using MetaData.ReflectionAttributes;
    using WeltaTro.MetaData;
    using Uml2.ICommonalities;

    /// <summary>
    /// Represents a Package that is used to group elements, and provide a namespace for the grouped elements.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324154357_646575_22682">This metaelement is needed so that a diagram can be directly placed as a child of a package.</METAInfo>
    public interface IMyPackage : IMyNamedElement, IDiagramOwner
    {
        /// <summary>
        /// The URI, if any, as per RFC 2396, of a Package (as specified in section 1.1.3 of the [UML Infrastructure 2.1.2]).
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1386324142953_562214_22654"/>
        [DefaultValue("")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        string URI { get; set; }
    }
}
