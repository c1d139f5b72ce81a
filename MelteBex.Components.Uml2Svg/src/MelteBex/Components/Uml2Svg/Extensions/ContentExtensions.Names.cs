/*
 * Builds the label text and small markup fragments that show a diagram node when a UML diagram is
 * rendered as SVG. Name builds a label from the node's model element piece by piece in one
 * StringBuilder: an optional owner prefix, an operator keyword, the alias or name, then qualifiers
 * such as classifiers, the subset owner, signals, redefinitions and the type. It HTML-encodes the
 * result at the end. XLabelString uses its own pin text and falls back to Name, undoing that
 * encoding, when the pin yields nothing. The other methods read single facts from the node's
 * element and keep no state, so they can be called in any order.
 */
namespace MelteBex.Components.Uml2Svg.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.DataModels.MyUml.Uml2.Actions;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
    using MelteBex.DataModels.MyUml.Uml2.Components;
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.MyUml.Uml2.Interactions;
    using MelteBex.DataModels.MyUml.Uml2.StateMachines;
    using MelteBex.DataModels.MyUml.DiagramInterchange;
    using MelteBex.DataModels.MyUml.ProfilesApplication;
    using MelteBex.DataModels.WeltaTro.MetaData;

    public static partial class ContentExtensions
    {
        public static string Name(this IMyGraphNode graphNode)
        {
            IMyNamedElement element = graphNode.Element;
            IMyUmlElement owner = element.Owner;
            // The diagram is the owner of the graph node itself, while owner is the owner of the
            // model element, so the two usually differ.
            IMyDiagram? diagram = ((IMyUmlElement)graphNode).Owner as IMyDiagram;
            DiagramTypes diagramType = diagram.DiagramType;
            StringBuilder buffer = new StringBuilder();

            if (element.UmlType == AllUmlTypes.Dependency || element.UmlType == AllUmlTypes.Parameter)
            {
                // Show also the owner's name if not 100% intuitive.
                if (diagramType == DiagramTypes.Activity ||
                    diagramType == DiagramTypes.Sequence)
                {
                    // The owner prefix is added only when the element belongs somewhere other than
                    // the element that owns the diagram, and only if the diagram turns on import
                    // highlighting.
                    if (owner.Identifier.Id != ((IMyUmlElement)diagram).Owner.Identifier.Id )
                    {
                        if(diagram.HighlightImports)
                        {
                            buffer.Append(GetSafeName(owner)).Append("::");    
                        }
                    }
                }
            }

            if (element is IMyCombinedFragment combinedFragment)
            {
                // The operator's enum member name, lower-cased and followed by a space, comes
                // before the fragment's name.
                buffer.Append(combinedFragment.InteractionOperator.ToString().ToLower()).Append(' ');
            }
            
            //Property of global data types may have alias in Enterprise Architect. If so, we shall use that instead of the property name
            string alias = element.Alias;
            // The alias replaces the name only when it is not blank and the diagram property reads
            // exactly "AliasOnly". Otherwise a property with an alias shows as "name : alias".
            if (!string.IsNullOrWhiteSpace(alias) && GetPropertyValue(diagram, "intec.GlobalTypePropertyAlias", "None") == "AliasOnly")
            {
                buffer.Append(alias);
            }
            else
            {
                buffer.Append(element.Name);
                if(element.UmlType==AllUmlTypes.Property)
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        buffer.Append(" : ").Append(alias);
                    }
                }
            }
            
            if (element is IMyCollaborationUse collaborationUse)
            {
                // A collaboration use without a type gives an empty string, so nothing is
                // appended.
                string type = collaborationUse.Type?.Name ?? string.Empty;
                if (type.Length > 0)
                {
                    buffer.Append(" : ").Append(type);
                }
            }

            // Adds " - " and the classifier names for the action, state, instance and component
            // kinds handled there.
            AppendClassifierNames(buffer, element);

            // Subset (IMyProperty) owner or signal send or receive (IMyAction)
            IEnumerable<ITaggedValue> myvalue = element.GetTaggedValueByName("subsets", "");
            // Only the first "subsets" tagged value counts. Its value is looked up as an
            // identifier in the owning facade, and nothing is appended if it does not resolve to a
            // named element.
            string subsetOwnerID = myvalue.Select(tag => tag.Value).FirstOrDefault();
            if (!string.IsNullOrEmpty(subsetOwnerID))
            {
                var subsetOwner = element.OwningFacade.GetModelObject((Identifier)subsetOwnerID) as IMyNamedElement;
                if (subsetOwner != null)
                {
                    buffer.Append(" : ").Append(subsetOwner.Name);
                }
            }

            if (element is IMyBroadcastSignalAction broadcastSignalAction && broadcastSignalAction.Signal != null)
            {
                buffer.Append(" : ").Append(broadcastSignalAction.Signal.Name);
            }

            if (element is IMySendSignalAction signalAction && signalAction.Signal != null)
            {
                buffer.Append(" : ").Append(signalAction.Signal.Name);
            }

            // The behavior name stands in only while the buffer is still empty, that is, when
            // nothing was produced from the name, alias or qualifiers above.
            if (element is IMyCallBehaviorAction myCallBehaviorAction 
                && myCallBehaviorAction.Behavior != null 
                && buffer.Length == 0 /* Only when there is no prefix like ':' */)
            {
                buffer.Append(myCallBehaviorAction.Behavior.Name);
            }

            // Show redefinition (shortened if it is the same as the graph element)
            if (element is IMyPort port)
            {
                IMyPort redefinedPort = port.RedefinedPort;
                string redefinedPortString = redefinedPort?.Name;
                if (!string.IsNullOrWhiteSpace(redefinedPortString))
                {
                    // A port "p" that redefines "p" shows just "p". An unnamed port that redefines
                    // "q" shows "/q", and a port "a" that redefines "q" shows "a : q".
                    if (buffer.ToString() != redefinedPortString)
                    {
                        buffer.Append(buffer.Length == 0 ? "/" : " : ").Append(redefinedPortString);
                    }
                }
            }
            else
            {
                // Blank redefined names are dropped and the rest are joined with "...", which the
                // final "::" replacement leaves untouched. A non-property gives null, so this step
                // is skipped.
                string redefinedPropertiesString = element is IMyProperty property ? string.Join("...", property.RedefinedProperties.Select(p => p.Name).Where(n => !string.IsNullOrWhiteSpace(n))) : null;
                if (!string.IsNullOrWhiteSpace(redefinedPropertiesString))
                {
                    buffer.Append(buffer.Length == 0 ? "/" : " : ").Append(redefinedPropertiesString);
                }
            }

            // More informative notation; show types as well
            IEnumerable<ITaggedValue> tagValues = graphNode.GetTaggedValueByName("graphicalDetailType");
            // Types are shown unless the node's first graphicalDetailType tag is exactly "None".
            // With no tag, FirstOrDefault gives null, which is not "None", so types are shown.
            bool showType = tagValues.Select(tv => tv.Value).FirstOrDefault() != "None";
            if (showType)
            {
                bool typeShown = false;
                if (element is IMyTypedElement typedElement)
                {
                    string typeString = TypeString(typedElement);
                    if (!string.IsNullOrWhiteSpace(typeString))
                    {
                        // Shortened if type is the same as element's name
                        if (element.Name != typeString)
                        {
                            // When the element's name equals its type string, this block is
                            // skipped and typeShown stays false, which lets the representer
                            // fallback below run. A conjugated port gets a resource string put in
                            // front of the type name.
                            string conjugation = element is IMyPort conjugatedPort && conjugatedPort.IsConjugated ? ResourceStrings.GetResourceString(16982) : "";
                            buffer.Append(" : ").Append(conjugation + typeString);
                            typeShown = true;
                        }
                    }
                }

                // The represented element's name is added only when no typed-element type was
                // appended. It uses ":" with no spaces around it.
                if (!typeShown && element is IClassifierRepresenter classifierRepresenter)
                {
                    IMyNamedElement? represented = classifierRepresenter.Represents;
                    if (represented != null && !string.IsNullOrWhiteSpace(represented.Name))
                    {
                        buffer.Append(':').Append(represented.Name);
                    }
                }
            }

            // Encoding runs before the replacement, so the inserted entity is not encoded again.
            // Every "::" in the finished text becomes an ellipsis; for example "Pkg::Dep" becomes
            // "Pkg&#8230;Dep". The "..." used between redefined properties is left as it is.
            return HtmlEncode(buffer.ToString()).Replace("::", "&#8230;");
        }


        /// <summary>
        /// The switch takes the first case the element matches, so an element that implements
        /// several of these interfaces gets the earliest one listed. An empty Classifiers list
        /// joins to "", and nothing is appended.
        /// </summary>
        private static void AppendClassifierNames(StringBuilder stringBuilder, IMyNamedElement element)
        {
            string qualifier = null;

            switch (element)
            {
                case IMyCreateObjectAction createAction:
                    qualifier = createAction.Classifier?.Name;
                    break;
                case IMyReadExtentAction extentAction:
                    qualifier = extentAction.Classifier?.Name;
                    break;
                case IMyReadIsClassifiedObjectAction classifiedObjAction:
                    qualifier = classifiedObjAction.Classifier?.Name;
                    break;
                case IMyState state:
                    qualifier = state.Classifier?.Name;
                    break;
                case IMyInstanceSpecification instanceSpec:
                    qualifier = string.Join(", ", instanceSpec.Classifiers.Select(c => c.Name));
                    break;
                case IMyComponent component:
                    qualifier = string.Join(", ", component.Classifiers.Select(c => c.Name));
                    break;
                default:
                    qualifier = null;
                    break;
            }

            if (!string.IsNullOrEmpty(qualifier))
            {
                stringBuilder.Append(" - ").Append(qualifier);
            }
        }
        
        /// <summary>
        /// Joins all bodies of an opaque action with ", " and then encodes them. Any other element
        /// kind gives null.
        /// </summary>
        public static string GetOpaqueActionBody(this IMyGraphNode graphNode)
        {
            if (graphNode.Element is IMyOpaqueAction opaqueAction)
            {
                return HtmlEncode(string.Join(", ", opaqueAction.Bodies));
            }
            
            return null;
        }
        
        /// <summary>
        /// Returns an attribute fragment that makes the label vertical when the element's display
        /// property says "Body", and an empty string otherwise.
        /// </summary>
        public static string GetOpaqueActionBodyDisplay(this IMyGraphNode graphNode)
        {
            if (GetPropertyValue(graphNode.Element, "intec.DiagramElement", "Non-Uml_Detail_OpaqueActionDisplay") == "Body")
            {
                return "labelDirection=\"Vertical\"";
            }

            return "";
        }

        public static string GetActionUmlName(this IMyGraphNode graphNode)
        {
            string actionType = graphNode.Element.UmlType.ToString();

            // A fixed namespace prefix is stripped when present. Then the last six characters are
            // always cut off, so the type name must end in "Action". For example, a name ending in
            // "SendSignalAction" becomes "SendSignal".
            actionType = actionType.StartsWith("MyUml.Uml2.Actions.MyUml2.Uml2.Actions.") ? actionType.Substring("MyUml.Uml2.Actions.MyUml2.Uml2.Actions.".Length) : actionType;
            return actionType.Substring(0, actionType.Length - "Action".Length); // remove class suffix
        }

        public static string GetCallOperationAction_OperationName(this IMyGraphNode graphNode)
        {
            if (graphNode.Element is IMyCallOperationAction callOperationAction)
            {
                IMyOperation myOperation = callOperationAction.Operation;
                // Produces "Owner::Operation", with each part encoded separately. With no
                // operation both arguments are null, string.Format renders them as empty, and the
                // result is "::".
                string ownerName = myOperation is null ? null : GetSafeName(myOperation.Owner);
                string operationName = myOperation?.Name;
                return string.Format("{0}::{1}",
                    ownerName is null ? null : HtmlEncode(ownerName),
                    operationName is null ? null : HtmlEncode(operationName));
            }

            return null;
        }

        /// <summary>
        /// Properties default to an ellipse decoration but go back to none when their type is a
        /// class or when their name equals their type string. Non-properties always get none.
        /// </summary>
        public static string NameDecoration(this IMyGraphNode graphNode)
        {
            string decoration = "decorationStyle=\"none\"";
            IMyNamedElement element = graphNode.Element;
            if (element.UmlType == AllUmlTypes.Property)
            {
                decoration = "decorationStyle=\"ellipse\"";

                var typedElement = element as IMyTypedElement;
                if (typedElement != null)
                {
                    IMyNamedElement type = typedElement.Type;
                    if (type?.UmlType == AllUmlTypes.Class)
                    {
                        decoration = "decorationStyle=\"none\"";
                    }

                    string typeName = TypeString(typedElement);
                    if (!string.IsNullOrWhiteSpace(typeName))
                    {
                        if (element.Name == typeName)
                        {
                            decoration = "decorationStyle=\"none\"";
                        }
                    }
                }
            }

            return decoration;
        }

        public static XElement XLabelString(this IMyGraphNode graphNode)
        {
            var name = string.Empty;

            // Only shown in labels
            if (graphNode.Element is IMyPin pin)
            {
                if (pin.Parameter != null)
                {
                    // For a pin bound to a parameter, the label comes from the parameter's name
                    // and type string, and the pin's own multiplicity and constraints are not
                    // used.
                    name = AppendIfAny(pin.Parameter.Name, " : ", TypeString(pin.Parameter));
                }
                else
                {
                    name = graphNode.Element.Name;

                    // Respect custom lower or upper bound to denote ordering, duplication or unique
                    string lower = pin.Lower;
                    string upper = pin.Upper;
                    // Lower "0" and upper "" give "[0..*]". Lower "1" and upper "1" give "[1]".
                    // Both empty give "", so JoinNonEmpty adds nothing.
                    string multiplicityStr = lower != upper ? $"[{lower}..{(string.IsNullOrEmpty(upper) ? "*" : upper)}]" : (string.IsNullOrEmpty(lower) ? "" : $"[{lower}]");
                    name = JoinNonEmpty(" ", name, multiplicityStr);

                    // Append updated constraints if any
                    var updatedConstraints = pin.GetTaggedValueByName("UpdatedConstraints").Select(tag => tag.Value).FirstOrDefault();
                    // Only the first UpdatedConstraints tag is used, wrapped in braces when it is
                    // present.
                    name = JoinNonEmpty(" ", name, SurroundIfAny(updatedConstraints, "{ ", " }"));
                }
            }

            XElement stereotypes = null;
            // In case no content remained, substitute with the element name to show something
            if (name.Length == 0)
            {
                // The italic span markup from Name is swapped for a left guillemet, and Name's
                // encoding is undone, as the label text is encoded again when written.
                name = System.Net.WebUtility.HtmlDecode(Name(graphNode).Replace("<span style=\"font-weight:normal; font-style:italic\">", "\u00AB"/* French quote */));
                // Stereotypes are attached only in the fallback case. A pin that produced its own
                // text gets none.
                stereotypes = XStereotype(graphNode);
            }
            
            // XElement skips null content, so a missing stereotype element leaves only the text
            // inside the XHTML label.
            return new XElement(DiagramGenerator.XHtmlNs + "label", stereotypes, name);
        }

        public static XElement XTextLine(string text, ref int lineNr)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            else
            {
                // The post-increment moves the caller's counter on by one for each non-blank line.
                // For example, lineNr 3 gives style "3px" and leaves the counter at 4. Blank text
                // returns null and leaves the counter as it was.
                return new XElement("div", new XAttribute("style", $"{lineNr++}px"), text);
            }
        }
    }
}
