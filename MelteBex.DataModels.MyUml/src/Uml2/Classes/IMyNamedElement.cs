namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using System.Linq;
    using System.Runtime.CompilerServices;
    using MelteBex.DataModels.MyUml.MetaData;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;
    using Uml2.ICommonalities;

    /// <summary>
    /// Represents a named element to provide common interface accross all derived elements in the model.
    /// </summary>
    /// <METAInfo GUID="_19_0_5_8b003fa_1386324268618_745444_21959"/>
    [Class(true)]
    public interface IMyNamedElement : IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject
    {
        /// <summary>
        /// The name of the PackageableElement instance. 
        /// </summary>
        /// <METAInfo GUID="_19_0_2_726034a_1386324295955_884126_21988"/>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [DefaultValue("")]
        string Name { get; set; }

        /// <summary>
        /// A name which allows the NamedElement to be identified within a hierarchy of nested Namespaces. 
        /// It is constructed from the names of the containing namespaces starting at the root of the hierarchy 
        /// and ending with the name of the NamedElement itself.
        /// </summary>
        /// <METAInfo GUID="_19_0_2_726034a_1386324278010_934960_21969"/>
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true, IsDerived = true)]
        [DefinitionIgnore]
        string QualifiedName { get; }

        /// <summary>
        /// Gets or sets the documentation related to this element.
        /// The main documentation should be written into the Documentation property.
        /// </summary>
        /// <METAInfo GUID="_19_0_5_8b003fa_1386324268625_437935_21964"/>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [DefaultValue("")]
        string Documentation { get; set; }

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <METAInfo GUID="_19_0_2_726034a_1386324219026_31160_21907"/>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        [DefaultValue(nameof(VisibilityKinds.Public))]
        VisibilityKinds Visibility { get; set; }
    }

    /// <METAInfo GUID="_19_0_5_8b003fa_1386324768302_375809_21961">
    /// Defines the visibility of the named element. Please refer to UML 2.4.1 for a detailed description of each visibility.
    /// </METAInfo>
    public enum VisibilityKinds
    {
        /// <METAInfo GUID="_19_0_2_726034a_1386324084472_949387_21877"/>
        None = 0,

        /// <METAInfo GUID="_19_0_2_726034a_1386324091131_339355_21880"/>
        Public = 1,

        /// <METAInfo GUID="_19_0_2_726034a_1386324094602_28002_21883"/>
        Private = 2,

        /// <METAInfo GUID="_19_0_2_726034a_1386324098900_403472_21886"/>
        Protected = 3,

        /// <METAInfo GUID="_19_0_5_8b003fa_1388150361775_613084_25784"/>
        Internal = 4,

        /// <METAInfo GUID="_19_0_5_8b003fa_1388152457028_112192_26019"/>
        ProtectedInternal = 5,

        /// <METAInfo GUID="_19_0_5_8b003fa_1388152476027_908118_26032"/>
        Package = 6,
    }
}
