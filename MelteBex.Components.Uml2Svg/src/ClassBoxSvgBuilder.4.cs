/*
 * Builds the XHTML fragments for the operations and attribute compartments of a class box and
 * swaps them in for placeholder divs in an existing template tree. BuildOperationsSection and
 * BuildFeaturesSection each find their placeholder by class with FindNamedDescendant. Each then
 * reads the owner's settings to decide whether to show anything, renders every member through
 * AppendMemberRow, and calls ReplaceWithMerged, which puts either the built list or an empty
 * marker div in place of the placeholder. The remaining helpers create small title, text and list
 * divs in the XHTML namespace taken from DiagramGenerator.
 */
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.Components.Uml2Svg.SvgTransforms;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Sets the length of the visibility mask built in BuildOperationsSection. Each operation's
    /// Visibility is cast to int and used as an index into that mask, so the value must exceed
    /// every visibility number that occurs as well as the fixed indices 1, 2, 3 and 6 written
    /// there.
    /// </summary>
    internal static readonly int MaxErrorCount;

    private void BuildOperationsSection(XElement root, IMyGraphNode graphNode, bool showVisibilityValue)
    {
        // The owner, not the node itself, supplies the ShowOperations setting and, when it is a
        // diagram, the private, protected and public switches.
        var owner = ((IMyNamedElement)graphNode).Owner;
        var operations = FindNamedDescendant(root, XHtmlSvgTransformBase.Operations);
        // Without an operations placeholder in the template there is nothing to replace, so the
        // tree is left untouched.
        if (operations == null)
        {
            return;
        }

        // Stays null when operations are switched off or none survive filtering; ReplaceWithMerged
        // then puts an empty marker in place of the placeholder.
        XElement svgOperations = null;

        // Only the exact value Both enables the list; a missing setting defaults to Both, so
        // operations show unless the owner sets something else.
        var showOperations = owner.GetPropertyValue(XHtmlSvgTransformBase.ShowOperations, XHtmlSvgTransformBase.Both) == XHtmlSvgTransformBase.Both;

        if (showOperations)
        {
            // Mask indexed by the integer visibility value, where true means operations with that
            // visibility are left out. A slot is set when the first value of the matching tagged
            // value on the node, converted to text, equals Both; a missing tag gives null and
            // leaves the slot false.
            var hiddenVisibilities = new bool[MaxErrorCount];
            hiddenVisibilities[2] = ((IMyNamedElementExt)graphNode).GetTaggedValueByName("SC_SETTER")?.Select(t => t.ToString()).FirstOrDefault() == XHtmlSvgTransformBase.Both;
            hiddenVisibilities[3] = ((IMyNamedElementExt)graphNode).GetTaggedValueByName("SC_GETTER")?.Select(t => t.ToString()).FirstOrDefault() == XHtmlSvgTransformBase.Both;
            hiddenVisibilities[1] = ((IMyNamedElementExt)graphNode).GetTaggedValueByName("SC_LOCAL")?.Select(t => t.ToString()).FirstOrDefault() == XHtmlSvgTransformBase.Both;
            hiddenVisibilities[6] = ((IMyNamedElementExt)graphNode).GetTaggedValueByName("SC_PACKAGE")?.Select(t => t.ToString()).FirstOrDefault() == XHtmlSvgTransformBase.Both;

            // Diagram switches are OR-ed in, so they can only add hiding and never clear what a
            // tagged value already hid.
            if (owner is IMyDiagram diagram)
            {
                hiddenVisibilities[2] |= !diagram.ShowPrivate;
                hiddenVisibilities[3] |= !diagram.ShowProtected;
                hiddenVisibilities[1] |= !diagram.ShowPublic;
            }

            // Receptions are excluded here even though they are operations; BuildFeaturesSection
            // lists them in the attributes compartment instead.
            var allOperations = graphNode.Element.OwnedElements.OfType<IMyOperation>().Where(o => !(o is IMyReception)).Where(o => !hiddenVisibilities[(int)o.Visibility]);

            // The OPERATION_FILTER tagged value narrows the list further; the result is cast back
            // because the filter yields a wider element type.
            var operationsByMetafilter = FilterElementsByTaggedValue(graphNode, "OPERATION_FILTER", allOperations).OfType<IMyOperation>();

            // Groups by the first OPERATION_CATEGORY_STATE value, with a null key for operations
            // lacking the tag. Ordinal ordering puts the null group first, so uncategorised
            // operations come before any headed category; for keys "b" and "A", "A" sorts first
            // because uppercase letters have lower code points.
            var operationsSorted = operationsByMetafilter
                .GroupBy(o => ((IMyNamedElementExt)o).GetTaggedValueByName("OPERATION_CATEGORY_STATE")?.Select(t => t.ToString()).FirstOrDefault())
                .OrderBy(g => g.Key, StringComparer.Ordinal)
                .ToList();

            if (operationsSorted.Any())
            {
                svgOperations = new XElement(DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.UlXElemName, new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.OpertationType));
                foreach (var operation in operationsSorted)
                {
                    // Null or empty keys get no heading row; any other category gets a bold list
                    // item wrapping an italic span with the category name.
                    if (!string.IsNullOrEmpty(operation.Key))
                    {
                        var operationCategoryLi = new XElement(
                            DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.LiXElemName,
                            new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.TextBold),
                            new XElement(DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.SpanXElemName,
                                new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.TextItalic),
                                operation.Key));

                        svgOperations.Add(operationCategoryLi);
                    }

                    // One list item per group holds the spans for all its operations, sorted by
                    // name with ordinal comparison, rather than one item per operation.
                    var svgOperation = new XElement(DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.LiXElemName, new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.TextMonospace));
                    foreach (var op in operation.OrderBy(o => o.Name, StringComparer.Ordinal))
                    {
                        // No prefix text is passed, so operation rows carry no underline marker,
                        // unlike feature rows.
                        AppendMemberRow(svgOperation, op, null, XHtmlSvgTransformBase.TextMonospace, showVisibilityValue);
                    }

                    svgOperations.Add(svgOperation);
                }
            }
        }

        // Runs on every path past the placeholder check, so the placeholder is always replaced,
        // with an empty marker when nothing was built.
        ReplaceWithMerged(operations, svgOperations);
    }

    private void BuildFeaturesSection(XElement root, IMyGraphNode graphNode, bool showVisibilityValue)
    {
        var attributesBlock = FindNamedDescendant(root, XHtmlSvgTransformBase.Attributes);
        if (attributesBlock == null)
        {
            return;
        }

        XElement svgAttributes = null;

        // As with operations, the owner's ShowProperties setting hides the compartment unless it
        // is Both, which is also the default.
        var showProperties = ((IMyNamedElement)graphNode).Owner.GetPropertyValue(XHtmlSvgTransformBase.ShowProperties, XHtmlSvgTransformBase.Both) == XHtmlSvgTransformBase.Both;

        if (showProperties)
        {
            // Collects receptions plus operations that have at least one OPERATION_CATEGORY_STATE
            // value, and Union drops duplicates. The query is lazy and is evaluated again by Any
            // and by the loop.
            var features = graphNode.Element.OwnedElements.OfType<IMyReception>().OfType<IMyFeature>()
                .Union(graphNode.Element.OwnedElements.OfType<IMyOperation>().Where(o => ((IMyNamedElementExt)o).GetTaggedValueByName("OPERATION_CATEGORY_STATE")?.Any() == true));

            if (features.Any())
            {
                // The container reuses the empty marker div and gets a title row naming the
                // Attributes compartment before the member list.
                svgAttributes = CreateEmptyMarker();
                svgAttributes.Add(CreateTitleRow(XHtmlSvgTransformBase.Attributes));
                var svgFeatures = new XElement(DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.UlXElemName, new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.AttributeType));
                foreach (var feature in features)
                {
                    // Feature rows get the ElementUnderline prefix text inside the row, before the
                    // name span.
                    AppendMemberRow(svgFeatures, feature, XHtmlSvgTransformBase.ElementUnderline, XHtmlSvgTransformBase.TextMonospace, showVisibilityValue);
                }

                svgAttributes.Add(svgFeatures);
            }
        }

        ReplaceWithMerged(attributesBlock, svgAttributes);
    }

    private void AppendMemberRow(XElement svgMember, IMyFeature feature, string prefixText, string intendStyle, bool useAlias)
    {
        // The alias replaces the name only when aliases are requested and the feature has a
        // non-empty one.
        var featureName = feature.Name;
        if (useAlias && !string.IsNullOrEmpty(feature.Alias))
        {
            featureName = feature.Alias;
        }

        // Static members get "$" in the hidden attribute of the inner span; other members get an
        // empty value.
        var staticValue = string.Empty;
        if (feature.IsStatic)
        {
            staticValue = "$";
        }

        var parameterStrings = "";

        // Features that are not parameter owners keep the empty string and still render as "()".
        if (feature is IParameterOwner parameterOwner)
        {
            // The parameter style is read from the diagram with NONE as default, and unknown
            // styles also give an empty list. For an operation with two parameters whose
            // TypeString() results are A and B, style UPPER_CASE_NO_SPACE joins them as "A, B",
            // later rendered as "(A, B)".
            var style = ((IMyNamedElement)Diagram).GetPropertyValue("UML_PARAMETER_STYLE_OPERATIONS", "NONE");

            parameterStrings = style switch
            {
                "NONE" => "",
                "UPPER_CASE_WITH_SPACE" => string.Join(", ", parameterOwner.OwnedParameters.Select(p => p.TypeString(true))),
                "UPPER_CASE_NO_SPACE" => string.Join(", ", parameterOwner.OwnedParameters.Select(p => p.TypeString())),
                "LOWER_CASE_NO_SPACE" => string.Join(", ", parameterOwner.OwnedParameters.Select(p => p.TypeString(true, false, false))),
                _ => "",
            };
        }

        // The outer span carries the feature Guid as id and a class built from the base span
        // class, the indent style, the lower-case visibility and the UML type. Inside it sits a
        // span holding the static marker in its hidden attribute, the prefix text, a light blue
        // name span, a light orange parameter span and, for typed elements only, a black type
        // span. For untyped features the conditional yields null, which LINQ to XML skips as
        // content.
        svgMember.Add(
                new XElement(
                    DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.SpanXElemName,
                    new XAttribute(XHtmlSvgTransformBase.IdXAttr, feature.Guid),
                    new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.sSpanSvgClassAttribute + intendStyle + XHtmlSvgTransformBase.Whitespace + feature.Visibility.ToString().ToLower() + XHtmlSvgTransformBase.sSpanSvgTypesClassAttribute + feature.UmlType.ToString()),
                    new XElement(
                        DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.SpanXElemName,
                        new XAttribute(XHtmlSvgTransformBase.HiddenXAttr, staticValue),
                        prefixText,
                        new XElement(
                            DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.SpanXElemName,
                            new XAttribute(XHtmlSvgTransformBase.ClassXAttr, intendStyle + XHtmlSvgTransformBase.TextLightblue),
                            featureName),
                        new XElement(
                            DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.SpanXElemName,
                            new XAttribute(XHtmlSvgTransformBase.ClassXAttr, intendStyle + XHtmlSvgTransformBase.TextLightorange),
                            "(" + parameterStrings + ")"),
                        feature is IMyTypedElement typedElement ? new XElement(DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.SpanXElemName,
                            new XAttribute(XHtmlSvgTransformBase.ClassXAttr, intendStyle + XHtmlSvgTransformBase.TextBlack),
                            string.Empty.AppendIfAny(XHtmlSvgTransformBase.Colon, typedElement.TypeString())) : null)));
    }

    private static ITaggedValue GetFirstTaggedValue(IMyProperty attributeProperty)
    {
        // Returns null when the property has no ATTRIBUTE_CATEGORY_STATE collection; otherwise
        // returns the first entry whose Name matches that key exactly, or null if none does.
        var taggedValue = attributeProperty.GetTaggedValueByName("ATTRIBUTE_CATEGORY_STATE");
        if (taggedValue == null)
        {
            return null;
        }
        return taggedValue.FirstOrDefault(t => t.Name.Equals("ATTRIBUTE_CATEGORY_STATE"));
    }

    #region Helper

    private static XElement FindNamedDescendant(XElement root, string block)
    {
        // Only XHTML div elements whose class attribute equals the block name exactly will match,
        // so a div carrying several classes is not found. Returns the first match in document
        // order, or null.
        var subFragment = root.Descendants(DiagramGenerator.XHtmlNs + "div").FirstOrDefault(c => c.Attribute(XHtmlSvgTransformBase.ClassXAttr)?.Value == block);
        return subFragment;
    }

    private static void ReplaceWithMerged(XElement operationsXml, XElement svgOperations)
    {
        // A null build result swaps the placeholder for a fresh empty marker, so a div always
        // remains in the tree.
        if (svgOperations == null)
        {
            operationsXml.ReplaceWith(CreateEmptyMarker());
        }
        else
        {
            // The placeholder's class is prepended to the built element's own class, joined by the
            // Whitespace constant, so styling from the template survives. The placeholder always
            // has a class, because FindNamedDescendant only matches on it.
            var classAttributeValue = svgOperations.Attribute(XHtmlSvgTransformBase.ClassXAttr)?.Value;
            svgOperations.SetAttributeValue(XHtmlSvgTransformBase.ClassXAttr, string.Concat(operationsXml.Attribute(XHtmlSvgTransformBase.ClassXAttr).Value, XHtmlSvgTransformBase.Whitespace, classAttributeValue));
            operationsXml.ReplaceWith(svgOperations);
        }
    }

    private static XElement CreateEmptyMarker()
    {
        // Every empty marker is a div classed as Operations, whatever compartment it stands for,
        // and BuildFeaturesSection also uses it as its container.
        return new XElement(DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.DivXElemName, new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.Operations));
    }

    private static XElement CreateTitleRow(string title)
    {
        // A null title yields null, which XElement.Add ignores, so callers can pass it straight
        // through.
        if (title == null)
        {
            return null;
        }
        return new XElement(
            DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.HiddenDivXElemName,
            new XAttribute(XHtmlSvgTransformBase.ClassXAttr, XHtmlSvgTransformBase.Stereotype),
            new XAttribute(XHtmlSvgTransformBase.StyleXAttr, @"display:inline"),
            new XElement(DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.SpanXElemName, title));
    }

    /// <summary>
    /// Build Svg function text
    /// </summary>
    /// <param name="functionNames">Function prototype with name, parameters and return type</param>
    private static XElement CreateTextSpan(object functionNames, string divClass = "text-ellipsis")
    {
        // The content object is added as it is, so it may be a string, an element or a sequence of
        // nodes; display:inline keeps the div on the same line.
        return new XElement(
            DiagramGenerator.XHtmlNs + XHtmlSvgTransformBase.DivXElemName,
            new XAttribute(XHtmlSvgTransformBase.ClassXAttr, divClass),
            new XAttribute(XHtmlSvgTransformBase.StyleXAttr, @"display:inline"),
            functionNames);
    }

    /// <summary>
    /// Build Svg field row
    /// </summary>
    /// <param name="firstElement">First Element</param>
    /// <param name="elements">All Elements</param>
    /// <param name="divClass">Class of Div</param>
    private static XElement CreateListBlock(string firstElement, IEnumerable<object> elements, string divClass = "text-ellipsis")
    {
        // Starts from an empty marker div, then adds a title row (omitted when the title is null)
        // and one inline text div per element in input order.
        var svgGroup = CreateEmptyMarker();
        svgGroup.Add(CreateTitleRow(firstElement));
        foreach (var element in elements)
        {
            svgGroup.Add(CreateTextSpan(element, divClass));
        }

        return svgGroup;
    }

    /// <summary>
    /// Build Svg field name row
    /// </summary>
    /// <param name="firstElement">First Element</param>
    /// <param name="elements">All Fields</param>
    /// <param name="showInitialValues">Option to show the initial field values</param>
    private static XElement CreatePropertyList(string firstElement, IEnumerable<IMyProperty> elements, bool showInitialValues = false)
    {
        // Each property is rendered through its ToString result, using the TextEllipsisDefault
        // class instead of the default parameter value.
        return CreateListBlock(firstElement, elements.Select(element => element.ToString()), XHtmlSvgTransformBase.TextEllipsisDefault);
    }

    #endregion
}
