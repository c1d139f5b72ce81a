/*
 * Fills a node's label element with a sorted list of its owning element's tagged values, or
 * removes that label when it ends up empty. The list is shown when a property of the node's owner,
 * or else the node's own first matching tagged value, equals one fixed enabled string. In measure
 * mode the node is then resized with the height and width held on the LabelBuilder.
 */
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.Components.Uml2Svg.Extensions;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{
    private void WriteNodeLabel(XElement nodeElement, IMyGraphNode node, bool measureLabel)
    {
        var label = new LabelBuilder();
        label.MeasureLabel = measureLabel;
        label.GraphNode = node;

        XElement nsNode = FindDescendantByName(nodeElement, ResourceStrings.GetResourceString(24923));
        // Without this descendant there is nothing to fill, so nodeElement is left unchanged.
        if (nsNode == null)
        {
            return;
        }

        XElement section = null;
        var enabledValue = ResourceStrings.GetResourceString(24968);

        bool show;
        // The owner's property wins; the node's own tagged value is only read when that property
        // doesn't match, and a missing tag yields null, so show is false.
        if (ContentExtensions.GetPropertyValue(((IMyUmlElement)label.GraphNode).Owner, ResourceStrings.GetResourceString(25022), ResourceStrings.GetResourceString(24974)) == enabledValue)
        {
            show = true;
        }
        else
        {
            show = ((IMyUmlElement)label.GraphNode).GetTaggedValueByName(ResourceStrings.GetResourceString(24970))
                .Select(DelegateCache.Instance.TagValueOutput)
                .FirstOrDefault() == enabledValue;
        }

        if (show)
        {
            label.Owner = label.GraphNode.Element;
            var tags = ((IMyUmlElement)label.Owner).OwnedTaggedValues
                .Where(DelegateCache.Instance.HasUsableTagValue)
                .OrderBy(DelegateCache.Instance.TagNameText, StringComparer.Ordinal).ToList();

            label.MeasuredHeight = 0f;
            label.MaxWidth = 0f;

            // With no usable tags, section stays null and MergeIntoReplacement receives null.
            if (tags.Any())
            {
                label.StripQualifier = ((IMyUmlElement)label.GraphNode).GetTaggedValueByName(ResourceStrings.GetResourceString(25077))
                    .Select(DelegateCache.Instance.TagValueRaw)
                    .FirstOrDefault() == enabledValue;

                var hasOwnedStereotype = ((IMyUmlElement)label.Owner).Stereotypes.Any(DelegateCache.Instance.IsOwnedStereotype);
                section = CreateListSection(
                    hasOwnedStereotype ? null : ResourceStrings.GetResourceString(25042),
                    tags.Select(label.BuildLabelText),
                    label.MeasureLabel ? ResourceStrings.GetResourceString(26148) : ResourceStrings.GetResourceString(25055));
            }

            MergeIntoReplacement(nsNode, section);

            if (label.MeasureLabel)
            {
                // The float sizes are truncated toward zero by the casts.
                ResizeNode(nodeElement, label.GraphNode, (long)label.MeasuredHeight, (long)label.MaxWidth);
            }
        }

        // This check runs even when show is false, and the element is only removed while it is
        // still attached to a parent.
        if ((!nsNode.HasElements))
        {
            if (nsNode.Parent != null)
            {
                nsNode.Remove();
            }
        }
    }
}
