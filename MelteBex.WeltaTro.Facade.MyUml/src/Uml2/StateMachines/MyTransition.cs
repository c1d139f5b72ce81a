/*
 * Wraps a transition stored in an intermediate object: endpoints are "sourceId" and "targetId"
 * references, scalar settings are stored properties with defaults, and the guard text prefers the
 * linked constraint over a stored fallback. The explicit IMyTransition members reuse the general
 * Source and Target, narrowing them to vertexes.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines
{
    internal class MyTransition : MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes.MyNamedElement, IMyTransition

    {
        /// <summary>
        /// Through the interface, an endpoint that is not a vertex reads as null.
        /// </summary>
        IMyVertex IMyTransition.Target
        {
            get { return Target as IMyVertex; }
            // Delegates to the public property, so both views write the same "targetId" reference.
            set { Target = value; }
        }

        IMyVertex IMyTransition.Source
        {
            get { return Source as IMyVertex; }
            set { Source = value; }
        }

        public IMyUmlElement Target
        {
            get { return GetSingleReference<IMyUmlElement>("targetId"); }
            set { AddReference("targetId", value); }
        }

        public IMyUmlElement Source
        {
            get { return GetSingleReference<IMyUmlElement>("sourceId"); }
            set { AddReference("sourceId", value); }
        }

        public string GuardExpression
        {
            get
            {
                // Null guard, null specification and empty text all fall through to the stored
                // property, whose default is the empty string.
                var value = Guard?.Specification?.ValueString;
                // Example: a guard specification of "x > 0" is returned even when
                // "guardExpression" holds other text; with no guard, the stored text is returned.
                if (string.IsNullOrEmpty(value))
                    value = this.IntermediateObject.GetPropertyValue("guardExpression", "");
                return value;
            }
            set
            {
                // Only the stored property changes, so while a guard with non-empty specification
                // exists the getter keeps returning the guard's text, not the value set here.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("guardExpression", value.ToInvariantString());
            }
        }
        public MyTransition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.Transition; }
        }

        public bool HasBehaviorAsEffect
        {
            // False when the property has never been written.
            get { return this.IntermediateObject.GetPropertyValue("hasBehaviorAsEffect", false); }
            set
            {
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("hasBehaviorAsEffect", value.ToInvariantString());
            }
        }
        public TransitionKind Kind
        {
            // An unset "kind" reads as TransitionKind.External.
            get { return IntermediateObject.GetPropertyValue("kind", TransitionKind.External); }
            set
            {
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("kind", value.ToInvariantString());
            }
        }


        public IEnumerable<IMyInformationFlow> Abstractions { get { return GetOutReferences<IMyInformationFlow>("abstractionId"); } }


        public IEnumerable<IConnectionEnd> OwnedEnds { get { return GetOwnedEnds(this); } }


        /// <summary>
        /// Behavior is typed only as a named element, so callers must cast for behavior-specific
        /// members.
        /// </summary>
        public IMyNamedElement Behavior { get { return GetNullableSingleReference<IMyNamedElement>("behaviorId"); } set { AddReference("behaviorId", value); } }
        
        public IMyConstraint Guard { get { return GetNullableSingleReference<IMyConstraint>("guardId"); } set { AddReference("guardId", value); } }
        /// <summary>
        /// Triggers are multi-valued out-references, unlike the single nullable Guard and Behavior.
        /// </summary>
        public IEnumerable<IMyTrigger> Triggers { get { return GetOutReferences<IMyTrigger>("triggerId"); } }
    }
}
