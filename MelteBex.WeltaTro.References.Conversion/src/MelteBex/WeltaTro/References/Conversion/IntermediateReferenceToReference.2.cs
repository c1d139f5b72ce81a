/*
 * Turns an intermediate reference into a typed reference object. It first looks up the source and
 * target model objects through the factory, then picks a concrete reference class by comparing the
 * group name with strings from the string table. For some groups the choice also depends on the
 * runtime type of the source (container) or the target (annotated element). Two groups and one
 * connector-end case return null. An unmatched group, or any exception thrown inside the try
 * block, gives an UnresolvedReference.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using MelteBex.WeltaTro.References.DataModels;
using System;

namespace MelteBex.WeltaTro.References.Conversion
{
    public static class IntermediateReferenceToReference
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The callers must handle three outcomes: a typed reference, an UnresolvedReference, or
        /// null.
        /// </summary>
        public static IReference Convert(this IntermediateReference reference, IWeltaTroFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(ResourceStrings.LookupString(6457));
            }
            // These lookups sit outside the try block, so any exception they throw reaches the
            // caller instead of producing an UnresolvedReference. The "as" casts give null when
            // the object is not an IMyNamedElement, and the type checks below then treat it as no
            // match.
            var container = factory.GetModelObjectByGuid(reference.Source.Id) as IMyNamedElement;
            var annotatedElement = factory.GetModelObjectByGuid(reference.Target.Id) as IMyNamedElement;
            try
            {
                string groupName = reference.GroupName;

                if (groupName == ResourceStrings.LookupString(6401))
                {
                    return new GeneralReference(reference, factory);
                }

                // These groups produce no reference at all.
                if (groupName == ResourceStrings.LookupString(6414) || groupName == ResourceStrings.LookupString(6423))
                {
                    return null;
                }

                if (groupName == ResourceStrings.LookupString(6424))
                {
                    // An operation container gives an OperationReference and a connector-end
                    // container gives null. Any other container, including null, falls through to
                    // ConnectorEndReference.
                    if (container is IMyOperation)
                    {
                        return new OperationReference(reference, factory);
                    }
                    else if (container is IMyConnectorEnd)
                    {
                        return null;
                    }
                    return new ConnectorEndReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6499) || groupName == ResourceStrings.LookupString(6505))
                {
                    return new PropertyReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6526))
                {
                    // The operation test runs first, so an object that is both an operation and a
                    // behavior becomes a PropertyReference.
                    if (annotatedElement is IMyOperation)
                    {
                        return new PropertyReference(reference, factory);
                    }
                    else if (annotatedElement is IMyBehavior)
                    {
                        return new BehaviorReference(reference, factory);
                    }
                    return new UnresolvedReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6486))
                {
                    if (annotatedElement is IMyOperation)
                    {
                        return new MessageReference(reference, factory);
                    }
                    else if (annotatedElement is IMySignal)
                    {
                        return new SignalReference(reference, factory);
                    }
                    return new UnresolvedReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6565))
                {
                    return new TransitionReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6580))
                {
                    return new ComponentReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6539))
                {
                    return new StateReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6631))
                {
                    return new PortReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6652))
                {
                    // The null-conditional means that a missing container, or one with no Owner,
                    // gives an AssociationReference.
                    if (container?.Owner is IMyAssociation)
                    {
                        return new OwnedAttributeReference(reference, factory);
                    }
                    return new AssociationReference(reference, factory);
                }

                if (groupName == ResourceStrings.LookupString(6604))
                {
                    return new InteractionReference(reference, factory);
                }

                // This is the fallback for any group name not matched above.
                return new UnresolvedReference(reference, factory);
            }
            catch (Exception ex)
            {
                // The reference is passed as the format argument of the warning message.
                _logger.Warn(ex, ResourceStrings.LookupString(6695), reference);
                return new UnresolvedReference(reference, factory);
            }
        }
    }
}
