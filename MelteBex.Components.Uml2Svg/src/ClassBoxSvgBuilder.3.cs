/*
 * Fills named placeholder elements in a class box's SVG template with content drawn from the UML
 * model behind a diagram node. Each Render method finds its placeholder by name and builds XHTML
 * elements from constraints, documentation, state actions or lifeline occurrences. Constraint and
 * lifeline lists are built with CreateListBlock and handed to ReplaceWithMerged. Documentation and
 * state details are added straight into their placeholder, which is removed again if it ends up
 * with no child elements. RenderStateDetails also returns how many lines it added, so the caller
 * can size the box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Constraints are listed only when the owner's pattern property is "true" or the node's first
    /// emphasisColor tagged value is "true". Otherwise, or when there are no constraints,
    /// constraintGroup stays null and that null is still passed to ReplaceWithMerged.
    /// </summary>
    private void RenderConstraints(XElement svgTemplate, IMyGraphNode drawingNode)
    {
        var placeholderGoupElement = FindNamedDescendant(svgTemplate, PlaceholderIdConstraint);
        if (placeholderGoupElement != null)
        {
            XElement constraintGroup = null;
            if (drawingNode.Owner.GetPropertyValue(PatternPropertyName, UndefinedTagValue) == "true"
                || drawingNode.GetTaggedValueByName("emphasisColor").Select(x => x.Value).FirstOrDefault() == "true")
            {
                IMyNamedElement element = drawingNode.Element;
                var constraints = element.OwnedElements.OfType<IMyConstraint>().ToList();
                if (constraints.Any())
                {
                    constraintGroup = CreateListBlock("{", constraints.Select(c => TextWithStereotypes(c).HtmlEncode()), "}");
                    if (element.UmlType == AllUmlTypes.Class)
                    {
                        constraintGroup.SetAttributeValue(PatternPropertyName, "constraint");
                        // For class elements the diagram bounds grow to make room for the list.
                        // With 3 constraints the bottom extends by (3 + 2) * 10 = 50 and the right
                        // edge by 10.
                        DiagramGenerator.ExtendBounds(drawingNode.Right() + 10L, drawingNode.Bottom() + ((constraints.Count + 2) * 10));
                    }
                }
            }

            ReplaceWithMerged(placeholderGoupElement, constraintGroup);
        }
    }

    private void RenderDocumentation(XElement svgTemplate, IMyGraphNode drawingNode)
    {
        var placeholderDocumentationElement = FindNamedDescendant(svgTemplate, PlaceholderIdDocumentation);
        if (placeholderDocumentationElement != null)
        {
            // Clears any text the template placed here, so only generated content remains.
            placeholderDocumentationElement.SetValue("");
            placeholderDocumentationElement.Attribute("class").Value += " documentationArea";
            string useDocumentation = Diagram.GetPropertyValue(PatternPropertyName, UndefinedTagValue);
            string reserveSpaceForDocument = drawingNode.GetTaggedValueByName("reserveSpaceForDocument")?.FirstOrDefault()?.Value;
            // A missing or non-numeric tag becomes -1, which means no reservation. Any other
            // parsed number, including 0, also enables documentation output.
            int parsedSpaceReservationValue = (int.TryParse(reserveSpaceForDocument, out parsedSpaceReservationValue)) ? parsedSpaceReservationValue : -1;
            string documentation = drawingNode.Element.Documentation;
            if (!string.IsNullOrEmpty(documentation))
            {
                if (useDocumentation == "Use-Documentation" || parsedSpaceReservationValue != -1)
                {
                    string docuAsHtml = drawingNode.Element.GetDocumentationAsHtml();
                    // XElement.Parse needs well-formed XML with a single root, so the HTML must be
                    // one element or the call throws.
                    var tmpGroupElement = XElement.Parse(docuAsHtml);
                    // Every descendant with this XHTML name is tagged as documentation, both by
                    // the pattern attribute and by its CSS class.
                    foreach (var textElement in tmpGroupElement.Descendants(DiagramGenerator.XHtmlNs + HtmlPoniter))
                    {
                        textElement.SetAttributeValue(PatternPropertyName, "documentation");
                        textElement.SetAttributeValue("class", "documentation");
                    }

                    placeholderDocumentationElement.Add(tmpGroupElement);
                }
            }

            // A placeholder left with no child elements is dropped. The Parent check is needed
            // because XNode.Remove throws when the node has no parent.
            if (!placeholderDocumentationElement.HasElements)
            {
                if (placeholderDocumentationElement.Parent != null)
                    placeholderDocumentationElement.Remove();
            }
        }
    }

    private static int RenderStateDetails(XElement svgTemplate, IMyGraphNode drawingNode)
    {
        int reservedLineCountForAttributesAndMethodsList = 0;
        var placeholderFeaturesElement = FindNamedDescendant(svgTemplate, PlaceholderAttributesAndOperationsList);
        if (placeholderFeaturesElement != null)
        {
            placeholderFeaturesElement.SetValue("");
            placeholderFeaturesElement.Attribute("class").Value += " featuresArea";
            // State details appear only when the owner has no pattern property set, that is, when
            // it returns UndefinedTagValue.
            bool showStateDetails = drawingNode.Owner.GetPropertyValue(PatternPropertyName, UndefinedTagValue) == UndefinedTagValue;
            if (showStateDetails)
            {
                var myState = drawingNode.Element as IMyState;
                if (myState != null)
                {
                    // An entry holder is the parent of the source of each incoming transition. Two
                    // transitions from the same parent list it twice, and the cast throws if a
                    // source is not an IMyNamedElement.
                    var entryHolders = myState.Incomings.Where(x => x.UmlType == AllUmlTypes.Transition)
                            .Select(t => ((IMyNamedElement)t.Source).Parent).ToList();
                    if (entryHolders.Count > 0)
                    {
                        placeholderFeaturesElement.Add(new XElement(DiagramGenerator.XHtmlNs + HtmlPlaceholderForBlockContent,
                            new XAttribute("class", "entry"),
                            "/entry"
                        ));
                        foreach (var entryHolder in entryHolders)
                        {
                            placeholderFeaturesElement.Add(new XElement(DiagramGenerator.XHtmlNs + HtmlPlaceholderForBlockContent,
                                new XAttribute("id", entryHolder.Guid),
                                new XAttribute("class", "entry_" + entryHolder.UmlType.ToString()),
                                entryHolder.Name.HtmlEncode()));
                        }

                        // Adds one line per holder. The "/entry" heading added above is not
                        // counted.
                        reservedLineCountForAttributesAndMethodsList += entryHolders.Count;
                    }

                    var allOperations = myState.OwnedElements.OfType<IMyOperation>();
                    foreach (var operation in allOperations)
                    {
                        // Every owned operation contributes one summary line, whether or not its
                        // action list is shown below.
                        var docuStereotypeLine = $"{operation.TypeString().HtmlEncode()}-Action: {operation.Name.HtmlEncode()}";
                        ++reservedLineCountForAttributesAndMethodsList;
                        placeholderFeaturesElement.Add(new XElement(DiagramGenerator.XHtmlNs + HtmlPlaceholderForBlockContent,
                            new XAttribute("id", operation.Guid),
                            new XAttribute("class", "operation_" + operation.UmlType.ToString()), docuStereotypeLine));
                        var showInState = operation.GetPropertyValue("showInState", UndefinedTagValue) == "Use-Operation" ? true : false;
                        if (!showInState)
                            continue;
                        // The ActionCommand tagged value wins, and the method name is the
                        // fallback. SingleOrDefault throws if more than one matching tagged value
                        // exists.
                        var defaultValue = operation.GetTaggedValueByName("ActionCommand", "")?.SingleOrDefault()?.Value ?? "";
                        if (string.IsNullOrEmpty(defaultValue))
                            defaultValue = operation.Method?.Name ?? "";
                        // Each newline starts a separate action line: "a\nb" yields two lines and
                        // adds 2 to the count, while an empty string still yields one empty line.
                        var splittedValue = defaultValue.Split('\n');
                        var actionLines = splittedValue.Select(k => new XElement(DiagramGenerator.XHtmlNs + HtmlPlaceholderForBlockContent,
                            new XAttribute("class", "actionContet"),
                            k)).ToList();
                        if (actionLines.Count <= 0)
                            continue;
                        reservedLineCountForAttributesAndMethodsList += actionLines.Count;
                        placeholderFeaturesElement.Add(new XElement(DiagramGenerator.XHtmlNs + HtmlPlaceholderForBlockContent,
                                new XAttribute("class", "actionList"),
                                actionLines));
                    }
                }
            }

            if (!placeholderFeaturesElement.HasElements)
            {
                if (placeholderFeaturesElement.Parent != null)
                {
                    placeholderFeaturesElement.Remove();
                }
            }
        }

        // The total is entry holders plus one line per operation plus its action lines. For
        // example, two holders and one operation with a two-line command give 2 + 1 + 2 = 5.
        return reservedLineCountForAttributesAndMethodsList;
    }

    /// <summary>
    /// Occurrence specifications owned by an instance specification are listed unless the node's
    /// first fragmentLabel tagged value is "hide". In that case, or for other element types, null
    /// goes to ReplaceWithMerged.
    /// </summary>
    private static void RenderInstanceLifelines(XElement svgTemplate, IMyGraphNode drawingNode)
    {
        var placeholderMessagesElement = FindNamedDescendant(svgTemplate, PlaceholderNames);
        if (placeholderMessagesElement != null)
        {
            XElement messageGroup = null;
            var myLifeline = drawingNode.Element as IMyInstanceSpecification;
            if (myLifeline != null)
            {
                IEnumerable<ITaggedValue> value = drawingNode.GetTaggedValueByName("fragmentLabel");
                if (value.Select(x => x.Value).FirstOrDefault() != "hide")
                {
                    var messages = myLifeline.OwnedElements.OfType<IMyOccurrenceSpecification>().ToList();
                    if (messages.Any())
                    {
                        // Unlike the constraint list, this passes no opening text and
                        // "empty_constructor" as the closing argument.
                        messageGroup = CreateListBlock(null, messages.Select(m => TextWithStereotypes(m).HtmlEncode()), "empty_constructor");
                    }
                }
            }

            ReplaceWithMerged(placeholderMessagesElement, messageGroup);
        }
    }
}
