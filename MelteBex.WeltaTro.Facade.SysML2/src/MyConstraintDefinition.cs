namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Facade.MySysML;

    /// <summary>
    /// A definition of an occurrence that is constrained to have values that are either true or false.
    /// </summary>
    public class MyConstraintDefinition : MyOccurrenceDefinition, IMyConstraintDefinition
    { 
        #region properties
        public IEnumerable<IMyExpression> Expression
        {
            get
            {
                // Only owned members that are expressions are returned; other owned members are
                // ignored.
                return OwnedMember.OfType<IMyExpression>();
            }
        }
        
        /// <summary>
        /// Convenience derived property to retrieve the single return parameter.
        /// </summary>
        public IMyFeature Result
        {
            get
            {
                // Takes the first non-null parameter owned through a return parameter membership;
                // null when there is none.
                return FeatureMembership.SelectByKind<IMyReturnParameterMembership>().Select(membership => ((IMyParameterMembership)membership).OwnedMemberParameter).RemoveNull().FirstOrDefault();
            }
        }
        
        /// <summary>
        /// If true, this ConstraintDefinition is defined independently of the context in which it's used.
        /// </summary>
        public bool IsModelLevelEvaluable
        {
            get
            {
                // A missing stored value reads as false; this flag has no setter here.
                return IntermediateObject.GetPropertyValue(global::nfd.ldx(32181), global::nfd.ldx(32219), false);
            }
        }
        
        /// <summary>
        /// The Steps among the Features of this ConstraintDefinition.
        /// </summary>
        public IEnumerable<IMyStep> Step
        {
            get
            {
                return Feature.SelectByKind<IMyStep>();
            }
        }
        
        /// <summary>
        /// The FeaturesAsParameters of this Definition.
        /// </summary>
        public IEnumerable<IMyFeature> Parameter
        {
            get
            {
                // Parameters are exactly the directed features, in their existing order.
                return DirectedFeature;
            }
        }
        #endregion
        
        public MyConstraintDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
    }
}
