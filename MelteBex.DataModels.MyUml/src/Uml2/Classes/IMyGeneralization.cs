/*
 * Declares a generalization between two classifiers. It maps them onto the directed relationship's
 * target and source, and adds an optional substitutability flag.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyGeneralization : IMyDirectedRelationship, ITemplateBindingConnection
    {
        /// <summary>
        /// General maps to Target and Specific maps to Source. For a Car that specializes Vehicle,
        /// Vehicle is Target and Car is Source.
        /// </summary>
        [Implementation(ImplementationType.Property, "Target")]
        [Constraint(LowerBound=1, UpperBound = 1)]
        IMyClassifier General { get; set; }

        [Implementation(ImplementationType.Property, "Source")]
        [Constraint(LowerBound=1, UpperBound = 1)]
        IMyClassifier Specific { get; set; }

        /// <summary>
        /// IsSubstitutable defaults to true, unlike the other flags here. Its lower bound of 0 also
        /// makes it optional.
        /// </summary>
        [DefaultValue(true)]
        [Constraint(LowerBound=0, UpperBound = 1)]
        bool IsSubstitutable { get; set; }
    }
}
