namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Facade.MySysML;

    /// <summary>
    /// A constraint asserted on values.
    /// </summary>
    public class MyConstraintUsage : MyOccurrenceUsage, IMyConstraintUsage
    {
        private readonly IMyFunction function;
        
        #region properties
        /// <summary>
        /// The Definition of this ConstraintUsage as an Expression.
        /// </summary>
        public IMyExpression Expression
        {
            get
            {
                return Definition as IMyExpression;
            }
        }
        
        /// <summary>
        /// The Expression of this ConstraintUsage as a Predicate.
        /// </summary>
        public IMyPredicate Predicate
        {
            get
            {
                return Expression as IMyPredicate;
            }
        }
        
        /// <summary>
        /// The Definition of this ConstraintUsage as a ConstraintDefinition.
        /// </summary>
        public IMyPredicate ConstraintDefinition
        {
            get
            {
                return Definition.OfType<IMyConstraintDefinition>().FirstOrDefault();
            }
        }
        #endregion
        
        public MyConstraintUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        /// <summary>
        /// Retrieves the Feature that gives this ConstraintUsage its name. For a constraint
        /// owned through a RequirementConstraintMembership with a reference subsetting,
        /// this is the target of the referenced feature.
        /// </summary>
        public new IMyFeature NamingFeature()
        {
            // The referenced feature's target names this constraint only when it is owned through
            // a requirement constraint membership and has an owned reference subsetting; otherwise
            // the ordinary usage naming applies.
            return (OwningFeatureMembership == null || !(OwningFeatureMembership is IMyRequirementConstraintMembership)
            || OwnedReferenceSubsetting == null) ? base.NamingFeature() : OwnedReferenceSubsetting.
            ReferencedFeature.FeatureTarget;
        }
        
        /// <summary>
        /// Test whether the evaluation of this Expression has no dependencies on the
        /// evaluation context.
        /// </summary>
        public bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited)
        {
            // The visited set is ignored and the answer is always false.
            return false;
        }
        
        /// <summary>
        /// Convenience derived property to give the called Function.
        /// </summary>
        public IMyFunction Function
        {
            get
            {
                return function;
            }
        }
        
        /// <summary>
        /// If true, this ConstraintUsage is defined independently of the context in which it's used.
        /// </summary>
        public bool IsModelLevelEvaluable
        {
            get
            {
                // Passes this usage's own features as the visited set.
                return ModelLevelEvaluable(Feature);
            }
        }
        
        /// <summary>
        /// Convenience derived property to retrieve the single return parameter.
        /// </summary>
        public IMyFeature Result
        {
            get
            {
                // Takes the first return parameter, which may itself be null; null when there is
                // no return parameter membership.
                return (new {r = FeatureMembership.SelectByKind<IMyReturnParameterMembership>().Select(___ => ___.OwnedMemberParameter)}).Map(_ => _.r.NotEmpty() ? _.r.First() : null);
            }
        }
        
        /// <summary>
        /// Convenience derived property to retrieve kindOf Behaviors of the type of this ConstraintUsage.
        /// </summary>
        public IEnumerable<IMyBehavior> Behavior
        {
            get
            {
                return Type.SelectByKind<IMyBehavior>();
            }
        }
        
        /// <summary>
        /// The FeaturesAsParameters of this Definition.
        /// </summary>
        public IEnumerable<IMyFeature> Parameter
        {
            get
            {
                // Unlike the definition's parameters, these are put into the order given by
                // Order().
                return DirectedFeature.Order();
            }
        }
        
        #region operations
        /// <summary>
        /// Evaluate this Expression. The result is a Collection of (references to) the Elements identified in the evaluation or a Collection containing the
            /// result of the evaluation.
        /// </summary>
        public IEnumerable<IMySysMLElement> Evaluate(IMySysMLElement Target)
        {
            // Only the first result expression is evaluated; with none the result is an empty
            // collection.
            return (new {r = OwnedFeatureMembership.SelectByKind<IMyResultExpressionMembership>().Select(___ => ___.OwnedResultExpression)}).Map(_ => 
            _.r.IsEmpty() ? global::System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.IMySysMLElement>() : _.r.First().Evaluate(Target));
        }
        
        /// <summary>
        /// Convenience operation to verify whether the Expression evaluates to a Boolean value which is true.
        /// </summary>
        public bool CheckCondition(IMySysMLElement Target)
        {
            // True only when evaluation yields exactly one element and it is a literal Boolean
            // whose value is true; empty, multiple or non-Boolean results give false.
            return (new {r = Evaluate(Target)}).Map(_ => _.r.Size() == 1 && _.r.First().OclIsKindOf<IMyLiteralBoolean>()
                    ? _.r.First().OclAsType<IMyLiteralBoolean>().Value : false);
        }
        #endregion
    }
}
