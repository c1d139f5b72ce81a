/*
 * Reference group names for the interaction and behaviour facades. Each value is a MyUmlReference
 * member name taken with nameof, so the stored group string is that member's name and follows any
 * rename of it.
 */
using MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    /// <summary>Reference names of the interaction facades.</summary>
    internal static class InteractionsRelations
    {
        public const string RED_COMPOSITEDIAGRAM = nameof(MyUmlReference.CompositeDiagram);
        /// <summary>
        /// An interaction use's actual gates are stored under the InteractionUseGates group.
        /// </summary>
        public const string RED_ACTUALGATE = nameof(MyUmlReference.InteractionUseGates);
        public const string RED_REFERSTO = nameof(MyUmlReference.RefersTo);
        public const string RED_REPRESENTS = nameof(MyUmlReference.Represents);
        public const string RED_SELECTOR = nameof(MyUmlReference.Selector);
        public const string RED_RETURNVALUE = nameof(MyUmlReference.InteractionUseReturnvalue);
        public const string RED_RETURNVALUERECIPIENT = nameof(MyUmlReference.InteractionUseReturnvalueRecpt);
        public const string IL2_REV_NESTEDFRAGMENT = nameof(MyUmlReference.InteractionFragment);
        /// <summary>
        /// A fragment's owned constraint is kept under the Guard group.
        /// </summary>
        public const string IL2_OWNEDCONSTRAINT = nameof(MyUmlReference.Guard);
    }
}

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    /// <summary>Reference names of the behaviour facades.</summary>
    internal static class BehaviorsRelations
    {
        public const string RED_ARGUMENT = nameof(MyUmlReference.InteractionUseArgument);
    }
}
