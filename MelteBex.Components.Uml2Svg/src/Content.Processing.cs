/*
 * Converts a UML connector into an XML group holding a polyline and an optional message label,
 * using node positions already drawn for the connector's ends. BuildConnectorElement resolves both
 * ends, reads four coordinate tagged values, falls back to node centres, adds a loop for
 * self-connections, and picks stroke colour and line cap from the owned message's sort. When the
 * diagram settings allow it, BuildMessageLabel composes the label text from the message signature
 * and tagged values, places it at the line midpoint and records its position in BoundsTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Interactions;

internal partial class ConnectorSvgBuilder : DiagramConverterBase
{
    #region Connectors

    /// <summary>
    /// Returns null when fewer than two named ends resolve to drawn nodes; otherwise returns a
    /// group whose children are the polyline and, if one was built, the message label.
    /// </summary>
    public XElement BuildConnectorElement(IMyConnector connector)
    {
        // Only ends that are IConnectionEnd and whose connectable is an IMyNamedElement survive,
        // so ends of other types shrink the list before the count check below.
        var connectables = connector.Ends.OfType<IConnectionEnd>().Select(DelegateCache.Instance.GetConnectableEnd).OfType<IMyNamedElement>().ToList();
        var nodeList = connectables.Select(x => FindNamedElementNode(x)).ToList();
        // This indexes two entries, so fewer than two named ends returns null. If
        // either end has no drawn node, it returns null and nothing is emitted.
        if (nodeList.Count < 2 || nodeList[0] == null || nodeList[1] == null)
            return null;

        // Each of the four tagged values takes only the first match, read through a different
        // accessor; a missing tag leaves the value null, which becomes coordinate 0 below.
        var leftValue = connector.GetTaggedValueByName(ResourceStrings.GetResourceString(28515)).Select(DelegateCache.Instance.GetTaggedValueExtra).FirstOrDefault();
        var topValue = connector.GetTaggedValueByName(ResourceStrings.GetResourceString(28486)).Select(DelegateCache.Instance.GetTaggedValueRaw).FirstOrDefault();
        var rightValue = connector.GetTaggedValueByName(ResourceStrings.GetResourceString(28505)).Select(DelegateCache.Instance.GetTaggedValueDisplay).FirstOrDefault();
        var bottomValue = connector.GetTaggedValueByName(ResourceStrings.GetResourceString(28594)).Select(DelegateCache.Instance.GetTaggedValueSetting).FirstOrDefault();

        // long.Parse throws on non-numeric text. The two vertical values are negated, so a stored
        // 20 becomes -20.
        long lineLeft = leftValue == null ? 0L : long.Parse(leftValue);
        long lineTop = topValue == null ? 0L : -long.Parse(topValue);
        long lineRight = rightValue == null ? 0L : long.Parse(rightValue);
        long lineBottom = bottomValue == null ? 0L : -long.Parse(bottomValue);

        // A zero on either horizontal end, whether missing or stored as 0, recomputes both from
        // node centres, offset 5 inward. Example: first node Left 100, width 80 gives
        // 5+100+40=145; second node Left 300, width 60 gives -5+300+30=325. The vertical values
        // are kept as read.
        if (lineLeft == 0L || lineRight == 0L)
        {
            var firstNode = nodeList[0];
            var secondNode = nodeList[1];
            lineLeft = 5 + firstNode.Left + (firstNode.Width() / 2);
            lineRight = -5 + secondNode.Left + (secondNode.Width() / 2);
        }

        var coordinateList = new List<Tuple<long, long>> {new Tuple<long, long>(lineLeft, lineTop)};

        // A self connector has both named ends with the same Id. It gets two extra points 40 units
        // to the right, so the path runs out, down and back instead of straight. Example:
        // (145,-20), (185,-20), (185,-60), then (lineRight,-60).
        var isSelfConnector = connectables.Count > 1 && connectables[0].Identifier.Id == connectables[1].Identifier.Id;
        if (isSelfConnector)
        {
            coordinateList.Add(new Tuple<long, long>(lineLeft + 40, lineTop));
            coordinateList.Add(new Tuple<long, long>(lineLeft + 40, lineBottom));
        }
        coordinateList.Add(new Tuple<long, long>(lineRight, lineBottom));

        // Defaults apply to connectors with no message and to message sorts not listed below. Call
        // sorts change only the cap; asynch signals and replies change both colour and cap.
        string lineColorRGB = ResourceStrings.GetResourceString(28555);
        string lineCap = ResourceStrings.GetResourceString(28573);
        var connectorMessage = connector.OwnedElements.OfType<IMyMessage>().FirstOrDefault();
        if (connectorMessage != null)
        {
            var messageSort = connectorMessage.MessageSort;
            if (messageSort == MessageSorts.SynchCall || messageSort == MessageSorts.AsynchCall)
            {
                lineCap = ResourceStrings.GetResourceString(28655);
            }
            else if (messageSort == MessageSorts.AsynchSignal || messageSort == MessageSorts.Reply)
            {
                lineColorRGB = ResourceStrings.GetResourceString(28656);
                lineCap = ResourceStrings.GetResourceString(28655);
            }
        }

        XElement commentElement = null;
        // Compares a diagram property, read with a default, against a fixed value. When it
        // matches, no message label is built.
        var isSymbol = CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(28615), ResourceStrings.GetResourceString(27684)) == ResourceStrings.GetResourceString(27686);
        if (connectorMessage != null && !isSymbol)
        {
            var properties = connector.GetPropertyValues(ResourceStrings.GetResourceString(27680));
            var subPropValues = properties.GetSubPropValues(ResourceStrings.GetResourceString(27695));
            // The label is built when the sub-property is absent or equals that same value; any
            // other arrow style suppresses it.
            if (!subPropValues.TryGetValue(ResourceStrings.GetResourceString(27691), out var arrowStyle)
                || arrowStyle == ResourceStrings.GetResourceString(27686))
            {
                commentElement = BuildMessageLabel(connectorMessage, lineLeft, lineTop, lineRight, lineBottom, isSelfConnector);
            }
        }

        XElement connectorElement = new XElement(ResourceStrings.GetResourceString(27918)
            , new XAttribute(ResourceStrings.GetResourceString(27912), connector.Identifier.Id)
            , new XAttribute(ResourceStrings.GetResourceString(27869), ResourceStrings.GetResourceString(27915) + connector.UmlType.ToString())
            );

        // The -1 and empty-string arguments are passed through to the list-based overload
        // unchanged. commentElement may be null, and XContainer.Add ignores null, so no label node
        // appears then.
        var polyline = BuildConnectorElement(coordinateList, false, string.Empty, lineColorRGB, null, lineCap, string.Empty, -1);
        polyline.Add(BuildLabelElements(connector, coordinateList, null));
        connectorElement.Add(polyline);
        connectorElement.Add(commentElement);
        return connectorElement;
    }

    /// <summary>
    /// Returns null when no label text results, so the caller adds nothing.
    /// </summary>
    private XElement BuildMessageLabel(IMyMessage connectorMessage, long lineLeft, long lineTop, long lineRight, long lineBottom, bool isSelfConnector)
    {
        var lineLabel = string.Empty;
        var argumentDisplay = CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(27703), ResourceStrings.GetResourceString(27684));
        // Arguments are hidden only when the display property equals the value also used as its
        // default, so an unset property hides them. Passing null into string.Format then renders
        // that slot empty.
        var hideArguments = argumentDisplay == ResourceStrings.GetResourceString(27684);
        var messageAsOperation = connectorMessage.Signature as IMyOperation;
        var messageAsSignal = connectorMessage.Signature as IMySignal;
        var separator = ResourceStrings.GetResourceString(27655);
        var arguments = string.Join(separator, connectorMessage.Arguments.Select(DelegateCache.Instance.GetValueString));

        if (messageAsOperation != null)
        {
            // Explicit message arguments take priority. Only when they are blank does the display
            // setting choose parameter types, full signatures or names; any other setting leaves
            // them blank.
            if (string.IsNullOrWhiteSpace(arguments))
            {
                if (argumentDisplay == ResourceStrings.GetResourceString(27686))
                {
                    arguments = string.Join(separator, messageAsOperation.OwnedParameters.Select(DelegateCache.Instance.GetParameterType));
                }
                else if (argumentDisplay == ResourceStrings.GetResourceString(27650))
                {
                    arguments = string.Join(separator, messageAsOperation.OwnedParameters.Select(DelegateCache.Instance.GetParameterSignature));
                }
                else if (argumentDisplay == ResourceStrings.GetResourceString(27660))
                {
                    arguments = string.Join(separator, messageAsOperation.OwnedParameters.Select(DelegateCache.Instance.GetParameterName));
                }
            }

            var returnTypeDisplay = CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(27662), ResourceStrings.GetResourceString(27684));
            var returnType = ContentExtensions.TypeString(messageAsOperation);
            // The suffix appears only when the return type differs from one specific value and the
            // return-type display setting is not the default.
            var returnTypeSuffix = returnType != ResourceStrings.GetResourceString(27749) && returnTypeDisplay != ResourceStrings.GetResourceString(27684)
                ? ResourceStrings.GetResourceString(27746) + returnType
                : string.Empty;

            lineLabel = string.Format(ResourceStrings.GetResourceString(27757), messageAsOperation.Name, hideArguments ? null : arguments, returnTypeSuffix);
        }
        else if (messageAsSignal != null)
        {
            if (string.IsNullOrWhiteSpace(arguments))
            {
                // For signals with no arguments, only attributes passing IsSpecialPropertyKind
                // contribute their names.
                var attribs = messageAsSignal.OwnedAttributes.Where(DelegateCache.Instance.IsSpecialPropertyKind).Select(DelegateCache.Instance.GetPropertyName);
                arguments = string.Join(separator, attribs);
            }
            lineLabel = string.Format(ResourceStrings.GetResourceString(27761), messageAsSignal.Name, hideArguments ? null : arguments);
        }
        else if (!string.IsNullOrWhiteSpace(connectorMessage.Name))
        {
            if (string.IsNullOrWhiteSpace(arguments))
            {
                // An unsignatured message must have a name; its fallback arguments come from the
                // first matching tagged value, which may be null.
                arguments = connectorMessage.GetTaggedValueByName(ResourceStrings.GetResourceString(27770)).Select(DelegateCache.Instance.GetTaggedValueOption).FirstOrDefault();
            }
            lineLabel = string.Format(ResourceStrings.GetResourceString(27761), connectorMessage.Name, hideArguments ? null : arguments);
        }

        // The three tagged-value overrides run in order. A label value replaces the text, a
        // property value then replaces that, and an attribute value is prefixed to whatever
        // remains.
        var labelValue = connectorMessage.GetTaggedValueByName(ResourceStrings.GetResourceString(27742)).Select(DelegateCache.Instance.GetTaggedValueLabel).FirstOrDefault();
        if (!string.IsNullOrWhiteSpace(labelValue))
        {
            lineLabel = ResourceStrings.GetResourceString(27826) + labelValue + ResourceStrings.GetResourceString(27836);
        }
        var propertyValue = connectorMessage.GetTaggedValueByName(ResourceStrings.GetResourceString(27839)).Select(DelegateCache.Instance.GetTaggedValueProperty).FirstOrDefault();
        if (!string.IsNullOrWhiteSpace(propertyValue))
        {
            lineLabel = ResourceStrings.GetResourceString(27826) + propertyValue + ResourceStrings.GetResourceString(27836);
        }
        var attributeValue = connectorMessage.GetTaggedValueByName(ResourceStrings.GetResourceString(27804)).Select(DelegateCache.Instance.GetTaggedValueAttribute).FirstOrDefault();
        if (!string.IsNullOrWhiteSpace(attributeValue))
        {
            lineLabel = attributeValue + ResourceStrings.GetResourceString(27901) + lineLabel;
        }

        if (string.IsNullOrWhiteSpace(lineLabel))
            return null;

        var labelPrefix = string.Empty;
        // The anchor is the midpoint raised by 5; long division truncates toward zero. Example:
        // left 145, right 325, top -20, bottom -60 gives (235,-45).
        long labelX = (lineLeft + lineRight) / 2;
        long labelY = (lineTop + lineBottom) / 2 - 5;

        if (isSelfConnector)
        {
            // Moves the label 45 units right, clear of the 40-unit self loop, and 7 down.
            labelX += 45;
            labelY += 7;
            labelPrefix = ResourceStrings.GetResourceString(27896);
        }
        // Registers the anchor so the overall diagram bounds include the label.
        BoundsTracker.UpdateBounds(labelX, labelY);

        // The position attribute is formatted from labelX and labelY; the message text becomes the
        // element's content.
        return new XElement(ResourceStrings.GetResourceString(27850), new XAttribute(ResourceStrings.GetResourceString(27863), labelPrefix), new XAttribute(ResourceStrings.GetResourceString(27869), ResourceStrings.GetResourceString(27867)),
            new XAttribute(ResourceStrings.GetResourceString(27945), string.Format(ResourceStrings.GetResourceString(27955), labelX, labelY)),
            lineLabel
            );
    }

    #endregion
}
