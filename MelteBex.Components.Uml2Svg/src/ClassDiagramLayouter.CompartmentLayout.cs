/*
 * Lays out the compartments of a class-diagram node and then grows the node to fit them.
 * LayoutCompartments adds a port section, one list per stereotype group of plain properties, and
 * four more property sections to a named container element. It totals their heights in a running
 * cursor offset, which it then passes to ResizeNode as the minimum height. ResizeNode enlarges the
 * node along with its shape and background elements, moves the tracked largest node so that its
 * margin to this node is kept, and updates the shared BoundsTracker. RefreshNameLabel passes a
 * named label element to MergeIntoReplacement.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.Components.Uml2Svg.Extensions;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{
    private void LayoutCompartments(XElement parent, IMyGraphNode node, string[] excludedNames)
    {
        var context = new CompartmentContext();
        context.Node = node;
        context.ExcludedNames = excludedNames;
        context.Renderer = this;

        IMyNamedElement element = context.Node.Element;
        context.Container = FindDescendantByName(parent, ResourceStrings.GetResourceString(25204));

        var hasQualifiedStereotype = ((IMyUmlElement)element).Stereotypes
            .Any(DelegateCache.Instance.IsQualifiedStereotype);

        // A node with no container element, or with no qualified stereotype, gets no compartments
        // and is not resized.
        if (context.Container == null || !hasQualifiedStereotype)
        {
            return;
        }

        // The layout starts at offset 41. The cursor is passed by ref to every AppendSection call
        // so that those calls can move it, and its final value becomes the node's minimum height.
        var cursor = new LayoutCursor { Offset = 41 };

        var ports = ((IMyUmlElement)element).OwnedElements
            .OfType<IMyPort>()
            .Where(context.IsUniqueAmongGraphNodes);
        context.AppendSection<IMyPort>(
            ResourceStrings.GetResourceString(25155),
            ResourceStrings.GetResourceString(25155),
            ports,
            CreatePropertyList,
            false,
            ref cursor);

        // ToList runs the filter once, because this list is read twice: by the stereotype grouping
        // and by the untyped section.
        var properties = ((IMyUmlElement)element).OwnedElements
            .OfType<IMyProperty>()
            .Where(DelegateCache.Instance.IsPlainPropertyKind)
            .ToList();

        var stereotypeGroups = properties
            .SelectMany(DelegateCache.Instance.GroupStereotypeProperties)
            .GroupBy(DelegateCache.Instance.GroupKey);

        // Ordinal ordering keeps the group sequence the same under every culture.
        foreach (var group in stereotypeGroups.OrderBy(DelegateCache.Instance.GroupName, StringComparer.Ordinal))
        {
            if (!group.Any())
            {
                continue;
            }

            // Exclusion is matched against the group key, so a caller can suppress one stereotype
            // group by name.
            if (context.ExcludedNames.Contains(group.Key))
            {
                continue;
            }

            context.Container.Add(CreatePropertyList(
                ResourceStrings.GetResourceString(25161) + group.Key + ResourceStrings.GetResourceString(25172),
                group.Select(DelegateCache.Instance.GroupProperty),
                false));
            // Each group adds a 22 header plus 13 for each entry; a group of 3 properties adds 22
            // + 39 = 61.
            cursor.Offset += 22;
            cursor.Offset += group.Count() * 13;
        }

        var untypedProperties = properties
            .Where(DelegateCache.Instance.IsUnstereotyped)
            .Where(DelegateCache.Instance.HasUntypedOrPlainType);
        context.AppendSection<IMyProperty>(
            ResourceStrings.GetResourceString(25175),
            ResourceStrings.GetResourceString(25175),
            untypedProperties,
            CreatePropertyList,
            true,
            ref cursor);

        var ownedProperties = ((IMyUmlElement)element).OwnedElements
            .OfType<IMyProperty>()
            .Where(DelegateCache.Instance.IsKindThreeWithOwner);
        context.AppendSection<IMyProperty>(
            ResourceStrings.GetResourceString(25178),
            ResourceStrings.GetResourceString(25178),
            ownedProperties,
            CreatePropertyList,
            true,
            ref cursor);

        var portTypedProperties = ((IMyUmlElement)element).OwnedElements
            .OfType<IMyProperty>()
            .Where(DelegateCache.Instance.IsPortTypedWithStereotype);
        context.AppendSection<IMyProperty>(
            ResourceStrings.GetResourceString(25248),
            ResourceStrings.GetResourceString(25248),
            portTypedProperties,
            CreatePropertyList,
            true,
            ref cursor);

        var markedProperties = ((IMyUmlElement)element).OwnedElements
            .OfType<IMyProperty>()
            .Where(DelegateCache.Instance.HasStereotypeMarker);
        context.AppendSection<IMyProperty>(
            ResourceStrings.GetResourceString(25263),
            ResourceStrings.GetResourceString(25263),
            markedProperties,
            CreatePropertyList,
            false,
            ref cursor);

        // Only the height has a minimum here; a width minimum of 0 leaves the width unchanged
        // unless the width is below -10.
        ResizeNode(parent, context.Node, cursor.Offset, 0L);
    }

    private void ResizeNode(XElement parent, IMyGraphNode node, long minimumHeight, long minimumWidth = 0L)
    {
        var shape = parent.Elements(ResourceStrings.GetResourceString(25267))
            .FirstOrDefault(DelegateCache.Instance.HasKindMarkerAttribute);
        var background = parent.Elements(ResourceStrings.GetResourceString(25272)).FirstOrDefault();
        // The edges before resizing are kept so the margin to the largest node can be measured
        // from where this node used to end.
        var previousBottom = node.Bottom;
        var previousRight = node.Right;

        // A slack of 10 avoids small adjustments. With a minimum of 100, a width of 85 fails 85 <
        // 90 and is raised to 100, while a width of 95 is left as it is.
        if (CoordinateExtensions.Width(node) < minimumWidth - 10L)
        {
            node.Right = node.Left + minimumWidth;
            shape?.Attribute(ResourceStrings.GetResourceString(25230))?.SetValue(minimumWidth);
            background?.Attribute(ResourceStrings.GetResourceString(25230))?.SetValue(minimumWidth);
        }

        if (CoordinateExtensions.Height(node) < minimumHeight - 10L)
        {
            // Bottom is set to Top minus the height, so the node grows by lowering the bottom
            // coordinate.
            node.Bottom = node.Top - minimumHeight;
            shape?.Attribute(ResourceStrings.GetResourceString(25236))?.SetValue(minimumHeight);
            background?.Attribute(ResourceStrings.GetResourceString(25236))?.SetValue(minimumHeight);
        }

        // The largest node is moved only when this node's right or bottom edge actually changed.
        if (BoundsTracker.LargestNode is not null
            && (previousRight != node.Right || previousBottom != node.Bottom))
        {
            var marginRight = BoundsTracker.LargestNode.Right - previousRight;
            var marginBottom = BoundsTracker.LargestNode.Bottom - previousBottom;
            // A right margin of zero or less is replaced by 37. For example, largest Right 520
            // against a previous right of 520 gives 0, so the largest node ends 37 past the new
            // right; 500 against 400 keeps a margin of 100.
            if (marginRight <= 0L)
            {
                marginRight = 37L;
            }
            // A positive bottom margin becomes -37, so the largest node's bottom stays at or below
            // this node's bottom in these coordinates.
            if (marginBottom > 0L)
            {
                marginBottom = -37L;
            }

            BoundsTracker.LargestNode.Right = marginRight + node.Right;
            BoundsTracker.LargestNode.Bottom = marginBottom + node.Bottom;
            BoundsTracker.UpdateBounds(
                CoordinateExtensions.Right(BoundsTracker.LargestNode),
                CoordinateExtensions.Bottom(BoundsTracker.LargestNode));

            // The frame element of the current element is resized to match the moved largest node.
            var frame = BoundsTracker.CurrentElement?
                .Elements(ResourceStrings.GetResourceString(25267))
                .FirstOrDefault(DelegateCache.Instance.HasStateAttribute);
            frame?.Attribute(ResourceStrings.GetResourceString(25230))?.SetValue(CoordinateExtensions.Width(BoundsTracker.LargestNode));
            frame?.Attribute(ResourceStrings.GetResourceString(25236))?.SetValue(CoordinateExtensions.Height(BoundsTracker.LargestNode));
        }

        // This node's own edges are reported to the tracker whether or not anything was resized.
        BoundsTracker.UpdateBounds(CoordinateExtensions.Right(node), CoordinateExtensions.Bottom(node));
    }

    private void RefreshNameLabel(XElement parent, IMyGraphNode node)
    {
        var label = FindDescendantByName(parent, ResourceStrings.GetResourceString(25235));
        // Without a matching label element there is nothing to merge.
        if (label == null)
        {
            return;
        }

        MergeIntoReplacement(label, null);
    }
}
