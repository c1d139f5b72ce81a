/*
 * Turns UML and SysML v2 model objects into readable names for lists and diffs. GetReadableName
 * checks the object's kind in a fixed order: SysML element, non-named object, diagram, connection,
 * state with a classifier, graph edge or node, and finally any named element. The first match
 * decides the format. The private helpers supply the shared pieces: a name with stereotype and
 * blank-name fallbacks, a name drawn from a referenced element, the list of a connection's ends,
 * and a shortened plain-text excerpt of the documentation that is used when everything else is
 * blank.
 */
using AlraNex.Backend.DataContracts.Models;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MySysML2;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;

namespace AlraNex.Backend.DataContracts.Utils
{
    public static class MyUmlUtils
    {
        /// <summary>
        /// Marker text used wherever no name can be found; MergeEntryElementNameService also uses
        /// it as its final fallback.
        /// </summary>
        public static readonly string Unnamed = "[unnamed]";

        /// <summary>
        /// fullQualifiedName switches to qualified names. includeType appends ":Type" for diagrams
        /// and plain named elements, but it is ignored for connections, for states with a
        /// classifier, and for graph edges and nodes.
        /// </summary>
        public static ReadableElementName GetReadableName(this IModelObject element, bool fullQualifiedName = false, bool includeType = true)
        {
            // SysML2
            var sysml2Element = element as IMySysMLElement;
            if (sysml2Element is not null)
            {
                // SysML v2 elements return DeclaredName directly and ignore both flags.
                return new ReadableElementName(sysml2Element.DeclaredName);
            }

            // UML/MyUML
            var namedElement = element as IMyNamedElement;
            // Objects that are neither SysML v2 nor named elements get a fixed placeholder text
            // rather than null.
            if (namedElement is null)
            {
                return new ReadableElementName("Neither SysMl nor MyUML. What is it?");
            }

            var diagram = namedElement as IMyDiagram;
            if (diagram is not null)
            {
                // A diagram "Overview" with DiagramType Class and includeType set gives
                // "Overview:ClassDiagram". A blank diagram name falls back through
                // GetPrettyTypeName.
                return new ReadableElementName(namedElement.GetNameWithFallback(fullQualifiedName, includeDiagramType: true) + (includeType ? $":{diagram.DiagramType}Diagram" : string.Empty));
            }

            var connection = namedElement as IConnection;
            if (connection is not null)
            {
                return new ReadableElementName(connection.GetFullName(namedElement.GetNameWithFallback(fullQualifiedName, includeDiagramType: true), fullQualifiedName, includeDiagramType: true));
            }

            var state = namedElement as IMyState;
            if (state is not null)
            {
                // A state without a classifier is not returned here; it continues through the
                // later checks to the generic naming.
                if (state.Classifier is not null)
                {
                    return new ReadableElementName(namedElement.GetNameWithFallback(fullQualifiedName, includeDiagramType: true) + ":" + state.Classifier.GetNameWithFallback(fullQualifiedName, includeDiagramType: true));
                }
            }

            // Graph edges and nodes are named after the model element they show, recursing with
            // the default flags. Without an element, a fixed n/a text is returned.
            var edge = namedElement as IMyGraphEdge;
            if (edge is not null)
            {
                return edge.Element?.GetReadableName() ?? new ReadableElementName("Edge: n/a");
            }

            var node = namedElement as IMyGraphNode;
            if (node is not null)
            {
                return node.Element?.GetReadableName() ?? new ReadableElementName("Node: n/a");
            }

            string name = namedElement.GetNameWithFallback(fullQualifiedName);
            var result = new ReadableElementName(name);

            if (includeType)
            {
                string? typeName = null;

                var typedElement = namedElement as IMyTypedElement; // important to check this first, otherwise wrong type for action pins
                if (typedElement is not null)
                {
                    typeName = typedElement.Type?.Name;
                }

                // The tagged value is read only when the element is not typed or its type has no
                // name.
                if (string.IsNullOrEmpty(typeName))
                {
                    typeName = namedElement.GetTaggedValueByName("EA Specifics 1.0::TypeString").Select(tv => tv.Value).FirstOrDefault();
                }


                // For instance specifications, the first classifier's name replaces any type name
                // found above, even when that classifier name is null.
                var instance = namedElement as IMyInstanceSpecification;
                if (instance is not null)
                {
                    typeName = instance.Classifiers?.FirstOrDefault()?.Name;
                }

                result.SetName(string.IsNullOrEmpty(typeName)
                        ? name
                        : name + ":" + typeName);
            }

            // A blank result, such as an unnamed element without a type, is renamed from the
            // pretty type name. The shortened documentation is passed as well when it is not
            // blank.
            if (string.IsNullOrEmpty(result.Name?.Trim()))
            {
                string shortDescriptionText = StripHtmlAndLimitToLength(namedElement.Documentation);
                string elementType = namedElement.GetPrettyTypeName();
                if (!string.IsNullOrWhiteSpace(shortDescriptionText))
                {
                    result.SetName(elementType, shortDescriptionText);
                }
                else
                {
                    result.SetName(elementType);
                }
            }

            return result;
        }

