using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelteBex.DataModels.MyUml.BuiltInQueries
{
    public static class ElementsQueries
    {
        /// <summary>
        /// A single compiled pattern shared by all name lookups in this class.
        /// </summary>
        private static readonly Regex regExTaggedValueName = new Regex("[^0-9a-zA-Z-\\s]");
        /// <summary>
        /// Stereotype names reuse the tagged value pattern instance, so changing one changes both.
        /// </summary>
        private static readonly Regex regExStereotypeName = regExTaggedValueName;

        /// <summary>
        /// Retrieves all attributes of a given owner, which are defined in the Class model
        /// </summary>
        /// <param name="owner">owning IMyClassifier</param>
        /// <returns>All attributes owned by this owner.</returns>
        public static IEnumerable<IMyProperty> GetOwnedAttributes(IMyClassifier owner)
        {
            // Union removes duplicates, so an association that is both incoming and outgoing, such
            // as one from a classifier to itself, adds each navigable end only once. Directly
            // owned properties are kept whether or not they are navigable.
            return owner.OwnedElements.OfType<IMyProperty>()
                .Union(owner.Incomings.OfType<IMyAssociation>()
                    .SelectMany<IMyAssociation, IMyProperty>(
                        (Func<IMyAssociation, IEnumerable<IMyProperty>>)(ass => ass.OwnedEnds
                            .Where<IMyProperty>((Func<IMyProperty, bool>)(prop =>
                            {
                                // Association ends without an owning classifier are skipped, so
                                // ends owned by the association are never returned.
                                if (((IMyPropertyExt)prop).OwningClassifier != null)
                                    return ((IMyPropertyExt)prop).OwningClassifier.Identifier == owner.Identifier;
                                return false;
                            })).Where<IMyProperty>((Func<IMyProperty, bool>)(prop => prop.IsNavigable))))
                    .Union<IMyProperty>(owner.Outgoings.OfType<IMyAssociation>()
                        .SelectMany<IMyAssociation, IMyProperty>(
                            (Func<IMyAssociation, IEnumerable<IMyProperty>>)(ass => ass.OwnedEnds
                                .Where<IMyProperty>((Func<IMyProperty, bool>)(prop =>
                                {
                                    if (((IMyPropertyExt)prop).OwningClassifier != null)
                                        return ((IMyPropertyExt)prop).OwningClassifier.Identifier == owner.Identifier;
                                    return false;
                                })).Where<IMyProperty>((Func<IMyProperty, bool>)(prop => prop.IsNavigable))))));
        }

        /// <summary>
        /// Retrieves all incoming transitions of a given instance.
        /// </summary>
        /// <param name="owner">owning IMyVertex</param>
        /// <returns>All incoming transitions of this owner.</returns>
        public static IEnumerable<IMyTransition> GetIncomingTransitions(IMyVertex owner)
        {
            // Transitions are searched among the vertex's owned elements and kept when their
            // target is this vertex. Every transition is expected to have a non-null target.
            return ((IMyUmlElement)owner).OwnedElements.OfType<IMyTransition>().Where<IMyTransition>((Func<IMyTransition, bool>)(trans => ((IMyTransition)trans).Target.Identifier == owner.Identifier));
        }

        /// <summary>
        /// Retrieves all outgoing transitions of a given instance.
        /// </summary>
        /// <param name="owner">owning IMyVertex</param>
        /// <returns>All outgoing transitions of this owner.</returns>
        public static IEnumerable<IMyTransition> GetOutgoingTransitions(IMyVertex owner)
        {
            // Kept when their source is this vertex. Every transition is expected to have a
            // non-null source.
            return ((IMyUmlElement)owner).OwnedElements.OfType<IMyTransition>().Where<IMyTransition>((Func<IMyTransition, bool>)(trans => ((IMyTransition)trans).Source.Identifier == owner.Identifier));
        }

        /// <summary>
        /// Retrieves all  parameters of a given owner.
        /// </summary>
        /// <param name="owner">owning IMyUmlElement</param>
        /// <returns>All parameters of this owner.</returns>
        public static IEnumerable<IMyParameter> GetOwnedParameters(IMyUmlElement owner)
        {
            if (!(owner is IMyActivity))
                return owner.OwnedElements.OfType<IMyParameter>();
            // For an activity, parameters are gathered from direct ownership and from the
            // parameter nodes. Union and Distinct together leave a parameter that is reached both
            // ways in the result only once. OfType drops the non-parameter owned elements, and it
            // also drops null parameter references from the nodes.
            return owner.OwnedElements.Union(owner.OwnedElements.OfType<IMyActivityParameterNode>().Select<IMyActivityParameterNode, IMyParameter>((Func<IMyActivityParameterNode, IMyParameter>)(pin => pin.Parameter))).OfType<IMyParameter>().Distinct<IMyParameter>();
        }

        /// <summary>
        /// Retrieves all or some <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityEdge" />s of a given owner.
        /// </summary>
        /// <param name="activity">owning IMyActivity</param>
        /// <returns>All Edges of this owner.</returns>
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(IMyActivity activity)
        {
            // An edge counts if it is owned with this activity as its source, or if it leaves one
            // of the activity's nodes. Union returns an edge found both ways only once.
            return activity.OwnedElements.OfType<IMyActivityEdge>().Where<IMyActivityEdge>((Func<IMyActivityEdge, bool>)(x => ((IDirectable)x).Source.Identifier == activity.Identifier)).Union<IMyActivityEdge>(((IActivityNodeAndEdgesOwner)activity).Nodes.SelectMany<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>((Func<IMyActivityNode, IEnumerable<IMyActivityEdge>>)(n => n.Outgoings), (Func<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>)((n, e) => e)));
        }

        /// <summary>
        /// Retrieves all or some <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityEdge" />s of a given owner.
        /// </summary>
        /// <param name="activityGroup">owning IMyActivityGroup</param>
        /// <returns>All Edges of this owner.</returns>
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(IMyActivityGroup activityGroup)
        {
            // Same rule as for activities, with the group standing in for the owner: owned edges
            // whose source is the group, plus the outgoing edges of its nodes.
            return activityGroup.OwnedElements.OfType<IMyActivityEdge>().Where<IMyActivityEdge>((Func<IMyActivityEdge, bool>)(x => ((IDirectable)x).Source.Identifier == activityGroup.Identifier)).Union<IMyActivityEdge>(((IActivityNodeAndEdgesOwner)activityGroup).Nodes.SelectMany<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>((Func<IMyActivityNode, IEnumerable<IMyActivityEdge>>)(n => n.Outgoings), (Func<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>)((n, e) => e)));
        }

        /// <summary>
        /// Retrieves all or some <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityEdge" />s of a given owner.
        /// </summary>
        /// <param name="activity">owning IMyActivityPartition</param>
        /// <returns>All Edges of this owner.</returns>
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(IMyActivityPartition activity)
        {
            // Same rule as for activities, applied to the partition and its nodes.
            return activity.OwnedElements.OfType<IMyActivityEdge>().Where<IMyActivityEdge>((Func<IMyActivityEdge, bool>)(x => ((IDirectable)x).Source.Identifier == activity.Identifier)).Union<IMyActivityEdge>(((IActivityNodeAndEdgesOwner)activity).Nodes.SelectMany<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>((Func<IMyActivityNode, IEnumerable<IMyActivityEdge>>)(n => n.Outgoings), (Func<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>)((n, e) => e)));
        }

        /// <summary>
        /// Retrieves edges of structured activity node.
        /// </summary>
        /// <returns>edges of structured activity node</returns>
        public static IEnumerable<IMyActivityEdge> GetActivityEdges(IMyStructuredActivityNode activityNode)
        {
            // Same rule as for activities, applied to the structured node and its nested nodes.
            return activityNode.OwnedElements.OfType<IMyActivityEdge>().Where<IMyActivityEdge>((Func<IMyActivityEdge, bool>)(x => ((IDirectable)x).Source.Identifier == activityNode.Identifier)).Union<IMyActivityEdge>(((IActivityNodeAndEdgesOwner)activityNode).Nodes.SelectMany<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>((Func<IMyActivityNode, IEnumerable<IMyActivityEdge>>)(n => n.Outgoings), (Func<IMyActivityNode, IMyActivityEdge, IMyActivityEdge>)((n, e) => e)));
        }

        /// <summary>
        /// Retrieves all incoming edges of a given <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityNode" />.
        /// </summary>
        /// <param name="activityNode">owning IMyActivityNode</param>
        /// <returns>All incoming edges of given node.</returns>
        public static IEnumerable<IMyActivityEdge> GetActivityNodeIncomingEdges(IMyActivityNode activityNode)
        {
            // A null node gives an empty sequence instead of an exception.
            if (activityNode == null)
                return Enumerable.Empty<IMyActivityEdge>();
            // Only edges the node owns itself are considered, kept when they point at the node.
            // Edges owned elsewhere are not found here.
            return activityNode.OwnedElements.OfType<IMyActivityEdge>().Where<IMyActivityEdge>((Func<IMyActivityEdge, bool>)(x => ((IDirectable)x).Target.Identifier == activityNode.Identifier));
        }

        /// <summary>
        /// Retrieves all outgoing edges of a given <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityNode" />.
        /// </summary>
        /// <param name="activityNode">owning IMyActivityNode</param>
        /// <returns>All outgoing edges of given node.</returns>
        public static IEnumerable<IMyActivityEdge> GetActivityNodeOutgoingEdges(IMyActivityNode activityNode)
        {
            // A null node gives an empty sequence instead of an exception.
            if (activityNode == null)
                return Enumerable.Empty<IMyActivityEdge>();
            // Only edges the node owns itself are considered, kept when they start at the node.
            return activityNode.OwnedElements.OfType<IMyActivityEdge>().Where<IMyActivityEdge>((Func<IMyActivityEdge, bool>)(x => ((IDirectable)x).Source.Identifier == activityNode.Identifier));
        }

        /// <summary>
        /// Retrieves all applied <see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" />s with a given qualified name of a given element.
        /// </summary>
        /// <param name="element">IMyUmlElement</param>
        /// <param name="qualifiedName">given qualified name</param>
        /// <param name="comparisonFlag">System.StringComparison.OrdinalIgnoreCase</param>
        /// <returns>owned <see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" />s with a matching qualified name.</returns>
        public static IEnumerable<IMyStereotype> GetStereotypesByQualifiedName(
          IMyUmlElement element,
          string qualifiedName,
          StringComparison comparisonFlag)
        {
            // Compares against qualified names, so the caller must pass the full qualified name,
            // not the simple name.
            return element.Stereotypes.Where<IMyStereotype>((Func<IMyStereotype, bool>)(st => string.Equals(((IMyNamedElement)st).QualifiedName, qualifiedName, comparisonFlag)));
        }

        /// <summary>
        /// Retrieves all current applied <see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" />s with a given name of a given element.
        /// </summary>
        /// <param name="element">below IMyUmlElement</param>
        /// <param name="stereotypeName">given stereotype name</param>
        /// <param name="comparisonFlag">System.StringComparison.OrdinalIgnoreCase</param>
        /// <returns>owned <see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" />s with a matching name.</returns>
        public static IEnumerable<IMyStereotype> GetStereotypesByName(
          IMyUmlElement element,
          string stereotypeName,
          StringComparison comparisonFlag)
        {
            // The pattern is applied to the requested name only. Stereotype names are compared as
            // stored.
            string cleaned = ElementsQueries.regExStereotypeName.Replace(stereotypeName, "");
            return element.Stereotypes.Where<IMyStereotype>((Func<IMyStereotype, bool>)(st => string.Equals(((IMyNamedElement)st).Name, cleaned, comparisonFlag)));
        }

        /// <summary>
        /// Retrieves all applied <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s with a given qualified name.
        /// </summary>
        /// <param name="element">IMyUmlElement</param>
        /// <param name="valueName">given name</param>
        /// <param name="comparisonFlag">System.StringComparison.OrdinalIgnoreCase</param>
        /// <returns>owned <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s with a matching name.</returns>
        public static IEnumerable<ITaggedValue> GetTaggedValuesByQualifiedName(
          IMyUmlElement element,
          string valueName,
          StringComparison comparisonFlag)
        {
            return element.OwnedTaggedValues.Where<ITaggedValue>((Func<ITaggedValue, bool>)(value =>
            {
                // Null tagged values are skipped. The requested name itself must not be null,
                // because Equals is called on it.
                if (value != null)
                    return valueName.Equals(value.Name, comparisonFlag);
                return false;
            }));
        }

        /// <summary>
        /// Retrieves owned <see cref="T:MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty" />s with a given name and a given <see cref="L:System.StringComparison" />.
        /// </summary>
        /// <param name="stereotype"><see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" /></param>
        /// <param name="name">name of owned <see cref="T:MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty" /></param>
        /// <param name="comparisonFlag"><see cref="L:System.StringComparison" /></param>
        /// <returns>owned <see cref="T:MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty" />s with a matching name.</returns>
        public static IEnumerable<IMyProperty> GetTagsByName(
          IMyStereotype stereotype,
          string name,
          StringComparison comparisonFlag)
        {
            // Only the requested name passes through the pattern. Tag names are compared as
            // stored.
            string cleaned = ElementsQueries.regExTaggedValueName.Replace(name, "");
            return ((IMyStereotypeExt)stereotype).OwnedTags.Where<IMyProperty>((Func<IMyProperty, bool>)(value =>
            {
                // Null tags in the collection are skipped rather than dereferenced.
                if (value != null)
                    return cleaned.Equals(((IMyNamedElement)value).Name, comparisonFlag);
                return false;
            }));
        }

        /// <summary>
        /// Retrieves all applied <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s owned by given element, which has a given name.
        /// </summary>
        /// <param name="valueName">given <see cref="P:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue.Name" /></param>
        /// <param name="comparisonFlag">System.StringComparison.OrdinalIgnoreCase</param>
        /// <returns>owned <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s with a matching name.</returns>
        public static IEnumerable<ITaggedValue> GetTaggedValuesByName(
          IEnumerable<ITaggedValue> taggedValues,
          string valueName,
          StringComparison comparisonFlag)
        {
            // Here both sides pass through the same pattern, so the requested name and the stored
            // name are treated alike before comparing.
            string cleaned = ElementsQueries.regExTaggedValueName.Replace(valueName, "");
            return taggedValues.Where<ITaggedValue>((Func<ITaggedValue, bool>)(value =>
            {
                // Null tagged values in the sequence are skipped.
                if (value != null)
                    return cleaned.Equals(ElementsQueries.regExTaggedValueName.Replace(value.Name, ""), comparisonFlag);
                return false;
            }));
        }

        /// <summary>
        /// Retrieves all applied <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s owned by given element, which has a given name.
        /// </summary>
        /// <param name="element">owning IMyUmlElement</param>
        /// <param name="valueName">given <see cref="P:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue.Name" /></param>
        /// <param name="comparisonFlag">System.StringComparison.OrdinalIgnoreCase</param>
        /// <returns>owned <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s with a matching name.</returns>
        public static IEnumerable<ITaggedValue> GetTaggedValuesByName(
          IMyUmlElement element,
          string valueName,
          StringComparison comparisonFlag)
        {
            // Delegates to the sequence overload, so the same name handling applies.
            return ElementsQueries.GetTaggedValuesByName(element.OwnedTaggedValues, valueName, comparisonFlag);
        }

        /// <summary>
        /// Retrieves all applied <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s owned by given <see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" />, which has a given name.
        /// </summary>
        /// <param name="stereotypeInstance">owning IMyUmlElement</param>
        /// <param name="valueName">given <see cref="P:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue.Name" /></param>
        /// <param name="comparisonFlag">System.StringComparison.OrdinalIgnoreCase</param>
        /// <returns>owned <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s with a matching name.</returns>
        public static IEnumerable<ITaggedValue> GetTaggedValuesByName(
          IMyStereotype stereotypeInstance,
          string valueName,
          StringComparison comparisonFlag)
        {
            // Reads the tagged values owned by the stereotype instance itself, not those of the
            // element it is applied to.
            return ElementsQueries.GetTaggedValuesByName(((IMyUmlElement)stereotypeInstance).OwnedTaggedValues, valueName, comparisonFlag);
        }

        /// <summary>
        /// Retrieves owned <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" /> of given Stereotype.
        /// </summary>
        /// <param name="stereotypeInstance">owning IMyStereotype</param>
        /// <returns>All owned <see cref="T:MelteBex.DataModels.MyUml.ProfilesApplication.ITaggedValue" />s</returns>
        public static IEnumerable<ITaggedValue> GetOwnedTaggedValues(
          IMyStereotype stereotypeInstance)
        {
            string searchName = ((IMyNamedElement)stereotypeInstance).QualifiedName + "::";
            // The "::" separator keeps a stereotype named "A::B" from matching tagged values of a
            // sibling named "A::Bx". Only values whose names start with the qualified stereotype
            // name and the separator are returned.
            return ((IMyUmlElement)stereotypeInstance).Owner.OwnedTaggedValues.Where<ITaggedValue>((Func<ITaggedValue, bool>)(tv => tv.Name.StartsWith(searchName)));
        }

        /// <summary>Retrieves all outgoing <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyControlFlow" />s.</summary>
        /// <param name="owner">extended <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityNode" /></param>
        /// <returns>Collection of outgoing <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyControlFlow" />.</returns>
        public static IEnumerable<IMyControlFlow> OutgoingControlFlows(
          this IMyActivityNode owner)
        {
            // These filters are deferred, so they reflect the node's edges at the time of
            // enumeration.
            return owner.Outgoings.OfType<IMyControlFlow>();
        }

        /// <summary>Retrieves all incoming <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyControlFlow" />s.</summary>
        /// <param name="owner">extended <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityNode" /></param>
        /// <returns>Collection of incoming <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyControlFlow" />.</returns>
        public static IEnumerable<IMyControlFlow> IncomingControlFlows(
          this IMyActivityNode owner)
        {
            return owner.Incomings.OfType<IMyControlFlow>();
        }

        /// <summary>Retrieves all outgoing <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyObjectFlow" />s.</summary>
        /// <param name="owner">extended <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityNode" /></param>
        /// <returns>Collection of outgoing <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyObjectFlow" />.</returns>
        public static IEnumerable<IMyObjectFlow> OutgoingObjectFlows(
          this IMyActivityNode owner)
        {
            return owner.Outgoings.OfType<IMyObjectFlow>();
        }

        /// <summary>Retrieves all incoming <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyObjectFlow" />s.</summary>
        /// <param name="owner">extended <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyActivityNode" /></param>
        /// <returns>Collection of incoming <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyObjectFlow" />.</returns>
        public static IEnumerable<IMyObjectFlow> IncomingObjectFlows(
          this IMyActivityNode owner)
        {
            return owner.Incomings.OfType<IMyObjectFlow>();
        }

        /// <summary>
        /// IParameterOwner: Retrieves <see cref="T:MelteBex.DataModels.MyUml.Uml2.Classes.IMyParameter" />s with a given <see cref="T:MelteBex.DataModels.MyUml.Uml2.Classes.ParameterDirectionKinds" />.
        /// </summary>
        /// <param name="owner"><see cref="T:MelteBex.DataModels.MyUml.Uml2.ICommonalities.IParameterOwner" /></param>
        /// <param name="parameterDirectionKinds">param of <see cref="T:MelteBex.DataModels.MyUml.Uml2.Classes.ParameterDirectionKinds" /> with choises of <see cref="P:MelteBex.DataModels.MyUml.Uml2.ICommonalities.IParameterOwner.OwnedParameters" />: Return, In ,InOut, Out</param>
        /// <returns><see cref="T:MelteBex.DataModels.MyUml.Uml2.Classes.IMyParameter" />s of the given kinds.</returns>
        public static IEnumerable<IMyParameter> ParametersOfDirections(
          this IParameterOwner owner,
          params ParameterDirectionKinds[] parameterDirectionKinds)
        {
            // The span Contains check tests membership in the given kinds. Calling it with no
            // kinds yields no parameters, not all of them.
            return owner.OwnedParameters.Where<IMyParameter>((Func<IMyParameter, bool>)(p => ((ReadOnlySpan<ParameterDirectionKinds>)parameterDirectionKinds).Contains<ParameterDirectionKinds>(p.Direction)));
        }

        /// <summary>
        /// Select <see cref="P:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement.Stereotypes" /> by given name and comparison flag.
        /// </summary>
        /// <typeparam name="T">type of <see cref="T:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement" />.</typeparam>
        /// <param name="elements"><see cref="P:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement.OwnedElements" />.</param>
        /// <param name="stereotype">name of <see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" />.</param>
        /// <param name="comparison">comparison flag for names.</param>
        /// <returns><see cref="P:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement.Stereotypes" />, which are applied to owned elements with matching name and flag.</returns>
        public static IEnumerable<T> WithStereotype<T>(
          this IEnumerable<T> elements,
          string stereotype,
          StringComparison comparison = StringComparison.InvariantCultureIgnoreCase)
          where T : IMyUmlElement
        {
            // The default comparison ignores case and uses the invariant culture. The matching
            // itself is done by HasStereotype.
            return elements.Where<T>((Func<T, bool>)(me => me.HasStereotype(stereotype, comparison)));
        }

        /// <summary>
        /// Opposite of <see cref="M:MelteBex.DataModels.MyUml.BuiltInQueries.ElementsQueries.WithStereotype``1(System.Collections.Generic.IEnumerable{``0},System.String,System.StringComparison)" />.
        /// </summary>
        /// <typeparam name="T">type of <see cref="T:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement" />.</typeparam>
        /// <param name="elements"><see cref="P:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement.OwnedElements" />.</param>
        /// <param name="stereotype">name of <see cref="T:MelteBex.DataModels.MyUml.Uml2.Profiles.IMyStereotype" />.</param>
        /// <param name="comparison">comparison flag for names.</param>
        /// <returns><see cref="P:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement.Stereotypes" />, which are applied to owned elements with matching name and flag.</returns>
        public static IEnumerable<T> WithoutStereotype<T>(
          this IEnumerable<T> elements,
          string stereotype,
          StringComparison comparison = StringComparison.InvariantCultureIgnoreCase)
          where T : IMyUmlElement
        {
            // Keeps exactly the elements that WithStereotype drops, under the same comparison.
            return elements.Where<T>((Func<T, bool>)(me => !me.HasStereotype(stereotype, comparison)));
        }

        /// <summary>Retrieves <see cref="T:MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnectable" /> of given <see cref="T:MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnection" /> by <see cref="P:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement.OwnedElements" />.</summary>
        /// <typeparam name="T">type of connected element (maybe different to used <see cref="T:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement" />.</typeparam>
        /// <param name="element">Current used <see cref="T:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement" />.</param>
        /// <param name="connection"><see cref="T:MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnection" />.</param>
        public static T GetConnectedElement<T>(
          this IMyUmlElement element,
          IConnection connection)
          where T : IMyUmlElement
        {
            // Returns the first connected end that is not the element itself and is of type T. It
            // returns default(T) if the connection is not among the element's own connections or
            // no other end matches. For a connection whose ends both point at the element, nothing
            // passes the identifier filter.
            if (((IConnectable)element).Connections.Contains<IConnection>(connection))
                return connection.OwnedEnds.Select<IConnectionEnd, IConnectable>((Func<IConnectionEnd, IConnectable>)(end => end.ConnectedElement)).OfType<IMyUmlElement>().Where<IMyUmlElement>((Func<IMyUmlElement, bool>)(connected => connected.Identifier != element.Identifier)).OfType<T>().FirstOrDefault<T>();
            return default(T);
        }

        /// <summary>
        /// Retrieves <see cref="T:MelteBex.DataModels.MyUml.Uml2.IMyUmlElement" />s from <see cref="P:MelteBex.DataModels.MyUml.Uml2.Activity.IMyLoopNode.OwnedElements" />, which have exactly one tagged value named after
        /// <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.OwnedElementGroupKind" /> whose value is the given kind.
        /// </summary>
        /// <typeparam name="T">type of <see cref="T:MelteBex.DataModels.MyUml.Uml2.Activity.IMyLoopNode" />.</typeparam>
        /// <param name="element">the <see cref="P:MelteBex.DataModels.MyUml.Uml2.Activity.IMyLoopNode.OwnedElements" />.</param>
        /// <returns><see cref="P:MelteBex.DataModels.MyUml.Uml2.Activity.IMyLoopNode.OwnedElements" />, which has a tagged value.</returns>
        public static IEnumerable<T> GetOwnedElementByOwnedElementGroupKind<T>(
          this IMyLoopNode element,
          OwnedElementGroupKind ownedElementGroupKind)
          where T : IMyUmlElement
        {
            // An element is picked only if it carries exactly one tagged value named after the
            // OwnedElementGroupKind type; zero or several such values exclude it. Enum.Parse
            // ignores case, but a value that names no member throws instead of filtering the
            // element out.
            return element.OwnedElements.OfType<T>().Where<T>((Func<T, bool>)(me => me.HasTaggedValue(typeof(OwnedElementGroupKind).Name) == TaggedValueAvailabilityTypes.Once && Enum.Parse(typeof(OwnedElementGroupKind), me.GetTaggedValueByName(typeof(OwnedElementGroupKind).Name).First<ITaggedValue>().Value, true).Equals((object)ownedElementGroupKind)));
        }
    }
}
