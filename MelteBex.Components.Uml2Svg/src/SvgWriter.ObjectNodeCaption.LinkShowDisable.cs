/*
 * Fills a node's SVG title element with a list of the element's displayable tagged values, or
 * leaves it out. It finds a named descendant of the parent and decides from the owner's property
 * or the node's own tagged value whether to show the list. It then builds label lines through a
 * LabelTextBuilder, merges the block into that descendant, and resizes the node when measuring. An
 * emptied title element that is still attached is then removed.
 */
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System;
using System.Linq;
using System.Xml.Linq;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    private void WriteNodeElement(XElement parent, IMyGraphNode node, bool checkConnector)
    {
        var builder = new LabelTextBuilder();
        builder.MeasureLabel = checkConnector;
        builder.LabelNode = node;

        // Without this descendant there is nothing to fill, so the node is left unchanged.
        var titleTag = FindNamedDescendant(parent, StringLookup.Lookup(17263));
        if (titleTag == null)
            return;

        XElement listBlock = null;

        bool showProperties;
        // The owner's property wins; only if it does not match is the node's first tagged value of
        // that name checked, and having none gives null, so false.
        if (((IMyNamedElement)builder.LabelNode).Owner.GetPropertyValue(StringLookup.Lookup(17234), StringLookup.Lookup(17218)) == StringLookup.Lookup(17340))
        {
            showProperties = true;
        }
        else
        {
            showProperties = ((IMyNamedElementExt)builder.LabelNode).GetTaggedValueByName(StringLookup.Lookup(17342))
                .Select(SelectorCache.Instance.GetTaggedValueBody)
                .FirstOrDefault() == StringLookup.Lookup(17340);
        }

        if (showProperties)
        {
            builder.Element = builder.LabelNode.Element;

            // Ordinal ordering keeps the tag order independent of culture.
            var show = ((IMyNamedElementExt)builder.Element).OwnedTaggedValues
                .Where(SelectorCache.Instance.IsDisplayableTag)
                .OrderBy(SelectorCache.Instance.GetTagName, StringComparer.Ordinal)
                .ToList();

            // Reset before any label is built; their values after building are what
            // AdjustNodeBounds receives.
            builder.MeasuredHeight = 0f;
            builder.MeasuredWidth = 0f;

            if (show.Any())
            {
                builder.StripPrefix = ((IMyNamedElementExt)builder.LabelNode).GetTaggedValueByName(StringLookup.Lookup(17305))
                    .Select(SelectorCache.Instance.GetTagValueText)
                    .FirstOrDefault() == StringLookup.Lookup(17340);

                var hideHeading = ((IMyNamedElementExt)builder.Element).Stereotypes.Any(SelectorCache.Instance.IsQualifiedNameStereotype);

                // Select is lazy, so BuildLabel runs only as this sequence is enumerated.
                listBlock = CreateListBlock(
                    hideHeading ? null : StringLookup.Lookup(17398),
                    show.Select(builder.BuildLabel),
                    builder.MeasureLabel ? StringLookup.Lookup(17384) : StringLookup.Lookup(17395));
            }

            // With no displayable tags, listBlock is still null here.
            ReplaceWithMerged(titleTag, listBlock);

            if (builder.MeasureLabel)
                AdjustNodeBounds(parent, builder.LabelNode, (long)builder.MeasuredHeight, (long)builder.MeasuredWidth);
        }

        // Also runs when the list is not shown.
        if (!titleTag.HasElements && titleTag.Parent != null)
            titleTag.Remove();
    }
}
