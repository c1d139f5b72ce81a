/*
 * Hands out diff rules that match a given type from one shared manager. GetInstance creates that
 * manager once, storing the logger factory it is given. GetRulesForType then filters a fixed rule
 * array by each rule's ProcessedType and keeps the resulting list per type in a dictionary guarded
 * by a reader-writer lock. The rule array is built on the first read of _ActiveRules and reused
 * after that. ActiveRules exposes the same array, and cached lists are never rebuilt once stored.
 */
namespace AlraNex.DiffAndMerge.Implementation.Internal.Diff
{
    using AlraNex.DiffAndMerge.DataContracts.Service;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// Single-instance rule lookup: construction goes only through GetInstance, and every rule and
    /// cached list lives as long as that instance.
    /// </summary>
    public class DiffRuleManager : IDiffRuleService
    {
        #region Fields

        /// <summary>
        /// Passed to the constructor of every rule built in _ActiveRules, so all rules share the
        /// factory given to the first GetInstance call.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// Cache for the rules for each type so the manager doesn't have to linear search all rules for given type
        /// </summary>
        private Dictionary<Type, List<IDiffRule>> _ruleCache;

        /// <summary>
        /// the sole instance of the DiffRuleManager
        /// </summary>
        private static DiffRuleManager _SoleInstance = null;

