/*
 * Presents a stored item as an interaction constraint, a constraint whose minimum and maximum
 * bounds are value specifications held as relation links rather than stored properties. Each
 * bound's getter follows its own relation and each setter adds a link of that same relation, so
 * MinInt and MaxInt are read and written independently of each other.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyInteractionConstraint : MyConstraint, IMyInteractionConstraint
    {
        #region Overrides of MyConstraint

        public MyInteractionConstraint(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.InteractionConstraint; } }
        #endregion

        #region Implementation of IMyInteractionConstraint

        /// <summary>
        /// Gets or sets the MaxInt
        /// </summary>
        public IMyValueSpecification MaxInt
        {
            get
            {
                // Uses the nullable single-reference lookup on IM_MAXINT, so callers should expect
                // null when no upper bound is linked.
                return GetNullableSingleReference<IMyValueSpecification>(DataModels.MyUml.BuiltInRelations.InteractionsRelations.IM_MAXINT);
            }
            set { AddReference(DataModels.MyUml.BuiltInRelations.InteractionsRelations.IM_MAXINT, value); }
        }

        /// <summary>
        /// Gets or sets the MinInt
        /// </summary>
        public IMyValueSpecification MinInt
        {
            get
            {
                // Same pattern as MaxInt but on IM_MININT, so the lower bound can be null while
                // the upper bound is set, or the other way round.
                return GetNullableSingleReference<IMyValueSpecification>(DataModels.MyUml.BuiltInRelations.InteractionsRelations.IM_MININT);
            }
            // Writes through the IM_MININT relation that the getter above follows.
            set { AddReference(DataModels.MyUml.BuiltInRelations.InteractionsRelations.IM_MININT, value); }
        }

        #endregion
    }
}
