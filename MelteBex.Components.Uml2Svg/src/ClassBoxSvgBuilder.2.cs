/*
 * Lays out the property compartments of a class box inside an SVG element and grows the diagram
 * node to fit them. AddPropertyCompartments runs only when the SVG holds the target container and
 * the model element has a qualifying stereotype. It writes ports, stereotype-grouped properties
 * and several filtered property lists while adding up a height in a LayoutCursor, then passes that
 * height to AdjustNodeBounds. AdjustNodeBounds enlarges the graph node and the matching SVG size
 * attributes, moves the shared DiagramGenerator.selectedNode along with it, and reports the new
 * location through DiagramGenerator.SetLocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.DiagramInterchange;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    void AddPropertyCompartments(XElement svgElement, IMyGraphNode graphNode, string[] excludedNames)
    {
        // The context bundles the node, the excluded names and this writer, so each
        // WriteCollection call below can filter against them and append to the same container.
        var context = new ElementWriteContext();
        context.GraphNode = graphNode;
        context.ExcludedNames = excludedNames;
        context.Writer = this;
        IMyNamedElement element = context.GraphNode.Element;
        context.Container = FindNamedDescendant(svgElement, StringLookup.Lookup(16408));
        var hasStereotype = ((IMyNamedElementExt)element).Stereotypes.Any(IsQualifiedStereotype);
        if (context.Container != null && hasStereotype)
        {
            var height = new LayoutCursor();
            // The starting offset of 41 is the height reserved before any compartment. The cursor
            // is passed by ref so that each WriteCollection call can advance the same running
            // total.
            height.Offset = 41;
            var ports = element.OwnedElements.OfType<IMyPort>().Where(context.IsNotReferencedByNodes);
            context.WriteCollection(StringLookup.Lookup(16391), StringLookup.Lookup(16391), ports, CreatePropertyList, false, ref height);

            var ownProps = element.OwnedElements.OfType<IMyProperty>().Where(IsNotDerivedProperty).ToList();
            // Each property can yield several pairs, one per stereotype grouping. The pairs are
            // grouped by key and the groups are sorted with an ordinal comparison, so compartments
            // come out in the same order regardless of culture.
            var propsConstraint = ownProps.SelectMany(GroupPropertiesByStereotype).GroupBy(GetPairKey).OrderBy(GetGroupKey, StringComparer.Ordinal);
            foreach (var i in propsConstraint)
            {
                if (i.Any())
                {
                    // A group whose key appears in excludedNames is skipped entirely and adds
                    // nothing to the height.
                    if (!context.ExcludedNames.Contains(i.Key))
                    {
                        context.Container.Add(CreatePropertyList(StringLookup.Lookup(16509) + i.Key + StringLookup.Lookup(16504), i.Select(GetPairProperty), false));

                        // Each written group adds 22 for its header plus 13 per property. For
                        // example, a group of 3 properties adds 22 + 39 = 61, taking a starting 41
                        // to 102.
                        height.Offset += 22;
                        height.Offset += i.Count() * 13;
                    }
                }
            }
            IEnumerable<IMyProperty> props = ownProps.Where(IsPlainProperty).Where(IsTypeNotMarked);
            context.WriteCollection(StringLookup.Lookup(16507), StringLookup.Lookup(16507), props, CreatePropertyList, true, ref height);

            props = element.OwnedElements.OfType<IMyProperty>().Where(IsTaggedPropertyKindThree);
            context.WriteCollection(StringLookup.Lookup(16494), StringLookup.Lookup(16494), props, CreatePropertyList, true, ref height);

            props = element.OwnedElements.OfType<IMyProperty>().Where(IsPortWithStereotypedType);
            context.WriteCollection(StringLookup.Lookup(16484), StringLookup.Lookup(16484), props, CreatePropertyList, true, ref height);

            props = element.OwnedElements.OfType<IMyProperty>().Where(IsNamedStereotypeProperty);
            context.WriteCollection(StringLookup.Lookup(16483), StringLookup.Lookup(16483), props, CreatePropertyList, false, ref height);

            // Only the height is passed; with the default width of 0, the width branch in
            // AdjustNodeBounds runs only if Width() is below -10.
            AdjustNodeBounds(svgElement, context.GraphNode, height.Offset, 0);
        }
    }
    void AdjustNodeBounds(XElement svgElement, IMyGraphNode graphNode, long nodeHeight, long nodeWidth = 0)
    {
        var texts = svgElement.Elements(StringLookup.Lookup(16471)).FirstOrDefault(ElementHasSourceAttribute);
        var coordinates = svgElement.Elements(StringLookup.Lookup(16460)).FirstOrDefault();
        var bottom = graphNode.Bottom;
        var right = graphNode.Right;

        // The node grows only when it is more than 10 units short of the requested size. For
        // example, a height of 80 against a nodeHeight of 102 grows because 80 < 92, while a
        // height of 95 is kept.
        if (graphNode.Width() < nodeWidth - 10)
        {
            graphNode.Right = graphNode.Left + nodeWidth;
            if (texts != null)
            {
                var width = texts.Attribute(StringLookup.Lookup(16450));
                width?.SetValue(nodeWidth);
            }
            if (coordinates != null)
            {
                var width = coordinates.Attribute(StringLookup.Lookup(16450));
                width?.SetValue(nodeWidth);
            }
        }
        if (graphNode.Height() < nodeHeight - 10)
        {
            // Bottom is set to Top minus the height, so in this coordinate system Bottom lies
            // below Top by a smaller value.
            graphNode.Bottom = graphNode.Top - nodeHeight;
            if (texts != null)
            {
                var height = texts.Attribute(StringLookup.Lookup(16568));
                height?.SetValue(nodeHeight);
            }
            if (coordinates != null)
            {
                var height = coordinates.Attribute(StringLookup.Lookup(16568));
                height?.SetValue(nodeHeight);
            }
        }

        // When this node changed size, the selected node keeps its right and bottom offsets from
        // the node's old edges. For example, a selected Right of 300 against an old right of 250
        // gives an offset of 50, which is added to the new Right.
        if (DiagramGenerator.selectedNode != null)
        {
            if (right != graphNode.Right || bottom != graphNode.Bottom)
            {
                var width = DiagramGenerator.selectedNode.Right - right;
                var differenHeight = DiagramGenerator.selectedNode.Bottom - bottom;
                // A non-positive horizontal offset becomes 37 and a positive vertical offset
                // becomes -37, so the selected node ends up to the right of and below the resized
                // node.
                if (width <= 0)
                {
                    width = 37;
                }
                if (differenHeight > 0)
                {
                    differenHeight = -37;
                }
                DiagramGenerator.selectedNode.Right = width + graphNode.Right;
                DiagramGenerator.selectedNode.Bottom = differenHeight + graphNode.Bottom;
                DiagramGenerator.SetLocation(CoordinateExtensions.Right(DiagramGenerator.selectedNode), CoordinateExtensions.Bottom(DiagramGenerator.selectedNode));

                var sourceNode = DiagramGenerator.recentXml;
                // The element in the previous XML that carries a target attribute receives the
                // selected node's new width and height.
                var nodesheight = sourceNode?.Elements(StringLookup.Lookup(16471)).FirstOrDefault(ElementHasTargetAttribute);
                if (nodesheight != null)
                {
                    var attribute = nodesheight.Attribute(StringLookup.Lookup(16450));
                    attribute?.SetValue(DiagramGenerator.selectedNode.Width());
                }
                if (nodesheight != null)
                {
                    var attribute2 = nodesheight.Attribute(StringLookup.Lookup(16568));
                    attribute2?.SetValue(DiagramGenerator.selectedNode.Height());
                }
            }
        }

        DiagramGenerator.SetLocation(CoordinateExtensions.Right(graphNode), CoordinateExtensions.Bottom(graphNode));
    }
    /// <summary>
    /// The name-label descendant is merged only if it exists; when it is missing, nothing changes.
    /// </summary>
    void WriteNameLabel(XElement svgElement, IMyGraphNode graphNode)
    {
        var child = FindNamedDescendant(svgElement, StringLookup.Lookup(16567));
        if (child != null)
        {
            XElement fillcolors = null;
            ReplaceWithMerged(child, fillcolors);
        }
    }
}