        /// <summary>
        /// Stereotypes always use their qualified name. A blank name falls back to
        /// GetPrettyTypeName only when includeDiagramType is set; otherwise null or whitespace is
        /// returned as is.
        /// </summary>
        private static string GetNameWithFallback(this IMyNamedElement element, bool fullQualifiedName, bool includeDiagramType = false)
        {
            if (element is IMyStereotype)
            {
                fullQualifiedName = true;
            }

            string result = fullQualifiedName
                ? element.QualifiedName
                : element.Name;

            if (includeDiagramType && string.IsNullOrWhiteSpace(result))
            {
                result = element.GetPrettyTypeName();
            }

            return result;
        }

        /// <summary>
        /// Returns a name drawn from what the element refers to: the operation, signal, behavior,
        /// represented element or value text. The first matching case wins, and any other element,
        /// or a missing reference, gives the unnamed marker.
        /// </summary>
        private static string GetPrettyTypeName(this IMyNamedElement element)
        {
            switch (element)
            {
                case IMyCallOperationAction action:
                    return action.Operation?.Name ?? Unnamed;
                case IMySendSignalAction signalAction:
                    return signalAction.Signal?.Name ?? Unnamed;
                case IMyCallBehaviorAction behAction:
                    return behAction.Behavior?.Name ?? Unnamed;
                case IMyActivityPartition partition:
                    return partition.Represents?.Name ?? Unnamed;
                case IMyLifeline lifeline:
                    return lifeline.Represents?.Name ?? Unnamed;
                case IMyValueSpecification value:
                    return value.ValueString ?? Unnamed;
                case IMyComponent component:
                    // Components join their classifier names, for example "A, B", and give an
                    // empty string when they have none.
                    return string.Join(", ", component.Classifiers?.Select(o => o.Name) ?? Array.Empty<string>());
                default:
                    return Unnamed;
            }
        }

        /// <summary>
        /// A directed connection with both ends named renders as "source → target", using the ends'
        /// readable names with their types. Otherwise, including when one end is missing, it lists
        /// the connected names: an association "owns" between Car and Wheel gives "owns - { Car,
        /// Wheel }", and a blank name becomes "[unnamed]".
        /// </summary>
        private static string GetFullName(this IConnection connection, string name, bool fullQualifiedName = false, bool includeDiagramType = false)
        {
            string result;

            if (connection is IDirectable directableConnection)
            {
                string? sourceName = directableConnection.Source?.GetReadableName(fullQualifiedName).Name;
                string? targetName = directableConnection.Target?.GetReadableName(fullQualifiedName).Name;
                if (sourceName != null && targetName != null)
                {
                    return string.Format("{0} → {1}", sourceName, targetName); // ListRenderer in MergeResultPage.xaml expects this format!
                }
            }

            result = GetConnectedNamesList(connection, fullQualifiedName, includeDiagramType);
            return (string.IsNullOrWhiteSpace(name) ? Unnamed : name) + " - { " + result + " }"; // ListRenderer in MergeResultPage.xaml expects this format!

        }

        /// <summary>
        /// Ends with no connected element, or whose element is not a named element, are skipped.
        /// With no ends left, the braces enclose an empty string.
        /// </summary>
        private static string GetConnectedNamesList(this IConnection connection, bool fullQualifiedName = false, bool includeDiagramType = false)
        {
            return string.Join(", ",    connection.OwnedEnds
                                            .Select(o => o.ConnectedElement)
                                            .Where(o => o is not null)
                                            .OfType<IMyNamedElement>()
                                            .Select(o => o.GetNameWithFallback(fullQualifiedName, includeDiagramType)));
        }

        /// <summary>
        /// After tags and line breaks are removed and tabs and &amp;nbsp; become spaces, text
        /// longer than 15 characters once trimmed is cut to 15, trimmed and given "...". For
        /// example, "&lt;p&gt;Checks\tthe brake pressure&lt;/p&gt;" gives "Checks the brak...".
        /// Shorter text is returned untrimmed.
        /// </summary>
        private static string StripHtmlAndLimitToLength(string text)
        {
            text = Regex.Replace(text, "<.+?>", ""); // html tags
            text = Regex.Replace(text, @"(\n\r|\n|\r)*", ""); // paragraphs introduced by the reqif (wsrepla file) importer based on \n\r in the text
            text = Regex.Replace(text, @"(\t|&nbsp;)", " "); // special characters introduced - unfortunately html replaced those in the uml file again
            int maxLength = 15; // how long should the shortened comments be
            if (text.Trim().Length > maxLength)
            {
                return text.Substring(0, maxLength).Trim() + "...";
            }
            return text;
        }
    }
}