        /// <summary>
        /// cached array of available rules
        /// </summary>
        private IDiffRule[] _AvailableRules;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Returns an instance of DiffRuleManager
        /// </summary>
        /// <returns>the sole instance of DiffRuleManager</returns>
        public static DiffRuleManager GetInstance(ILoggerFactory loggerFactory)
        {
            // Only the first call creates the manager; later calls return it and do not use their
            // loggerFactory argument, even when it differs.
            if (_SoleInstance == null)
            {
                // The constructor is private, so this line is the only place a DiffRuleManager is
                // created.
                _SoleInstance = new DiffRuleManager(loggerFactory);
            }

            // Every caller after the first gets this same object, and so the same rule cache and
            // rule array.
            return _SoleInstance;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Will return active rules. If any attribute of rules changed after using <see cref="GetRulesForType"/>
        /// this will not return affected up to date active rules.
        /// </summary>
        public IDiffRule[] ActiveRules
        {
            // Reading this property builds the full rule array on first access, through
            // _ActiveRules.
            get
            {
                // Returns the cached array itself rather than a copy, so callers see the same rule
                // objects that GetRulesForType filters.
                return _ActiveRules;
            }
        }

        #endregion Properties

        /// <summary>
        /// Lets many threads read cached lists at once, while inserting a new entry into _ruleCache
        /// takes exclusive access.
        /// </summary>
        private readonly ReaderWriterLockSlim _rwRuleCacheLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Constructor
        /// </summary>
        private DiffRuleManager(ILoggerFactory loggerFactory)
        {
            // Kept for building the rules later, because _ActiveRules creates them on first use
            // and not here.
            _loggerFactory = loggerFactory;
            // Starts empty; entries are added only by GetRulesForType, one per distinct type asked
            // for.
            _ruleCache = new Dictionary<Type, List<IDiffRule>>();
        }

        /// <summary>
        /// Looks up the cache under a read lock and, on a miss, filters _ActiveRules under a write
        /// lock and stores the result. For example, the first call for some type T misses, builds a
        /// list of the rules whose ProcessedType is exactly T, stores it and returns it; a second
        /// call for T returns that same list from the cache. A null type makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public virtual IEnumerable<IDiffRule> GetRulesForType(Type type)
        {
            // do we have that answer already chached?
            _rwRuleCacheLock.EnterReadLock();
            try
            {
                // A hit returns the stored List instance itself, so every caller for that type
                // shares one list object.
                if (_ruleCache.TryGetValue(type, out List<IDiffRule> ruleList))
                {
                    return ruleList;
                }
            }
            finally
            {
                // The read lock is released before the write lock is taken, because
                // ReaderWriterLockSlim with default settings throws LockRecursionException if a
                // thread holding a read lock asks for the write lock.
                _rwRuleCacheLock.ExitReadLock();
            }

            // not in cache - built it from _ActiveRules where the ProcessedType matches our type
            _rwRuleCacheLock.EnterWriteLock();
            // In the gap after the read lock is released, another thread may already have stored
            // this type. The filter then simply runs again and its result replaces the earlier
            // entry.
            try
            {
                // Matches by exact Type equality, so a rule whose ProcessedType is a base class or
                // interface of type is not included. Where keeps the array's order. When nothing
                // matches, an empty list is built, and it is still cached, so later calls skip
                // filtering.
                var list = _ActiveRules.Where(r => r.ProcessedType == type).ToList();

                // The indexer is used instead of Add because Add throws on a duplicate key, which
                // can occur when two threads miss together.
                _ruleCache[type] = list;

                // The same list that was stored is returned, so the first caller and later cache
                // hits get the same object.
                return list;
            }
            finally
            {
                // Released in finally so an exception from a rule's ProcessedType getter cannot
                // leave the write lock held and block all later readers.
                _rwRuleCacheLock.ExitWriteLock();
            }
        }

        #region Private stuff

        /// <summary>
        /// the list of available rules
        /// </summary>
        private IDiffRule[] _ActiveRules
        {
            get
            {
                // The array is created lazily on first access from ActiveRules or GetRulesForType,
                // after the constructor has set _loggerFactory.
                if (_AvailableRules == null)
                {
                    // Each rule gets the shared logger factory. The position of a rule in this
                    // array fixes its position in every list that GetRulesForType returns, since
                    // filtering keeps this order.
                    _AvailableRules = new IDiffRule[] { new ActivityNodeAndEdgesOwnerDiffRule(_loggerFactory), new ConnectionDiffRule(_loggerFactory), new DirectableDiffRule(_loggerFactory), new ParameterOwnerDiffRule(_loggerFactory), new ConnectableDiffRule(_loggerFactory), new ConnectionEndDiffRule(_loggerFactory), new DiagramOwnerDiffRule(_loggerFactory), new BehaviorOwnerDiffRule(_loggerFactory), new TemplateBindingConnectionDiffRule(_loggerFactory), new ClassifierRepresenterDiffRule(_loggerFactory), new AcceptEventActionDiffRule(_loggerFactory), new ActionDiffRule(_loggerFactory), new AddStructuralFeatureValueActionDiffRule(_loggerFactory), new AddVariableValueActionDiffRule(_loggerFactory), new CallBehaviorActionDiffRule(_loggerFactory), new CallOperationActionDiffRule(_loggerFactory), new ClearStructuralFeatureActionDiffRule(_loggerFactory), new CreateLinkObjectActionDiffRule(_loggerFactory), new CreateObjectActionDiffRule(_loggerFactory), new LinkActionDiffRule(_loggerFactory), new OpaqueActionDiffRule(_loggerFactory), new ReadIsClassifiedObjectActionDiffRule(_loggerFactory), new ReadSelfActionDiffRule(_loggerFactory), new ReadStructuralFeatureActionDiffRule(_loggerFactory), new ReadVariableActionDiffRule(_loggerFactory), new RemoveStructuralFeatureValueActionDiffRule(_loggerFactory), new RemoveVariableValueActionDiffRule(_loggerFactory), new SendSignalActionDiffRule(_loggerFactory), new StructuralFeatureActionDiffRule(_loggerFactory), new TestIdentityActionDiffRule(_loggerFactory), new VariableActionDiffRule(_loggerFactory), new ActionInputPinDiffRule(_loggerFactory), new ActivityEdgeDiffRule(_loggerFactory), new ActivityGroupDiffRule(_loggerFactory), new ActivityNodeDiffRule(_loggerFactory), new ActivityParameterNodeDiffRule(_loggerFactory), new ActivityPartitionDiffRule(_loggerFactory), new ClauseDiffRule(_loggerFactory), new ConditionalNodeDiffRule(_loggerFactory), new ExpansionNodeDiffRule(_loggerFactory), new ExpansionRegionDiffRule(_loggerFactory), new LoopNodeDiffRule(_loggerFactory), new StructuredActivityNodeDiffRule(_loggerFactory), new AssociationDiffRule(_loggerFactory), new BehavioredClassifierDiffRule(_loggerFactory), new ClassDiffRule(_loggerFactory), new ClassifierDiffRule(_loggerFactory), new CommentDiffRule(_loggerFactory), new ConstraintDiffRule(_loggerFactory), new DependencyDiffRule(_loggerFactory), new FeatureDiffRule(_loggerFactory), new GeneralizationDiffRule(_loggerFactory), new InstanceSpecificationDiffRule(_loggerFactory), new InterfaceRealizationDiffRule(_loggerFactory), new MultiplicityElementDiffRule(_loggerFactory), new NamedElementDiffRule(_loggerFactory), new NamedElementExtDiffRule(_loggerFactory), new OperationDiffRule(_loggerFactory), new OperationExtDiffRule(_loggerFactory), new ParameterDiffRule(_loggerFactory), new PropertyDiffRule(_loggerFactory), new PropertyExtDiffRule(_loggerFactory), new RelationshipDiffRule(_loggerFactory), new StructuralFeatureDiffRule(_loggerFactory), new SubstitutionDiffRule(_loggerFactory), new TypedElementDiffRule(_loggerFactory), new BehaviorDiffRule(_loggerFactory), new CallEventDiffRule(_loggerFactory), new ChangeEventDiffRule(_loggerFactory), new DurationConstraintDiffRule(_loggerFactory), new IntervalRule(_loggerFactory), new IntervalConstraintRule(_loggerFactory), new OpaqueBehaviorRule(_loggerFactory), new SignalEventRule(_loggerFactory), new TimeConstraintDiffRule(_loggerFactory), new TimeEventDiffRule(_loggerFactory), new TimeEventExtDiffRule(_loggerFactory), new TimeExpressionDiffRule(_loggerFactory), new TimeIntervalDiffRule(_loggerFactory), new TimeObservationDiffRule(_loggerFactory), new TriggerDiffRule(_loggerFactory), new ComponentExtDiffRule(_loggerFactory), new ComponentRealizationDiffRule(_loggerFactory), new ConnectorDiffRule(_loggerFactory), new CollaborationDiffRule(_loggerFactory), new CollaborationUseDiffRule(_loggerFactory), new ConnectorEndDiffRule(_loggerFactory), new PortDiffRule(_loggerFactory), new StructuredClassifierDiffRule(_loggerFactory), new ArtifactDiffRule(_loggerFactory), new DeploymentDiffRule(_loggerFactory), new DeploymentSpecificationDiffRule(_loggerFactory), new DeploymentTargetDiffRule(_loggerFactory), new ManifestationDiffRule(_loggerFactory), new DiagramDiffRule(_loggerFactory), new GraphEdgeDiffRule(_loggerFactory), new GraphNodeDiffRule(_loggerFactory), new CombinedFragmentDiffRule(_loggerFactory), new MessageExtDiffRule(_loggerFactory), new MessageDiffRule(_loggerFactory), new OccurrenceSpecificationDiffRule(_loggerFactory), new StateInvariantDiffRule(_loggerFactory), new PseudostateDiffRule(_loggerFactory), new StateDiffRule(_loggerFactory), new StateExtDiffRule(_loggerFactory), new TransitionDiffRule(_loggerFactory), new TransitionExtDiffRule(_loggerFactory), new TemplateableElementDiffRule(_loggerFactory), new TemplateParameterDiffRule(_loggerFactory), new TemplateParameterSubstitutionDiffRule(_loggerFactory), new ExtensionPointDiffRule(_loggerFactory), new IncludeDiffRule(_loggerFactory), new UseCaseDiffRule(_loggerFactory), new InformationFlowDiffRule(_loggerFactory), new ExecutionSpecificationDiffRule(_loggerFactory), new ExecutionOccurrenceSpecificationDiffRule(_loggerFactory), new GeneralOrderingDiffRule(_loggerFactory), new InteractionConstraintDiffRule(_loggerFactory), new ExtensionDiffRule(_loggerFactory), new StereotypeExtDiffRule(_loggerFactory), new ProfileDiffRule(_loggerFactory), new ExtensionEndDiffRule(_loggerFactory), new VertexDiffRule(_loggerFactory), new RegionDiffRule(_loggerFactory), new ExtendDiffRule(_loggerFactory), new BroadcastSignalActionDiffRule(_loggerFactory), new DestroyObjectActionDiffRule(_loggerFactory), new InvocationActionDiffRule(_loggerFactory), new PinExtDiffRule(_loggerFactory), new SequenceNodeDiffRule(_loggerFactory), new VariableDiffRule(_loggerFactory), new BehavioralFeatureDiffRule(_loggerFactory), new ConstraintExtDiffRule(_loggerFactory), new ChangeEventExtDiffRule(_loggerFactory), new DurationRule(_loggerFactory), new ConnectableElementDiffRule(_loggerFactory), new NodeDiffRule(_loggerFactory), new DurationIntervalRule(_loggerFactory), new WriteStructuralFeatureActionDiffRule(_loggerFactory), new WriteVariableActionDiffRule(_loggerFactory), new InteractionUseDiffRule(_loggerFactory), new ValueSpecificationActionDiffRule(_loggerFactory), new OpaqueExpressionRule(_loggerFactory), new LiteralStringRule(_loggerFactory), new ActivityDiffRule(_loggerFactory), new CallActionDiffRule(_loggerFactory), new ReadExtentActionDiffRule(_loggerFactory), new StartObjectBehaviorActionDiffRule(_loggerFactory), new JoinNodeDiffRule(_loggerFactory), new ObjectFlowDiffRule(_loggerFactory), new ObjectNodeDiffRule(_loggerFactory), new PinDiffRule(_loggerFactory), new AbstractionDiffRule(_loggerFactory), new EnumerationDiffRule(_loggerFactory), new EnumerationLiteralDiffRule(_loggerFactory), new GeneralizationSetDiffRule(_loggerFactory), new InstanceValueDiffRule(_loggerFactory), new PackageDiffRule(_loggerFactory), new ReceptionDiffRule(_loggerFactory), new SlotDiffRule(_loggerFactory), new ArgumentDiffRule(_loggerFactory), new DurationObservationRule(_loggerFactory), new ExpressionRule(_loggerFactory), new LiteralBooleanRule(_loggerFactory), new LiteralIntegerRule(_loggerFactory), new LiteralRealRule(_loggerFactory), new LiteralUnlimitedNaturalRule(_loggerFactory), new ComponentDiffRule(_loggerFactory), new InteractionOperandDiffRule(_loggerFactory), new LifelineDiffRule(_loggerFactory), new MessageEndDiffRule(_loggerFactory), new StereotypeDiffRule(_loggerFactory), new TemplateSignatureDiffRule(_loggerFactory) };
                }

                // The same array is returned on every access after the first.
                return _AvailableRules;
            }
        }

        #endregion Private stuff
    }
}
