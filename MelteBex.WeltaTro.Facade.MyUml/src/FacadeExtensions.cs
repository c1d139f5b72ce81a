using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.TypesBasic;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.MetaData.Modelling;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Properties;
#endif
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade.Exceptions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Extensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.DiagramInterchange;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Components;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.InformationFlows;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelteBex.WeltaTro.Facade.MyUml
{
    /// <summary>
    /// Extension helpers for the UML facade. The vertical positions they use grow more negative
    /// downwards.
    /// </summary>
    public static class FacadeExtensions
    {
        #region Vertical Message Position Handling
        private static readonly Font txtFont = new Font("", 8f, GraphicsUnit.Pixel);
        private static readonly Font txtFont2 = new Font("", 10f, GraphicsUnit.Pixel);
        /// <summary>
        /// Shared 1x1 canvas used only for measuring text; callers must lock it because Graphics is
        /// not thread safe.
        /// </summary>
        private static readonly Graphics graph = Graphics.FromImage(new Bitmap(1, 1));
        private const int ConnectionHeight = 32;
        private const int CommentDefaultWidth = 150;
        /// <summary>
        /// Matches the first integer (digits with an optional "-"), so positive offsets such as the
        /// default 35 are read as well as negative ones.
        /// </summary>
        private static readonly Regex vertPosExtractor = new Regex("(-?[0-9]+)", RegexOptions.Compiled);
        private const int DefaultLifelineTop = -50;
        private const int VerticalMargin = 50;
        private const int PropertyDepthIncrement = 24;
        private const int MessageSpacing = -35;
        private const int SelfMessageOffset = 15;
        #endregion

        #region TransformEnumerable

        private static TTargetType AsSpecificUmlType<TTargetType>(this IMyUmlElement element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            try
            {
                // Failed casts become ElementNotResolvedException. This requires that the element
                // be a MyNamedElement; otherwise the identifier cast itself throws
                // InvalidCastException.
                return (TTargetType)element;
            }
            catch (InvalidCastException exception)
            {
                throw new ElementNotResolvedException(((MyNamedElement)element).InternalIntermediateObject.Identifier,
                    new MetaInfo(), typeof(TTargetType));
            }
        }

        #endregion

        #region AssignProperty

        private static void AssignProperty(IMyNamedElement owner, IMyProperty property,
            PropertyKinds propertyKind)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            var namedProperty = property.AsSpecificUmlType<MyProperty>();

            // A property already tagged with a different kind cannot be reassigned; NotDefined or
            // the same kind may be overwritten.
            if (namedProperty.InternalIntermediateObject.GetProperty(WeltaTroCommonConstClasses.PropInfoTag,
                    WeltaTroCommonConstClasses.PropExtensionElementType) != null)
                if (namedProperty.PropertyKind != PropertyKinds.None && namedProperty.PropertyKind != propertyKind)
                    throw new InvalidPropertyValueException(WeltaTroCommonConstClasses.PropInfoTag,
                        namedProperty.PropertyKind.ToInvariantString(), propertyKind.ToInvariantString(),
                        namedProperty.InternalIntermediateObject.Identifier,
                        namedProperty.InternalIntermediateObject.MetaInfo);

            // The owner is set before the kind, and both are overwritten on every call.
            namedProperty.Owner = owner;
            namedProperty.PropertyKind = propertyKind;
        }

        /// <summary>
        /// Adds a new attribute to a UML classifier.
        /// </summary>
        /// <param name="classifier">Classifier to add new attribute to.</param>
        /// <param name="property">New attribute</param>
        public static void AddAttribute(this IMyClassifier classifier, IMyProperty property)
        {
            AssignProperty(classifier, property, PropertyKinds.Attribute);
        }

        /// <summary>
        /// Adds a new interface to a UML classifier.
        /// </summary>
        /// <param name="classifier">Classifier to add new interface to.</param>
        /// <param name="property">New interface</param>
        public static void AddProvidedInterface(this IMyClassifier classifier, IMyProperty property)
        {
            AssignProperty(classifier, property, PropertyKinds.ProvidedInterface);
        }

        /// <summary>
        /// Adds a new interface to a UML classifier.
        /// </summary>
        /// <param name="classifier">Classifier to add new interface to.</param>
        /// <param name="property">New interface</param>
        public static void AddRequiredInterface(this IMyClassifier classifier, IMyProperty property)
        {
            AssignProperty(classifier, property, PropertyKinds.RequiredInterface);
        }

        /// <summary>
        /// Adds a provided interface to a UML port.
        /// </summary>
        /// <param name="port">Port to add new interface to.</param>
        /// <param name="property">New interface</param>
        public static void AddProvidedInterface(this IMyPort port, IMyProperty property)
        {
            AssignProperty(port, property, PropertyKinds.ProvidedInterface);
        }

        /// <summary>
        /// Adds a required interface to a UML port.
        /// </summary>
        /// <param name="port">Port to add new interface to.</param>
        /// <param name="property">New interface</param>
        public static void AddRequiredInterface(this IMyPort port, IMyProperty property)
        {
            AssignProperty(port, property, PropertyKinds.RequiredInterface);
        }
        #endregion

        #region Additional Extensions to Model-Types
        /// <summary>
        /// Add a trigger to an existing transition.
        /// </summary>
        public static void AddTrigger(this IMyTransition transition, IMyTrigger trigger)
        {
            MyTransition umlTransition = transition.AsSpecificUmlType<MyTransition>();

            umlTransition.AddReference(WeltaTroCommonConstClasses.PropTrigger, (IModelObject)trigger);
        }
        #endregion

        #region Sugar Syntaxes to simplify common tasks within the Creation of UML Models

        /// <summary>
        /// Add a part-property to a UML Classifier.
        /// </summary>
        /// <param name="classifier">classifer to add part property to.</param>
        /// <param name="property">new part property</param>
        public static void AddPart(this IMyClassifier classifier, IMyProperty property)
        {
            AssignProperty(classifier, property, PropertyKinds.StructuredProperty);
        }

        /// <summary>
        /// Add a port to a classifier.
        /// </summary>
        /// <param name="classifier">classifier to add port to</param>
        /// <param name="port">new port</param>
        public static void AddPort(this IMyClassifier classifier, IMyPort port)
        {
            if (classifier == null)
                throw new ArgumentNullException(nameof(classifier));
            if (port == null)
                throw new ArgumentNullException(nameof(port));

            port.Owner = classifier;
        }
        #endregion

        #region SetConnectedElements

        private static void SetConnectedElementsUnsafe(this IConnection connection, IMyNamedElement source,
            IMyNamedElement target)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection));

            if (!(connection is IMyNamedElement asNamedElem))
                throw new Exception(
                    "This extension method is only applicable to types which implement both, IMyConnector and IMyNamedElement, e.g. MyAssociation");

            var namedElement = asNamedElem.AsSpecificUmlType<MyNamedElement>();

            #region References

            namedElement.Repository.AddReference(namedElement.InternalIntermediateObject.Identifier, WeltaTroCommonConstClasses.PropSourceElement, ((MyNamedElement)source).InternalIntermediateObject.Identifier);
            namedElement.Repository.AddReference(namedElement.InternalIntermediateObject.Identifier, WeltaTroCommonConstClasses.PropTargetElement, ((MyNamedElement)target).InternalIntermediateObject.Identifier);

            #endregion

            #region Owner

            // The connection is owned by its source element.
            namedElement.Owner = source;

            #endregion

            #region IWeltaTroFacade-Cast

            if (!(asNamedElem.OwningFacade is IWeltaTroFacade facade))
                throw new Exception("Failed to cast current object owning facade to IWeltaTroFacade");

            #endregion

            #region nested guid, generator, properties

            // Create unique id
            string idSource = GuidGenerator.GetGuid("SOURCE",
                (string)asNamedElem.Identifier); // because can be manipulated from outside regarding forwards-backwards connectors
            string idTarget = GuidGenerator.GetGuid("TARGET", (string)asNamedElem.Identifier);

            // create nested ConnectorEnds according to Uml Specification
            MyProperty sourceEnd;
            MyProperty targetEnd;
            // Associations get typed property ends; other connections get connector ends. Both
            // must resolve to MyProperty or creation fails below.
            if (connection is IMyAssociation) // use typed properties
            {
                sourceEnd = facade.CreateNewModelObject<IMyProperty>(asNamedElem.Identifier, (Identifier)idSource) as MyProperty;
                targetEnd = facade.CreateNewModelObject<IMyProperty>(asNamedElem.Identifier, (Identifier)idTarget) as MyProperty;

                sourceEnd.PropertyKind = PropertyKinds.AssociationEnd;
                targetEnd.PropertyKind = PropertyKinds.AssociationEnd;
            }
            else // use untyped connector ends
            {
                sourceEnd = facade.CreateNewModelObject<IMyConnectorEnd>(asNamedElem.Identifier, (Identifier)idSource) as MyProperty;
                targetEnd = facade.CreateNewModelObject<IMyConnectorEnd>(asNamedElem.Identifier, (Identifier)idTarget) as MyProperty;
            }

            if (sourceEnd == null)
                throw new Exception("Failed to create new End-Element");

            if (targetEnd == null)
                throw new Exception("Failed to create new End-Element");

            // Non-association connections are navigable only at the target end; association ends
            // keep their default navigability.
            if (!(connection is IMyAssociation))
            // source is navigable in [source] -> [target] (like -o>)
            {
                sourceEnd.IsNavigable = false;
                targetEnd.IsNavigable = true;
            }

            sourceEnd.SetInfoTag(WeltaTroCommonConstClasses.AttributeExtensionElementType,
                WeltaTroCommonConstClasses.SourceExtensionElementType);

            #endregion

            #region References to PropertyEnds

            sourceEnd.Repository.AddReference(sourceEnd.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropSourceElement, ((MyNamedElement)source).InternalIntermediateObject.Identifier);
            sourceEnd.Repository.AddReference(sourceEnd.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropTargetElement, ((MyNamedElement)source).InternalIntermediateObject.Identifier);
            sourceEnd.Repository.AddReference(sourceEnd.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropParentElement, asNamedElem.Identifier);

            targetEnd.SetInfoTag(WeltaTroCommonConstClasses.AttributeExtensionElementType,
                WeltaTroCommonConstClasses.SourceExtensionElementType);
            targetEnd.Repository.AddReference(targetEnd.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropSourceElement, ((MyNamedElement)target).InternalIntermediateObject.Identifier);
            targetEnd.Repository.AddReference(targetEnd.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropTargetElement, ((MyNamedElement)target).InternalIntermediateObject.Identifier);
            targetEnd.Repository.AddReference(targetEnd.InternalIntermediateObject.Identifier,
                "", asNamedElem.Identifier);

            #endregion
        }

        /// <summary>
        /// Set connected elements.
        /// </summary>
        /// <param name="connector">connector (aggregation, communication, navigable)</param>
        /// <param name="source">source element</param>
        /// <param name="target">target element</param>
        public static void SetConnectedElements(this IMyConnector connector, IConnectable source, IConnectable target)
        {
            connector.SetConnectedElementsUnsafe(source as IMyNamedElement, target as IMyNamedElement);
        }

        /// <summary>
        /// Set connected elements.
        /// </summary>
        /// <param name="transition">transition to connect</param>
        /// <param name="source">source element</param>
        /// <param name="target">target element</param>
        public static void SetConnectedElements(this IMyTransition transition, IMyVertex source, IMyVertex target)
        {
            transition.SetConnectedElementsUnsafe(source, target);
        }
        /// <summary>
        /// Set connected elements.
        /// </summary>
        /// <param name="activityEdge">activity edge to connect</param>
        /// <param name="source">source element</param>
        /// <param name="target">target element</param>
        public static void SetConnectedElements(this IMyActivityEdge activityEdge, IMyActivityNode source, IMyActivityNode target)
        {
            activityEdge.SetConnectedElementsUnsafe(source, target);
        }


        /// <summary>
        /// Set connected elements.
        /// </summary>
        /// <param name="directedRelationship">directed relationship to connect</param>
        /// <param name="source">source element</param>
        /// <param name="target">target element</param>
        public static void SetConnectedElements(this IMyDirectedRelationship directedRelationship, IConnectable source, IConnectable target)
        {
            directedRelationship.SetConnectedElementsUnsafe(source as IMyNamedElement, target as IMyNamedElement);
        }

        /// <summary>
        /// Set connected elements of an association.
        /// </summary>
        /// <param name="association">the association</param>
        /// <param name="connectedElements">connected elements of the association (at least two)</param>
        public static void SetConnectedElements(this IMyAssociation association, params IConnectable[] connectedElements)
        {
            if (association == null)
                throw new ArgumentNullException(nameof(association));
            if (connectedElements == null)
                throw new ArgumentNullException(nameof(connectedElements));

            // Two elements take the binary path with deterministic end ids; more elements get one
            // end each with a random guid, so ids differ on every call.
            if (connectedElements.Count() < 2)
                throw new Exception(
                    "This method requires at least two arguments of connected elements of type IConnectable.");

            if (connectedElements.Count() == 2) // shortcut version for 2
            {
                IConnectable t1 = connectedElements[0];
                IConnectable t2 = connectedElements[1];

                IMyNamedElement e1 = t1 as IMyNamedElement;
                if (e1 == null)
                    throw new Exception(
                        "However at least two connected elements are required; current, the first is null.");

                IMyNamedElement e2 = t2 as IMyNamedElement;
                if (e2 == null)
                    throw new Exception(
                        "However at least two connected elements are required; current, the second is null.");

                association.SetConnectedElementsUnsafe(e1, e2);
                return;
            }

            var facade = association.OwningFacade as IWeltaTroFacade;
            if (facade == null)
                throw new Exception("Failed to cast owning facade to IWeltaTroFacade");

            for (var i = 0; i < connectedElements.Length; i++)
            {
                IConnectable connectedElement = connectedElements[i];

                IMyNamedElement connectedNamedElement = connectedElement as IMyNamedElement;
                if (connectedNamedElement == null)
                    throw new Exception("Failed to create IMyNamedElement");

                // The random guid keeps ends unique when the same element is connected twice to
                // one association.
                var guid = Guid.NewGuid();
                string guidText = guid.ToString();

                string idSource = GuidGenerator.GetGuid("SOURCE",
                    guidText,
                    (string)connectedNamedElement.Identifier); // maintain Property-Observability for Associations

                var propertySource =
                    facade.CreateNewModelObject<IMyProperty>((Identifier)"", (Identifier)idSource) as MyProperty;
                if (propertySource == null)
                    throw new Exception("Failed to create new source property");

                propertySource.Owner = association;
                propertySource.Repository.AddReference(propertySource.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropParentElement,
                    ((MyNamedElement)association).InternalIntermediateObject.Identifier);
                propertySource.Repository.AddReference(propertySource.InternalIntermediateObject.Identifier,
                    "",
                    ((MyNamedElement)association).InternalIntermediateObject.Identifier);
                propertySource.Repository.AddReference(propertySource.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropSourceElement,
                    ((MyNamedElement)connectedNamedElement).InternalIntermediateObject.Identifier);
                propertySource.Repository.AddReference(propertySource.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropTargetElement,
                    ((MyNamedElement)connectedNamedElement).InternalIntermediateObject.Identifier);
                propertySource.SetInfoTag(WeltaTroCommonConstClasses.AttributeExtensionElementType,
                    WeltaTroCommonConstClasses.SourceExtensionElementType);
                propertySource.SetInfoTag(WeltaTroCommonConstClasses.AttributeExtensionElementValue, guidText);

                IIntermediateObject sourceTag =
                    propertySource.InternalIntermediateObject.AddOrUpdateTag("ExternalElement", WeltaTroCommonConstClasses.SourceExtensionElementType);

                propertySource.Repository.AddObject(sourceTag);
            }
        }

        /// <summary>
        /// Mark a dependency as Stereotype-NestingStuff
        /// </summary>
        /// <param name="dependency">dependency to mark</param>
        public static void MarkAsNesting(this IMyDependency dependency)
        {
            MyDependency umlDependency = dependency.AsSpecificUmlType<MyDependency>();
            umlDependency.AddStereotype("nesting");
        }

        /// <summary>
        /// Get the end of a connection which is connected to the requested element.
        /// </summary>
        /// <param name="connection">connection to query</param>
        /// <param name="element">element connected at the requested end</param>
        /// <returns>the matching end as property, or null</returns>
        public static IMyProperty GetOwnedEndByElement(this IConnection connection, IMyNamedElement element)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection));

            // Matches by identifier, not by reference; element must not be null. Returns null when
            // no end matches or the match is not a property.
            return connection.OwnedEnds.FirstOrDefault(end =>
                end.ConnectedElement is IMyNamedElement &&
                ((IMyNamedElement)end.ConnectedElement).Identifier == element.Identifier) as IMyProperty;
        }

        /// <summary>
        /// Conveys an element over a information flow.
        /// </summary>
        /// <param name="informationFlow">information flow conveying the item</param>
        /// <param name="conveyedItem">conveyed element</param>
        public static void AddConveyedItem(this IMyInformationFlow informationFlow, IMyNamedElement conveyedItem)
        {
            MyInformationFlow umlInformationFlow = informationFlow.AsSpecificUmlType<MyInformationFlow>();
            umlInformationFlow.Repository.AddReference(umlInformationFlow.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropInformationFlowConveyed,
                ((MyNamedElement)conveyedItem).InternalIntermediateObject.Identifier);
        }

        /// <summary>
        /// Realize an information flow by a relationship.
        /// </summary>
        /// <param name="relationship">realizing relationship</param>
        /// <param name="informationFlow">realized information flow</param>
        public static void RealizeInformationFlow(this IMyRelationship relationship, IMyInformationFlow informationFlow)
        {
            MyRelationship umlRelationship = relationship.AsSpecificUmlType<MyRelationship>();
            MyInformationFlow umlInformationFlow = informationFlow.AsSpecificUmlType<MyInformationFlow>();

            IEnumerable<IntermediateReference> outReferences = umlRelationship.Repository.GetOutReferences(umlRelationship.InternalIntermediateObject.Identifier, WeltaTroCommonConstClasses.PropInformationFlowRealization);
            // The realization reference is added only once per information flow, so repeated calls
            // are idempotent.
            if (!outReferences.Select(reference => reference.Target).Contains(umlInformationFlow.InternalIntermediateObject.Identifier))
                umlRelationship.Repository.AddReference(umlRelationship.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropInformationFlowRealization,
                    umlInformationFlow.InternalIntermediateObject.Identifier);
        }

        /// <summary>
        /// clear all positional data
        /// </summary>
        /// <param name="graphEdge">graph edge to clear</param>
        public static void ClearWaypoints(this IMyGraphEdge graphEdge)
        {
            MyGraphEdge umlConnector = graphEdge.AsSpecificUmlType<MyGraphEdge>();
            IIntermediateObject waypoints = umlConnector.InternalIntermediateObject.AddOrUpdateTag(WeltaTroCommonConstClasses.PropWaypoints, "");
            umlConnector.Repository.AddObject(waypoints);
        }

        /// <summary>
        ///  Add a new waypoint to this graph edge.
        /// </summary>
        /// <param name="graphEdge">graph edge to add waypoints to</param>
        /// <param name="x">horizontal position</param>
        /// <param name="y">vertical position</param>
        public static void AddWaypoint(this IMyGraphEdge graphEdge, double x, double y)
        {
            MyGraphEdge umlConnector = graphEdge.AsSpecificUmlType<MyGraphEdge>();
            IIntermediateTag waypointInformation = umlConnector.InternalIntermediateObject.GetTag(WeltaTroCommonConstClasses.PropWaypoints);
            // A missing waypoint tag starts from empty text, so the first waypoint has no prefix.
            if (waypointInformation.Value == null)
                waypointInformation = IntermediateTag.Create(WeltaTroCommonConstClasses.PropWaypoints, "");

            // Waypoints are accumulated as text; each call appends one formatted (x, y) pair and
            // never replaces earlier ones.
            IIntermediateObject intermediateObject =
                umlConnector.InternalIntermediateObject.AddOrUpdateTag(
                    WeltaTroCommonConstClasses.PropWaypoints, waypointInformation.Value +
                                                                string.Format(
                                                                    WeltaTroCommonConstClasses
                                                                        .WaypointValueFormat, x, y));

            umlConnector.Repository.AddObject(intermediateObject);
        }
        /// <summary>
        /// Add a redefined property to a valid property.
        /// </summary>
        /// <param name="property">property to add redefined property to</param>
        /// <param name="redefinedProperty">redefined property</param>
        public static void AddRedefinedProperty(this IMyProperty property, IMyProperty redefinedProperty)
        {
            if (redefinedProperty == null)
                throw new ArgumentNullException("redefinedProperty");

            MyProperty umlProperty = property.AsSpecificUmlType<MyProperty>();
            umlProperty.Repository.AddReference(umlProperty.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropRedefinedPropertyOfProperty,
                redefinedProperty.Identifier);
        }
        /// <summary>
        /// Remove a redefined property from a valid property.
        /// </summary>
        /// <param name="property">property to remove redefined property from</param>
        /// <param name="redefinedPropertyToRemove">redefined property to remove</param>
        public static void RemoveRedefinedProperty(this IMyProperty property, IMyProperty redefinedPropertyToRemove)
        {
            if (redefinedPropertyToRemove == null)
                throw new ArgumentNullException("redefinedPropertyToRemove");

            MyProperty umlProperty = property.AsSpecificUmlType<MyProperty>();
            umlProperty.Repository.DeleteReference(property.Identifier, WeltaTroCommonConstClasses.PropRedefinedPropertyOfProperty, redefinedPropertyToRemove.Identifier);
        }
        /// <summary>
        /// Add a subsetted property to a valid property.
        /// </summary>
        /// <param name="property">property to add subsetted property to</param>
        /// <param name="subsettedProperty">subsetted property</param>
        public static void AddSubsettedProperty(this IMyProperty property, IMyProperty subsettedProperty)
        {
            if (subsettedProperty == null)
                throw new ArgumentNullException("subsettedProperty");

            MyProperty umlProperty = property.AsSpecificUmlType<MyProperty>();
            umlProperty.Repository.AddReference(umlProperty.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropSubset,
                subsettedProperty.Identifier);
        }

        /// <summary>
        /// Remove a subsetted property from a valid property.
        /// </summary>
        /// <param name="property">property to remove subsetted property from</param>
        /// <param name="subsettedPropertyToRemove">subsetted property to remove</param>
        public static void RemoveSubsettedProperty(this IMyProperty property, IMyProperty subsettedPropertyToRemove)
        {
            if (subsettedPropertyToRemove == null)
                throw new ArgumentNullException("subsettedPropertyToRemove");

            MyProperty umlProperty = property.AsSpecificUmlType<MyProperty>();
            umlProperty.Repository.DeleteReference(property.Identifier, WeltaTroCommonConstClasses.PropSubset, subsettedPropertyToRemove.Identifier);
        }

        /// <summary>
        /// Associate the element with a diagram.
        /// </summary>
        /// <param name="connector">connector to associate</param>
        /// <param name="diagram">diagram where connector is shown</param>
        public static void SetDiagram(this IMyConnector connector, IMyDiagram diagram)
        {
            if (diagram == null)
                throw new ArgumentNullException(nameof(diagram));

            MyNamedElement umlConnector = connector.AsSpecificUmlType<MyNamedElement>();
            IEnumerable<IntermediateReference> diagramLinks = umlConnector.Repository.GetOutReferences(umlConnector.InternalIntermediateObject.Identifier, WeltaTroCommonConstClasses.PropExtensionOwningDiagram);
            // A connector may belong to at most one diagram; a second association throws.
            if (!string.IsNullOrEmpty((string)diagramLinks.Select(link => link.Target).FirstOrDefault()))
                throw new FacadeElementException(
                    "connector was already associated with a diagram.", umlConnector.InternalIntermediateObject.Identifier, umlConnector.InternalIntermediateObject.MetaInfo);

            umlConnector.Repository.AddReference(umlConnector.InternalIntermediateObject.Identifier,
                WeltaTroCommonConstClasses.PropExtensionOwningDiagram,
                ((MyDiagram)diagram).InternalIntermediateObject.Identifier);
            IIntermediateObject messageInfoTag = umlConnector.InternalIntermediateObject.AddOrUpdateTag(
                WeltaTroCommonConstClasses.AttributeDiagram, (string)diagram.Identifier);
            umlConnector.Repository.AddObject(messageInfoTag);
        }

        /// <summary>
        /// Attach a message to a given connector.
        /// </summary>
        /// <param name="connector">connector to attach a message to</param>
        /// <returns>returns the new attached message</returns>
        public static IMyMessage AttachMessage(this IMyConnector connector)
        {
            MyNamedElement umlConnector = connector.AsSpecificUmlType<MyNamedElement>();
            IEnumerable<IntermediateReference> diagramLinks = umlConnector.Repository.GetOutReferences(umlConnector.InternalIntermediateObject.Identifier, WeltaTroCommonConstClasses.PropExtensionOwningDiagram);
            Identifier targetDiagram = diagramLinks.Select(link => link.Target).FirstOrDefault();
            // Messages can only be attached to connectors already placed on a sequence diagram via
            // SetDiagram.
            if (targetDiagram.IsEmpty())
                throw new FacadeElementException(
                    "Cannot attach message according to the specified connector. Connector must be associated with a diagram.", umlConnector.InternalIntermediateObject.Identifier, umlConnector.InternalIntermediateObject.MetaInfo);
            var mermaidDiagram = umlConnector.OwningFacade.GetModelObject(targetDiagram) as IMyDiagram;
            if (mermaidDiagram == null)
                throw new FacadeElementException(
                    "The associated diagram is not resolvable.", umlConnector.InternalIntermediateObject.Identifier, umlConnector.InternalIntermediateObject.MetaInfo);
            if (mermaidDiagram.DiagramType != DiagramTypes.Sequence)
                throw new FacadeElementException(
                    "Cannot attach message according to the specified connector. The associated diagram must be a sequence diagram.", umlConnector.InternalIntermediateObject.Identifier, umlConnector.InternalIntermediateObject.MetaInfo);

            // The message id is derived from the connector id, so each connector yields the same
            // message id on every call.
            var messageGuid = GuidGenerator.GetGuid((string)umlConnector.Identifier, "message");

            IIntermediateObject originalMessageTag = umlConnector.InternalIntermediateObject;
            MetaInfoBuilder metaInfoBuilder = new MetaInfoBuilder();
            Identifier id = Identifier.Create(messageGuid);
            IntermediateObjectBuilder objectBuilder = new IntermediateObjectBuilder(metaInfoBuilder, id);

            objectBuilder.AddOrUpdateProperty(WeltaTroCommonConstClasses.AttributeSource,
                WeltaTroCommonConstClasses.PropTagValue,
                originalMessageTag.GetPropertyValue(WeltaTroCommonConstClasses.AttributeSource,
                    WeltaTroCommonConstClasses.PropTagValue));
            objectBuilder.AddOrUpdateProperty(WeltaTroCommonConstClasses.AttributeTarget,
                WeltaTroCommonConstClasses.PropTagValue,
                originalMessageTag.GetPropertyValue(WeltaTroCommonConstClasses.AttributeTarget,
                    WeltaTroCommonConstClasses.PropTagValue));
            objectBuilder.AddOrUpdateProperty(WeltaTroCommonConstClasses.AttributeMessageLabel,
                WeltaTroCommonConstClasses.PropTagValue,
                originalMessageTag.GetPropertyValue(WeltaTroCommonConstClasses.AttributeExtensionElementLabel,
                    WeltaTroCommonConstClasses.PropTagValue));
            objectBuilder.AddOrUpdateProperty("",
                WeltaTroCommonConstClasses.PropTagValue,
                originalMessageTag.GetPropertyValue("",
                    WeltaTroCommonConstClasses.PropTagValue));
            objectBuilder.AddOrUpdateProperty("",
                WeltaTroCommonConstClasses.PropTagValue, "");
            objectBuilder.AddOrUpdateProperty(WeltaTroCommonConstClasses.AttributeVisibility,
                WeltaTroCommonConstClasses.PropTagValue, VisibilityKinds.Public.ToInvariantString());
            objectBuilder.AddOrUpdateProperty(WeltaTroCommonConstClasses.AttributeMessageSort,
                WeltaTroCommonConstClasses.PropTagValue, MessageSorts.SynchCall.ToInvariantString());

            metaInfoBuilder.AddOrUpdateInfoTag(WeltaTroCommonConstClasses.AttributeExtensionElementType,
                WeltaTroCommonConstClasses.MessageExtensionElementType);
            metaInfoBuilder.AddOrUpdateInfoTag("",
                WeltaTroCommonConstClasses.MessageExtensionElementType);
            metaInfoBuilder.SetUmlType(AllUmlTypes.Message);

            // object transformation
            IIntermediateObject intermediateMessage = objectBuilder.ToIntermediateObject();

            // add object and references to the model
            umlConnector.Repository.AddObject(intermediateMessage);
            umlConnector.Repository.AddReference(objectBuilder.Identifier,
                WeltaTroCommonConstClasses.DiagramPropCollaborationUse, originalMessageTag.Identifier);

            // The new message is read back through the facade, so null is returned if the facade
            // cannot resolve it.
            IMyMessage attachedMessage =
                connector.OwningFacade.GetModelObject((Identifier)messageGuid) as IMyMessage; // get Created Element

            return attachedMessage;
        }
        #endregion
        #region Position Helper Functions
        /// <summary>
        /// Set this connector vertically equal in height such that it crosses the referenced connector
        /// </summary>
        /// <param name="connector">connector to set</param>
        /// <param name="refConnector">referenced to set equal in height with</param>
        /// <param name="intermediateRepository">intermediate repository instance</param>
        public static void SetVerticalPositionSameAs(this IMyConnector connector, IMyConnector refConnector,
            IModelView intermediateRepository)
        {
            MyConnector curConnector = connector.AsSpecificUmlType<MyConnector>();
            MyConnector thatConnector = refConnector.AsSpecificUmlType<MyConnector>();

            if (curConnector.Identifier == thatConnector.Identifier) //Ignore multiple connections between the same elements
                return;

            IEnumerable<IntermediateReference> connectorDiagram = curConnector.Repository.GetOutReferences(curConnector.InternalIntermediateObject.Identifier, WeltaTroCommonConstClasses.PropExtensionOwningDiagram);
            Identifier diagramIdFromConnector = connectorDiagram.Select(link => link.Target).FirstOrDefault();
            if (diagramIdFromConnector.IsEmpty())
                throw new FacadeElementException(
                    "Cannot align connector according to the specified connector. Active connector must be associated with a diagram.", curConnector.InternalIntermediateObject.Identifier, curConnector.InternalIntermediateObject.MetaInfo);

            var mermaidDiagram = curConnector.OwningFacade.GetModelObject(diagramIdFromConnector) as IMyDiagram;
            if (mermaidDiagram == null)
                throw new FacadeElementException(
                    "Failed to retrieve associated diagram.", curConnector.InternalIntermediateObject.Identifier, curConnector.InternalIntermediateObject.MetaInfo);

            if (mermaidDiagram.DiagramType != DiagramTypes.Sequence)
                throw new FacadeElementException(
                    "May only position connectors for sequence diagrams.", curConnector.InternalIntermediateObject.Identifier, curConnector.InternalIntermediateObject.MetaInfo);

            var diagram = mermaidDiagram.AsSpecificUmlType<MyDiagram>();
            // Sequence numbers must be explicit before the range arithmetic below; missing tags
            // parse as 0 and would collapse the range.
            RecreateConnectorSequenceNumbers(diagram); // the following does not work reliably without explicit sequence numbers; thus, recreate sequence numbers.

            IEnumerable<ITaggedValue> taggedValuesCurSeq =
                ((IMyUmlElement)connector).GetTaggedValueByName(WeltaTroCommonConstClasses.ProReverseEngTypeVlaAndVertPositioning,
                    WeltaTroCommonConstClasses.PropTagValue);

            string curSeqNum = taggedValuesCurSeq.Select(taggedValue => taggedValue.Value).FirstOrDefault();
            int.TryParse(curSeqNum, out var currentSequenceNumber);

            IEnumerable<ITaggedValue> taggedValuesThatSeq =
                thatConnector.GetTaggedValueByName(WeltaTroCommonConstClasses.ProReverseEngTypeVlaAndVertPositioning,
                    WeltaTroCommonConstClasses.PropTagValue);
            string seqNumThatSeq = taggedValuesThatSeq.Select(taggedValue => taggedValue.Value).FirstOrDefault();
            int.TryParse(seqNumThatSeq, out var otherSequenceNumber);

            int minNum = currentSequenceNumber < otherSequenceNumber ? currentSequenceNumber : otherSequenceNumber;
            int maxNum = currentSequenceNumber < otherSequenceNumber ? otherSequenceNumber : currentSequenceNumber;


            IEnumerable<IMyConnector> connectorInReference = diagram.Repository
                .GetInReferences(diagram.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropExtensionOwningDiagram)
                .Select(reference => diagram.OwningFacade.GetModelObject(reference.Source)).OfType<IMyConnector>();
            var relevantConnectors = connectorInReference
                .Select(connector => new { myConnector = connector, columnNum = IntConnectorTagVal(connector, WeltaTroCommonConstClasses.AttributeColumn) }) // required for sequence diagrams
                .Where(entry =>
                    minNum < entry.columnNum && entry.columnNum <= maxNum) // filter out of index range
                .OrderBy(entry =>
                    entry.columnNum); // order by ascending order because index range is filtered; including upper bound; excluding lower bound!

            // If the current connector directly follows the reference (cur == that + 1) the
            // numbers are already adjacent and no renumbering is needed.
            if (currentSequenceNumber != otherSequenceNumber + 1) // otherwise the connectors are already adjacent
            {
                // Moving later to earlier: connectors in (min, max] shift down by one and the
                // current one takes that + 1. Example: cur 7, that 3 gives 4..7 becoming 5..8 and
                // cur becoming 4.
                if (currentSequenceNumber > otherSequenceNumber) // case 1: move range | message to past: increment
                {
                    foreach (var item in relevantConnectors) ((IMyUmlElement)item.myConnector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1, (item.columnNum + 1).ToInvariantString());
                    ((IMyUmlElement)connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1, (otherSequenceNumber + 1).ToInvariantString());
                }
                else // case 2: move range | message to future: decrement
                {
                    foreach (var item in relevantConnectors) ((IMyUmlElement)item.myConnector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1, (item.columnNum - 1).ToInvariantString());
                    ((IMyUmlElement)connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1, otherSequenceNumber.ToInvariantString());
                }
            }

            IEnumerable<ITaggedValue> taggedValuesCurMessage =
                ((IMyUmlElement)connector).GetTaggedValueByName(
                    WeltaTroCommonConstClasses.ProReverseEngMsgPositioningTagItems, WeltaTroCommonConstClasses.PropTagValue);

            string curPosMessage = taggedValuesCurMessage.Select(taggedValue => taggedValue.Value).FirstOrDefault();
            int curPosMessageVal = DetermineFirstInteger(curPosMessage);


            IEnumerable<ITaggedValue> taggedValuesCurRef = ((IMyUmlElement)refConnector).GetTaggedValueByName(
                WeltaTroCommonConstClasses.ProReverseEngMsgPositioningTagItems, WeltaTroCommonConstClasses.PropTagValue);

            string curPosRef = taggedValuesCurRef.Select(taggedValue => taggedValue.Value).FirstOrDefault();
            int curPosRefVal = DetermineFirstInteger(curPosRef);

            string curPos = AdvCompute(curPosMessage, 35);
            ((IMyUmlElement)connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.MermaidNameArrowBreakLine, curPos);

            // The reference connector only takes over this connector's offset while it still has
            // the default 35, so an offset chosen earlier is kept.
            if (curPosRefVal == 35) // the referenced connector still uses the default offset
            {
                curPos = AdvCompute(curPosRef, curPosMessageVal);
                ((IMyUmlElement)refConnector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.MermaidNameArrowBreakLine, curPos);
            }

            // Positions are recomputed from the new order so the swapped numbers take effect on
            // the drawing.
            RecreateVerticalConnectorPositions(diagram, intermediateRepository);
        }

        private static IEnumerable<ConnectorMemoryInfo> GetConnectorsWithReferences(this IMyDiagram diagram, IModelView intermediateRepository)
        {
            var myDiagram = diagram.AsSpecificUmlType<MyDiagram>();
            if (myDiagram.DiagramType != DiagramTypes.Sequence)
                throw new FacadeElementException("May only position connectors for sequence diagrams",
                    myDiagram.Identifier, myDiagram.InternalIntermediateObject.MetaInfo);

            IEnumerable<IntermediateReference> connectorInReference = intermediateRepository
                .GetInReferences(myDiagram.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropExtensionOwningDiagram);

            var connectorsOwnedByDiagram =
                connectorInReference.Select(reference => myDiagram.OwningFacade.GetModelObject(reference.Source)) // get model objects
                .OfType<IMyConnector>(); // get my connectors

            List<ConnectorMemoryInfo> myConnectorMemoryInfos = new List<ConnectorMemoryInfo>();
            foreach (var item in connectorsOwnedByDiagram)
            {
                var ownedEnds = item.OwnedEnds;
                var connectedElements = ownedEnds.Select(end => end.ConnectedElement).OfType<IMyNamedElement>()
                    .ToList();

                // Connectors with fewer than two resolvable ends abort the layout; connectors with
                // an end not shown are skipped instead.
                if (connectedElements.Count < 2)
                {
                    var myConnector = item.AsSpecificUmlType<MyConnector>();
                    throw new FacadeElementException("Can not compute vertical position of connector with missing reference(s)", myConnector.Identifier, myConnector.InternalIntermediateObject.MetaInfo);
                }

                var graphicalElems = connectedElements
                    .Select(element => myDiagram.GraphNodes.FirstOrDefault(node => node.Element.Identifier == element.Identifier)
                    ).ToList();

                if ((graphicalElems[0] != null) && (graphicalElems[1] != null))
                {
                    var midPoint = item.IntConnectorTagVal("VerticalPositioning");
                    myConnectorMemoryInfos.Add(new ConnectorMemoryInfo(midPoint, item, graphicalElems[0], graphicalElems[1]));
                }
            }
            return myConnectorMemoryInfos;
        }

        private static int IntConnectorTagVal(this IMyConnector connector, string tagName)
        {
            IEnumerable<ITaggedValue> taggedValues =
                ((IMyUmlElement)connector).GetTaggedValueByName(tagName, WeltaTroCommonConstClasses.PropTagValue);

            string vertPosition = taggedValues.Select(taggedValue => taggedValue.Value).FirstOrDefault();
            int.TryParse(vertPosition, out var verticalPosition);
            return verticalPosition;
        }

        private static void AddOrUpdateIntConnectorTag(this IMyConnector connector, string name, int value)
        {
            ((IMyUmlElement)connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.PropSemanticStruct + name, value.ToInvariantString());
        }

        private static void MoveConnectorsOffByOne(List<ConnectorMemoryInfo> connectors, int lowerBound, List<IMyGraphNode> graphNodes, int graphNodeUpperBound, int increment)
        {
            // Moves everything from lowerBound down, with no upper limit on connectors and no
            // lower limit on nodes.
            MoveConnectorsInBoundariesAndVincinity(connectors, lowerBound, int.MaxValue, graphNodes, graphNodeUpperBound, int.MinValue, increment);
        }

        private static void MoveConnectorsInBoundariesAndVincinity(List<ConnectorMemoryInfo> connectors, int lowerBound, int upperBound, List<IMyGraphNode> graphNodes, int graphNodeUpperBound, int graphNodeLowerBound, int increment)
        {
            // Only the first connector in range has its break-line offset raised by increment; the
            // connector just after the range is lowered again, so the gap shifts and no gaps pile
            // up.
            bool first = true;

            foreach (var item in connectors)
            {
                if (lowerBound <= item.MidPoint && item.MidPoint <= upperBound)
                {
                    if (first)
                    {
                        string original = ((IMyUmlElement)item.Connector).GetTaggedValueByName(
                                WeltaTroCommonConstClasses.PropSemanticStruct + WeltaTroCommonConstClasses.SuffixNameVertPosOriginal,
                                WeltaTroCommonConstClasses.PropTagValue)
                            .Select(taggedValue => taggedValue.Value).FirstOrDefault();
                        int newOffset = DetermineFirstInteger(original) + increment;
                        ((IMyUmlElement)item.Connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.MermaidNameArrowBreakLine, AdvCompute(original, newOffset));
                        first = false;
                    }

                    item.Connector.AddOrUpdateIntConnectorTag(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1,
                        item.Connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1) + increment);
                    item.Connector.AddOrUpdateIntConnectorTag("", item.Connector.IntConnectorTagVal("") + increment);
                }

                // Runs only after a connector has moved, so the counter-adjustment never applies
                // to an unmoved range.
                if (!first && item.MidPoint == upperBound + 1)
                {
                    string original = ((IMyUmlElement)item.Connector).GetTaggedValueByName(
                            WeltaTroCommonConstClasses.PropSemanticStruct + WeltaTroCommonConstClasses.SuffixNameVertPosOriginal,
                            WeltaTroCommonConstClasses.PropTagValue)
                        .Select(taggedValue => taggedValue.Value).FirstOrDefault();
                    int newOffset = DetermineFirstInteger(original) - increment;
                    ((IMyUmlElement)item.Connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.MermaidNameArrowBreakLine, AdvCompute(original, newOffset));
                }
            }

            foreach (var graphNode in graphNodes)
            {
                // Nodes with a top between the two bounds move by the same increment as the
                // connectors.
                if (graphNodeUpperBound < graphNode.Top) continue;
                if (graphNode.Top < graphNodeLowerBound) continue;

                graphNode.Top += increment;
                graphNode.Bottom += increment;
            }
        }

        /// <summary>
        /// Adjust vertical positions of diagrams connectors and graph nodes, such that connectors stay within their lifelines.
        /// </summary>
        /// <param name="diagram">diagram to process</param>
        /// <param name="intermediateRepository">intermediate repository instance</param>
        public static void AdjustVerticalPositions(this IMyDiagram diagram, IModelView intermediateRepository)
        {
            var myDiagram = diagram.AsSpecificUmlType<MyDiagram>();
            if (myDiagram.DiagramType != DiagramTypes.Sequence)
                throw new FacadeElementException("May only position connectors for sequence diagrams", myDiagram.Identifier, myDiagram.InternalIntermediateObject.MetaInfo);

            // Connectors ascending by midpoint, nodes from top to bottom (descending top), so
            // nodes higher up are handled first.
            var myConnectorsAscSorted = diagram.GetConnectorsWithReferences(intermediateRepository).OrderBy(entry => entry.MidPoint).ToList();
            var myGraphNodesSorted = myDiagram.GraphNodes.OrderByDescending(node => node.Top).ToList();

            foreach (var relevantGraphNode in myGraphNodesSorted)
            {
                var umlType = ((IMyUmlElement)relevantGraphNode.Element).UmlTypeNoRemapping;
                // Only properties, lifelines and packages act as containers whose connectors must
                // stay inside.
                if (umlType != AllUmlTypes.Property && umlType != AllUmlTypes.Lifeline && umlType != AllUmlTypes.Package)
                    continue;

                SetCommentPosition(diagram, relevantGraphNode, false);

                var connectorsWithinNode = myConnectorsAscSorted.Where(entry =>
                {
                    int position = entry.Connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1);
                    // A position lies within a node when it is between its top and bottom; the
                    // axis points up, so top >= position >= bottom.
                    return relevantGraphNode.Top >= position && position >= relevantGraphNode.Bottom;
                }).ToList();
                ConnectorMemoryInfo prevItem = null;

                foreach (var item in connectorsWithinNode)
                {
                    if (item.Src.Identifier != relevantGraphNode.Identifier && item.Dst.Identifier != relevantGraphNode.Identifier)
                    {
                        prevItem = item;
                        continue;
                    }

                    // The first connector touching the node needs a preceding foreign connector to
                    // measure against; if there is none, nothing moves.
                    if (prevItem == null)
                        break;

                    // Shifts the first own connector so it sits MessageSpacing below the node top,
                    // measured from the previous foreign connector.
                    var offset = prevItem.Connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1)
                                 - (int)relevantGraphNode.Top + MessageSpacing;
                    MoveConnectorsOffByOne(myConnectorsAscSorted, item.MidPoint, myGraphNodesSorted, (int)relevantGraphNode.Top, offset);
                    break;
                }

                var connectorsReferencesSrcAndDstRev = myConnectorsAscSorted.Where(entry =>
                {
                    int position = entry.Connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1);
                    return relevantGraphNode.Top >= position && position >= relevantGraphNode.Bottom;
                }).Reverse().ToList();

                ConnectorMemoryInfo nextItem = null;

                foreach (var item in connectorsReferencesSrcAndDstRev)
                {
                    if ((item.Src.Identifier == relevantGraphNode.Identifier) || (item.Dst.Identifier == relevantGraphNode.Identifier))
                        break;
                    nextItem = item;
                }

                // The last foreign connector inside the node is pushed below the node bottom so it
                // no longer crosses this lifeline.
                if (nextItem != null)
                {
                    var offset = (int)relevantGraphNode.Bottom - nextItem.Connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1) + MessageSpacing;
                    MoveConnectorsOffByOne(myConnectorsAscSorted, nextItem.MidPoint, myGraphNodesSorted, (int)relevantGraphNode.Top - 1, offset);
                }

                var connectedElements = ((IConnectable)relevantGraphNode.Element).Connections.OfType<IMyConnector>()
                    .OrderBy(connector => connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1))
                    .ToList();

                if (connectedElements.Count > 0)
                {
                    var first = connectedElements[0];
                    var last = connectedElements[connectedElements.Count - 1];

                    int firstVal1 = first.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1);
                    // If the first own connector is above the node top plus spacing, the whole own
                    // range moves down into the node.
                    if (firstVal1 > relevantGraphNode.Top + MessageSpacing)
                    {
                        int secondVal1 = (int)relevantGraphNode.Top + MessageSpacing - firstVal1;
                        MoveConnectorsInBoundariesAndVincinity(myConnectorsAscSorted,
                            first.IntConnectorTagVal("VerticalPositioning"), last.IntConnectorTagVal("VerticalPositioning"),
                            myGraphNodesSorted, (int)relevantGraphNode.Top - 1, (int)relevantGraphNode.Bottom, secondVal1);
                    }

                    int lastVal1 = last.IntConnectorTagVal(WeltaTroCommonConstClasses.ProVerticalPositioningNumIncr1);
                    // The bottom only grows to keep the last connector inside; when it already
                    // fits, the node is left as it is.
                    if (lastVal1 + MessageSpacing >= relevantGraphNode.Bottom)
                        continue;

                    int oldBottom = (int)relevantGraphNode.Bottom;
                    relevantGraphNode.Bottom = lastVal1 + MessageSpacing;
                    int newVal1 = (int)relevantGraphNode.Bottom - oldBottom;
                    MoveConnectorsOffByOne(myConnectorsAscSorted, last.IntConnectorTagVal("VerticalPositioning") + 1, myGraphNodesSorted, oldBottom, newVal1);
                }
            }
        }
        #endregion
        #region AddSizeMethods

        /// <summary>
        ///  Text-Block in UML-Pixels.
        /// </summary>
        /// <param name="text">text to measure</param>
        /// <returns>size of the text</returns>
        public static SizeF GetTextSize(this string text)
        {
            return GetTextSize(text, txtFont2);
        }

        /// <summary>
        /// Text-Block in UML-Pixels.
        /// </summary>
        /// <param name="text">text to measure</param>
        /// <param name="font">font used for measuring</param>
        /// <returns>size of the text</returns>
        public static SizeF GetTextSize(this string text, Font font)
        {
            SizeF returnSize;
            // The lock serialises use of the shared Graphics; its state is reset each time because
            // all callers share it.
            lock (graph)
            {
                graph.PageUnit = GraphicsUnit.Pixel;
                graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                returnSize = graph.MeasureString(text, font);
            }

            return returnSize;
        }

        /// <summary>
        /// Adjust Comment-Size, based on body size content.
        /// </summary>
        /// <param name="commentGraphNode">comment-field to adjust.</param>
        public static void AutosizeComment(this IMyGraphNode commentGraphNode)
        {
            if (commentGraphNode.Element is IMyComment comment)
            {
                string cmlText = comment.Body;
                Size itemSize = new Size(CommentDefaultWidth, ConnectionHeight); // For empty Comments
                if (!string.IsNullOrEmpty(cmlText))
                {
                    SizeF textSize = GetTextSize(cmlText, txtFont);
                    // Width and height are scaled by 1.32 and kept at least at the default size.
                    // Example: a text 100x12 gives width max(132, 150) = 150 and height 15 + 14 =
                    // 29, raised to 32.
                    itemSize.Width = Math.Max((int)(textSize.Width * 1.32f), CommentDefaultWidth); // Scaling
                    itemSize.Height = (int)(textSize.Height * 1.32f); // Scaling
                    itemSize.Height += 14; // padding
                    itemSize.Height = Math.Max(itemSize.Height, ConnectionHeight); // not smaller than default
                }

                // Top (and Bottom) are inverted with respect to the X-Axis
                commentGraphNode.Bottom = commentGraphNode.Top - itemSize.Height;
                commentGraphNode.Right = commentGraphNode.Left + itemSize.Width;
            }
        }

        private static void SetCommentPosition(IMyDiagram myDiagram, IMyGraphNode item, bool forcePosChange)
        {
            if (!(item.Element is IMyComment myComment)) return;

            // Only comments without a position (top and bottom both 0) are placed, unless
            // forcePosChange is set. Note the non-short-circuit "|".
            if (!(((item.Top == 0) && (item.Bottom == 0)) | forcePosChange)) return;

            IEnumerable<ITaggedValue> dia = myComment.GetTaggedValueByName("Mermaid_Name_Owner", WeltaTroCommonConstClasses.PropTagValue);
            ITaggedValue taggedValue = dia.FirstOrDefault();
            IMyConnector firstConnector = taggedValue == null
                ? null
                : myComment.OwningFacade.GetModelObject((Identifier)taggedValue.Value) as IMyConnector;
            if (firstConnector == null)
                return;
            IEnumerable<ITaggedValue> taggedValues = firstConnector.GetTaggedValueByName("Mermaid_Name_Vert_Pos", WeltaTroCommonConstClasses.PropTagValue);
            string positionText = taggedValues.Select(taggedValue => taggedValue.Value).FirstOrDefault();
            int.TryParse(positionText, out int verticalPosition);

            if (!(verticalPosition == 0))
            {
                // A comment sits 20 above its connector and 20 right of the leftmost connected
                // node's centre, with the default 150x32 box before autosizing.
                item.Top = verticalPosition - 20;

                var connectedElements = firstConnector.OwnedEnds.Select(end => end.ConnectedElement).OfType<IMyNamedElement>();
                var connectedNodes = connectedElements.Select(element => myDiagram.GraphNodes.FirstOrDefault(elem => elem.Element.Identifier == element.Identifier)).ToList();

                // Min throws when no connected node is shown on the diagram, since the projected
                // sequence is then empty or contains nulls.
                item.Left = connectedNodes.Select(node => (node.Left + node.Right) / 2L).Min() + 20L;
                item.Bottom = item.Top - 32L;
                item.Right = item.Left + 150L;

                item.AutosizeComment();
            }
        }

        #endregion

        /// <summary>
        /// Normalize all vertical connector spacings, such that extraneous values cannot accumulate.
        /// </summary>
        public static void NormalizeVerticalDistances(this IMyDiagram diagram, IModelView intermediateRepository)
        {
            // Adjust, recompute with offsets, then adjust again, so connectors pushed out of
            // lifelines by the recompute are corrected.
            diagram.AdjustVerticalPositions(intermediateRepository);
            diagram.ReverseIterativeDiagramDefault(true, intermediateRepository);
            diagram.AdjustVerticalPositions(intermediateRepository);
        }

        /// <summary>
        /// Walks up through owners while the element is a shown property, adding 24 per level.
        /// Example: a property nested two levels deep gives 24 + 24 + 50 = 98.
        /// </summary>
        private static int DepthFirstChildLookup(this IMyUmlElement child, IMyDiagram myDiagram, int depth = 0)
        {
            bool isInDiagram = myDiagram.GraphNodes.FirstOrDefault(node => node.Element.Identifier == child.Identifier) != null;

            if (isInDiagram && child is IMyProperty)
            {
                depth += PropertyDepthIncrement;
                return DepthFirstChildLookup(child.Owner, myDiagram, depth);
            }

            return depth + VerticalMargin;
        }

        /// <summary>
        /// All new connectors are drawn with very large spacings in-between, different from former spacings of connectors.
        /// This function interpolates and spreads out spacings equally among the connectors. Reduces extraneous size of sequence diagrams
        /// </summary>
        public static void RecreateVerticalConnectorPositions(this IMyDiagram diagram, IModelView intermediateRepository)
        {
            diagram.ReverseIterativeDiagramDefault(false, intermediateRepository);
        }

        /// <summary>
        /// Recompute the vertical positions of all connectors of a sequence diagram from top to bottom.
        /// </summary>
        /// <param name="diagram">diagram chosen for adjustment</param>
        /// <param name="iterative">true, when the message offsets are recomputed as well</param>
        /// <param name="intermediateRepository">intermediate repository instance</param>
        private static void ReverseIterativeDiagramDefault(this IMyDiagram diagram, bool iterative, IModelView intermediateRepository)
        {
            var myDiagram = diagram.AsSpecificUmlType<MyDiagram>();
            if (myDiagram.DiagramType != DiagramTypes.Sequence)
                throw new FacadeElementException("May only position connectors for sequence diagrams",
                    myDiagram.Identifier, myDiagram.InternalIntermediateObject.MetaInfo);


            IEnumerable<IntermediateReference> inReferences = intermediateRepository
                .GetInReferences(myDiagram.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropExtensionOwningDiagram);

            // Sequence number first, identifier second, so the order is stable even when numbers
            // repeat or are missing (parsed as 0).
            var myConnectors = inReferences.Select(curRef => myDiagram.OwningFacade.GetModelObject(curRef.Source))
                .OfType<IMyConnector>()
                .OrderBy(connector => connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProReverseEngTypeVlaAndVertPositioning))
                .ThenBy(connector => connector.Identifier)
                .ToList();
            var myGraphNodes = myDiagram.GraphNodes.ToList();
            var lifelines = myGraphNodes.Where(node => MelteBex.WeltaTro.Common.Utility.IsOfLifelineKind(node)).ToList();

            int lifelineTop = DefaultLifelineTop;

            // The first lifeline node that is not a property sets the top; otherwise
            // DefaultLifelineTop is used.
            if (lifelines.FirstOrDefault(node => !(node.Element is IMyProperty)) is IMyGraphNode myLifeline)
                lifelineTop = (int)myLifeline.Top;

            int topBuffer = lifelineTop - VerticalMargin;
            // Depth of the deepest lifeline, including nested shown properties, as a distance
            // below the lifeline top. Max throws on an empty sequence, so a diagram without
            // lifeline kind nodes cannot be laid out here.
            int maxDepth = lifelines.Select(node => node.Element).Max(element => element.DepthFirstChildLookup(diagram, 0));
            int depthBuffer = lifelineTop - maxDepth;

            List<ConnectorGraphNode> attachedGraphNodes = new List<ConnectorGraphNode>();

            // First pass: bind every lifeline-like node to the connector that encloses its top
            // within its height, or else to the nearest connector below. The binding is built
            // before any position changes, so it reflects the old layout.
            foreach (var item in myGraphNodes)
            {
                long height = item.Top - item.Bottom;
                var itemType = ((IMyUmlElement)item.Element).UmlTypeNoRemapping;
                if (itemType is AllUmlTypes.Property or AllUmlTypes.Lifeline or AllUmlTypes.Package)
                {
                    SetCommentPosition(diagram, item, iterative);

                    IMyConnector enclosingConnector = null;
                    int enclosingDistance = int.MaxValue;
                    IMyConnector nextConnector = null;
                    int nextDistance = int.MaxValue;
                    foreach (var connector in myConnectors)
                    {
                        int pos = connector.IntConnectorTagVal(WeltaTroCommonConstClasses.PropSemanticStruct + "Vert_Pos");
                        // Connectors without a stored position (0) are not yet laid out and cannot
                        // anchor a node.
                        if (pos == 0)
                            continue;

                        // Positive distance means the connector lies above the node top, since the
                        // vertical axis points up.
                        long distance = pos - item.Top;
                        if (distance > 0L)
                        {
                            if (distance < nextDistance)
                            {
                                nextConnector = connector;
                                nextDistance = (int)distance;
                            }
                        }
                        else
                        {
                            distance = -distance;
                            if (distance <= height && distance < enclosingDistance)
                            {
                                enclosingConnector = connector;
                                enclosingDistance = (int)distance;
                            }
                        }
                    }

                    if (enclosingConnector != null)
                        attachedGraphNodes.Add(new ConnectorGraphNode(enclosingConnector, item));
                    else if (nextConnector != null)
                        attachedGraphNodes.Add(new ConnectorGraphNode(nextConnector, item));
                }
            }

            IMyNamedElement previousSource = null;
            IMyNamedElement previousTarget = null;
            bool previousWasSelfMessage = false;
            long currentPosition = topBuffer;

            foreach (var connector in myConnectors)
            {
                var connectedElements = connector.OwnedEnds.Select(end => end.ConnectedElement).OfType<IMyNamedElement>()
                    .ToList();

                if (connectedElements.Count < 2)
                {
                    var myConnector = connector.AsSpecificUmlType<MyConnector>();
                    throw new FacadeElementException("Can not compute vertical position of connector with missing reference(s)", myConnector.Identifier, myConnector.InternalIntermediateObject.MetaInfo);
                }

                var graphicalElems = connectedElements
                    .Select(element => myGraphNodes.FirstOrDefault(node => node.Element.Identifier == element.Identifier)).ToList();

                if (graphicalElems[0] == null || graphicalElems[1] == null)
                    continue;

                int previousPosition = connector.IntConnectorTagVal(WeltaTroCommonConstClasses.PropSemanticStruct + "Vert_Pos");
                string mermaidLineSrcBrkFirst = ((IMyUmlElement)connector).GetTaggedValueByName(
                        WeltaTroCommonConstClasses.PropSemanticStruct + "Mermaid_Name_Arrow_Break_Line",
                        WeltaTroCommonConstClasses.PropTagValue)
                    .Select(taggedValue => taggedValue.Value).FirstOrDefault();
                int offset = DetermineFirstInteger(mermaidLineSrcBrkFirst);

                if (iterative)
                {
                    bool continuesPrevious =
                        (previousSource != null && previousSource.Identifier == connectedElements[0].Identifier) ||
                        (previousTarget != null && previousTarget.Identifier == connectedElements[1].Identifier);

                    // A connector continuing the previous source or target keeps the standard
                    // offset of 35 when its stored offset is already close (30 to 40). Otherwise
                    // the offset is reset.
                    if (continuesPrevious && 30 <= offset && offset <= 40)
                    {
                        offset = 35;
                    }
                    else
                    {
                        // Only the first connector of a new chain gets the depth-based offset;
                        // afterwards depthBuffer equals topBuffer, so later chain starts get an
                        // offset of zero. Example: lifelineTop -50, maxDepth 98 gives depthBuffer -148,
                        // topBuffer -100, first offset -48.
                        int firstOffset = depthBuffer - topBuffer;
                        depthBuffer = topBuffer;
                        offset = previousWasSelfMessage ? -SelfMessageOffset : firstOffset;
                    }

                    string mermaidLineSrcBrkSecond = AdvCompute(mermaidLineSrcBrkFirst, offset);
                    ((IMyUmlElement)connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.MermaidNameArrowBreakLine, mermaidLineSrcBrkSecond);
                    previousSource = connectedElements[0];
                    previousTarget = connectedElements[1];
                }

                // Positions grow more negative downwards: each step adds MessageSpacing (-35) plus
                // the offset. Example: from -100 with offset 35 the position stays -100; with
                // offset -48 it becomes -183.
                currentPosition += MessageSpacing + offset;

                string position = currentPosition.ToInvariantString();
                ((IMyUmlElement)connector).AddOrUpdateTaggedValue("Mermaid_Name_Vert_Pos", position);
                bool isSelfMessage = connectedElements[0].Identifier == connectedElements[1].Identifier;
                previousWasSelfMessage = isSelfMessage;
                ((IMyUmlElement)connector).AddOrUpdateTaggedValue("", isSelfMessage ? (currentPosition - SelfMessageOffset).ToInvariantString() : position);

                if (((IMyUmlElement)connectedElements[0]).UmlTypeNoRemapping == AllUmlTypes.Gate)
                {
                    var sourceNode = graphicalElems[0];
                    long halfHeight = (sourceNode.Top - sourceNode.Bottom) / 2L;
                    sourceNode.Top = currentPosition + halfHeight;
                    sourceNode.Bottom = currentPosition - halfHeight;
                }

                if (((IMyUmlElement)connectedElements[1]).UmlTypeNoRemapping == AllUmlTypes.Gate)
                {
                    var targetNode = graphicalElems[1];
                    long halfHeight = (targetNode.Top - targetNode.Bottom) / 2L;
                    targetNode.Top = currentPosition + halfHeight;
                    targetNode.Bottom = currentPosition - halfHeight;
                }

                // Shift is taken from the position stored before this pass, so nodes attached to
                // the connector move by exactly as much as the connector did.
                long shift = currentPosition - previousPosition;
                foreach (var attached in attachedGraphNodes.Where(attachedNode => attachedNode.Connector.Identifier == connector.Identifier).ToList())
                {
                    attached.GraphNode.Top += shift;
                    attached.GraphNode.Bottom += shift;
                }
            }

            // Lifelines are only ever lengthened: their bottom is set 30 below the last connector
            // when that lies lower, never raised.
            currentPosition -= 30L;
            foreach (var lifeline in lifelines)
            {
                if (currentPosition < lifeline.Bottom)
                    lifeline.Bottom = currentPosition;
            }
        }

        /// <summary>
        /// Determine first integer
        /// </summary>
        /// <param name="prev">text holding the value</param>
        /// <returns>the first integer, or 0</returns>
        private static int DetermineFirstInteger(string prev)
        {
            // Returns 0 for null, empty or text without an integer; a "-" before the digits is
            // kept as the sign.
            int ret = 0;
            if (!string.IsNullOrEmpty(prev))
            {
                var st = vertPosExtractor.Match(prev);
                if (st.Success)
                {
                    var greens = st.Groups[1].Value;
                    int.TryParse(greens, out ret);
                }
            }
            return ret;
        }

        /// <summary>
        /// in-text method to advance a value with the specified concern
        /// </summary>
        /// <param name="prev">text holding the value</param>
        /// <param name="concern">new value</param>
        /// <returns>the updated text</returns>
        private static string AdvCompute(string prev, int concern)
        {
            // Empty text gets a fresh value from the base format; otherwise only the matched
            // integer is replaced and the rest of the text is kept.
            if (string.IsNullOrEmpty(prev))
                return string.Format(WeltaTroCommonConstClasses.cvrt_pos_cmp, concern);
            return vertPosExtractor.Replace(prev, string.Format(WeltaTroCommonConstClasses.cvrt_pos_var_alpha, concern));
        }

        /// <summary>
        /// Number the connectors of a diagram, which connect two shown elements, in ascending order.
        /// </summary>
        /// <param name="diagram">diagram to process</param>
        public static void RecreateConnectorSequenceNumbers(this IMyDiagram diagram)
        {
            var myDiagram = diagram.AsSpecificUmlType<MyDiagram>();
            IEnumerable<IntermediateReference> inReferences = myDiagram.Repository
                .GetInReferences(myDiagram.InternalIntermediateObject.Identifier,
                    WeltaTroCommonConstClasses.PropExtensionOwningDiagram);
            var myConnectors = inReferences.Select(reference => myDiagram.OwningFacade.GetModelObject(reference.Source))
                .OfType<IMyConnector>()
                .OrderBy(connector => connector.IntConnectorTagVal(WeltaTroCommonConstClasses.ProReverseEngTypeVlaAndVertPositioning))
                .ToList();

            if (myConnectors.Count == 0)
                return;

            string marker = ((IMyUmlElement)myConnectors[0]).GetTaggedValueByName("", WeltaTroCommonConstClasses.PropTagValue)
                .Select(taggedValue => taggedValue.Value).FirstOrDefault();
            // Numbers are only created when the marker of the first connector is exactly empty. A
            // missing tag yields null, not "", and also skips numbering.
            if (marker != "")
                return;

            int sequenceNumber = 1;
            foreach (var connector in myConnectors)
            {
                var connectedElements = connector.OwnedEnds.Select(end => end.ConnectedElement).OfType<IMyNamedElement>()
                    .ToList();

                // Fewer than two connected ends cannot be numbered or placed and aborts the whole
                // run with an exception.
                if (connectedElements.Count < 2)
                {
                    var myConnector = connector.AsSpecificUmlType<MyConnector>();
                    throw new FacadeElementException("Can not compute vertical position of connector with missing reference(s)", myConnector.InternalIntermediateObject.Identifier, myConnector.InternalIntermediateObject.MetaInfo);
                }

                var graphicalElems = connectedElements
                    .Select(element => myDiagram.GraphNodes.FirstOrDefault(node => node.Element.Identifier == element.Identifier)).ToList();

                // Only connectors whose both ends are shown on the diagram get a number, so
                // numbers stay consecutive among drawable connectors.
                if (graphicalElems[0] != null && graphicalElems[1] != null)
                {
                    ((IMyUmlElement)connector).AddOrUpdateTaggedValue(WeltaTroCommonConstClasses.ProReverseEngTypeVlaAndVertPositioning, sequenceNumber.ToInvariantString());
                    sequenceNumber++;
                }
            }
        }

        /// <summary>
        /// Get all comments linked to an element, either by reference or by a connection.
        /// </summary>
        /// <param name="connectable">element to query</param>
        /// <returns>the linked comments</returns>
        public static IEnumerable<IMyComment> GetComments(this IConnectable connectable)
        {
            var namedElement = connectable as IMyNamedElement;
            if (namedElement == null)
                return Enumerable.Empty<IMyComment>();

            var facade = namedElement.OwningFacade as IWeltaTroFacade;
            if (facade == null)
                return Enumerable.Empty<IMyComment>();

            IModelView modelView = facade.ModelView;
            // Union removes duplicates, so a comment linked both by reference and by connection
            // appears once.
            IEnumerable<IModelObject> linkedElements = modelView
                .GetInReferences(namedElement.Identifier, "")
                .Select(reference => namedElement.OwningFacade.GetModelObject(reference.Source))
                .Union<IModelObject>(connectable.Connections
                    .Select(connection =>
                    {
                        // For each connection the other end is taken; ends are compared with
                        // object.Equals, so a self connection yields the same element again.
                        var otherEnd = connection.OwnedEnds.FirstOrDefault(end => !object.Equals(end.ConnectedElement, connectable));
                        return otherEnd == null ? null : otherEnd.ConnectedElement;
                    })
                    .OfType<IMyNamedElement>());

            return linkedElements.OfType<IMyComment>();
        }

        /// <summary>
        /// Add a raised exception to an operation.
        /// </summary>
        /// <param name="operation">operation raising the exception</param>
        /// <param name="raisedException">raised exception type</param>
        public static void AddRaisedException(this IMyOperation operation, IMyNamedElement raisedException)
        {
            MyOperation umlOperation = operation.AsSpecificUmlType<MyOperation>();
            MyNamedElement umlException = raisedException.AsSpecificUmlType<MyNamedElement>();
            umlOperation.Repository.AddReference(umlOperation.InternalIntermediateObject.Identifier, "",
                umlException.InternalIntermediateObject.Identifier);
        }

        /// <summary>
        /// Link a comment with a connector.
        /// </summary>
        /// <param name="comment">comment to link</param>
        /// <param name="connector">connector the comment belongs to</param>
        public static void ConnectWithConnector(this IMyComment comment, IMyNamedElement connector)
        {
            string tagName = "Mermaid_Name_Owner";
            comment.AddOrUpdateTaggedValue(tagName, (string)connector.Identifier);
        }

        /// <summary>
        /// Store an image as a class below the model root.
        /// </summary>
        /// <param name="weltaTroFactory">facade to create the image in</param>
        /// <param name="name">name of the image</param>
        /// <param name="image">image to store</param>
        /// <returns>identifier of the created image element, or null if there is no model root</returns>
        public static Identifier AddImage(this IWeltaTroFacade weltaTroFactory, string name, Image image)
        {
            Identifier imageId = null;
            Identifier rootId = ReferenceData.Instance.Root;
            var root = weltaTroFactory.GetModelObject(rootId) as IMyNamedElement;
            // Without a model root nothing is created and null is returned.
            if (root == null)
                return imageId;

            string imageKind;
            if (image.RawFormat.Equals(ImageFormat.Bmp) || image.RawFormat.Equals(ImageFormat.Jpeg) ||
                image.RawFormat.Equals(ImageFormat.Png))
                imageKind = "";
            else if (image.RawFormat.Equals(ImageFormat.Emf) || image.RawFormat.Equals(ImageFormat.Wmf))
                imageKind = "";
            else
                imageKind = "";

            // The id depends only on name and kind, so the same name stored twice maps to the same
            // id.
            imageId = (Identifier)GuidGenerator.GetGuid(name, imageKind);

            IMyClass imageClass = weltaTroFactory.CreateNewModelObject<IMyClass>((Identifier)"", imageId);
            imageClass.Owner = root;
            imageClass.Name = name;
            imageClass.AddStereotype("");

            ITaggedValue kindValue = imageClass.GetTaggedValueByName("", "").SingleOrDefault();
            if (kindValue == null)
                throw new FacadeElementException("", imageClass.Identifier, (MetaInfo)null);
            kindValue.Value = imageKind;

            ITaggedValue contentValue = imageClass.GetTaggedValueByName("", "").SingleOrDefault();
            if (contentValue == null)
                throw new FacadeElementException("", imageClass.Identifier, (MetaInfo)null);

            byte[] imageBytes;
            using (var stream = new MemoryStream())
            {
                // The image is stored in its own raw format as Base64 text; in-memory bitmaps are
                // stored as PNG.
                image.Save(stream, image.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : image.RawFormat);
                imageBytes = stream.ToArray();
            }

            contentValue.Value = Convert.ToBase64String(imageBytes);
            return imageId;
        }

        /// <summary>
        /// Create a literal string value owned by an element.
        /// </summary>
        /// <param name="namedElement">owner of the value</param>
        /// <param name="value">string value</param>
        /// <param name="idDistinction">distinguishes several values of the same owner</param>
        /// <returns>the new literal string</returns>
        public static IMyLiteralString CreateValueSpecification(this IMyNamedElement namedElement, string value, string idDistinction)
        {
            // The id is derived from owner and idDistinction, so one distinction per owner gives
            // one literal id.
            string literalId = GuidGenerator.GetGuid((string)namedElement.Identifier, idDistinction);
            IMyLiteralString literalString = namedElement.OwningFacade.CreateNewModelObject<IMyLiteralString>(namedElement.Identifier, (Identifier)literalId);
            literalString.Value = value;
            return literalString;
        }

        internal static IMyLiteralString UpdateLiteralString(this IMyNamedElement namedElement, IMyValueSpecification valueSpecification, string value, string idDistinction)
        {
            // An existing literal string is updated in place; any other value specification is
            // deleted and replaced by a new literal.
            if (valueSpecification is IMyLiteralString literalString)
            {
                literalString.Value = value;
            }
            else
            {
                if (valueSpecification != null)
                    valueSpecification.OwningFacade.DeleteModelObjects(new Identifier[] { valueSpecification.Identifier });
                valueSpecification = CreateValueSpecification(namedElement, value, idDistinction);
            }

            // The result is null only if CreateValueSpecification does not yield a literal string.
            return valueSpecification as IMyLiteralString;
        }

        /// <summary>
        /// Temporary memory addition to a connector
        /// </summary>
        private class ConnectorMemoryInfo
        {
            /// <summary>
            /// MidPoint holds the connector's "VerticalPositioning" value, used as the sort key and
            /// range bound while moving.
            /// </summary>
            public readonly int MidPoint;
            public readonly IMyConnector Connector;
            public readonly IMyGraphNode Src;
            public readonly IMyGraphNode Dst;

            public ConnectorMemoryInfo(int midPoint, IMyConnector connector, IMyGraphNode src, IMyGraphNode dst)
            {
                MidPoint = midPoint;
                Connector = connector;
                Src = src;
                Dst = dst;
            }
        }

        /// <summary>
        /// Graph node which moves together with a connector
        /// </summary>
        private class ConnectorGraphNode
        {
            public readonly IMyConnector Connector;
            public readonly IMyGraphNode GraphNode;

            public ConnectorGraphNode(IMyConnector connector, IMyGraphNode graphNode)
            {
                Connector = connector;
                GraphNode = graphNode;
            }
        }
    }
}
