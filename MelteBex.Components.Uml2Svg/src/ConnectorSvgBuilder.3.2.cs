/*
 * Builds the SVG group for a message connector between two lifeline-like nodes. It resolves the
 * connector's first two named ends to graph nodes and takes the endpoint positions from tagged
 * values, falling back to the node centres. It picks the dash pattern and arrowhead from the
 * message sort and can compose a text label from the message signature and tagged overrides. The
 * point list drives both the line and the label placement: it is passed to BuildConnectorSvg and
 * BuildConnectorElements, and the label position is reported to DiagramGenerator.ConsiderPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Configuration;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.Components.Uml2Svg.Features.Compartments;
using MelteBex.Components.Uml2Svg.Features.Interactions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.DiagramInterchange.Shapes;
using MelteBex.DataModels.MyUml.Uml2.Activities;
using MelteBex.DataModels.MyUml.Uml2.Activities.Extensions;
using MelteBex.DataModels.MyUml.Uml2.Activities.ExtraStructuredActivities;
using MelteBex.DataModels.MyUml.Uml2.AssociationClasses;
using MelteBex.DataModels.MyUml.Uml2.CollaborationOccurrences;
using MelteBex.DataModels.MyUml.Uml2.Collaborations;
using MelteBex.DataModels.MyUml.Uml2.Commonalities;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ComponentStructures;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Dependencies;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.InvocationActions;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.StateMachines.Extensions;
using MelteBex.DataModels.MyUml.Uml2.UseCases;
using Microsoft.Extensions.Logging;
using static MelteBex.Components.Uml2Svg.Extensions.CoordinateExtensions;
using static MelteBex.Components.Uml2Svg.Extensions.ContentExtensions;

internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
	/// <summary>
	/// Returns null unless two graph nodes resolve; otherwise returns a "g" element holding the
	/// line and, when one is built, the label text.
	/// </summary>
	public XElement BuildMessageConnector( IMyConnector messageLink )
	{
		XElement lineElement = null;

		var ends = messageLink.Ends.OfType<IConnectionEnd>();
		var sources = ends.Select(end => end.Source).OfType<IMyNamedElement>().ToList();
		var graphNodes = sources.Select(source => FindGraphNodeByElement(source)).ToList();

		// Indexing [0] and [1] needs the connector to resolve to at least two named ends; with
		// fewer, it returns null.
		var sourceNode = graphNodes.Count < 2 ? null : graphNodes[0];
		if (sourceNode == null || graphNodes[1] == null)
			return null;

		var sourceLeft = messageLink.GetTaggedValueByName(Constants.ES_START).Select(tag => tag.Value).FirstOrDefault();
		var sourceRight = messageLink.GetTaggedValueByName(Constants.ES_END).Select(tag => tag.Value).FirstOrDefault();

		var destLeft = messageLink.GetTaggedValueByName(Constants.ES_DEST_START).Select(tag => tag.Value).FirstOrDefault();
		var destRight = messageLink.GetTaggedValueByName(Constants.ES_DEST_END).Select(tag => tag.Value).FirstOrDefault();


		// long.Parse throws on a tag value that is not an integer. Offsets are negated, so a tag
		// of 30 yields a y of -30.
		long sourcePosX = sourceLeft == null ? 0 : long.Parse(sourceLeft);
		long sourceOffset = sourceRight == null ? 0 : -long.Parse(sourceRight);

		long destPosX = destLeft == null ? 0 : long.Parse(destLeft);
		long destOffset = destRight == null ? 0 : -long.Parse(destRight);
		

		// If either x position is missing or zero, both are recomputed from node centres, source
		// shifted 5 right and destination 5 left. For example, Left 100 and Width 60 give a source
		// x of 135. The tagged offsets are kept either way.
		if (sourcePosX == 0 || destPosX == 0)
		{
			var sourceGraphNode = graphNodes[0];
			var destGraphNode = graphNodes[1];

			sourcePosX = 5 + sourceGraphNode.Left + sourceGraphNode.Width() / 2;
			destPosX = -5 + destGraphNode.Left + destGraphNode.Width() / 2;
		}

		var pointList = new List<Tuple<long, long>>() { Tuple.Create(sourcePosX, sourceOffset)};

		// A self link is detected by equal Guids on the first two ends. It adds two points 40 to
		// the right to draw a loop. For example, x 135 and offsets -30 and -50 give (135,-30),
		// (175,-30), (175,-50) and then the destination point.
		var isSelfLink = 	sources.Count > 1 &&
							sources[0].Guid == sources[1].Guid;
		if (isSelfLink)
		{
			pointList.Add(Tuple.Create(sourcePosX + 40, sourceOffset));
			pointList.Add(Tuple.Create(sourcePosX + 40, destOffset));
		}

		pointList.Add(Tuple.Create(destPosX, destOffset));

		// The default is a solid line with a plain arrowhead. Asynchronous sorts switch to an open
		// arrowhead, and creation and reply sorts also become dashed.
		var lineStrokeDasharray = "";
		var lineMarkerEnd = "url(#arrowheadPlain)";

		var message = messageLink.OwnedElements.OfType<IMyMessage>().FirstOrDefault();
		if (message != null)
		{
			if (message.MessageSort == MessageSorts.AsynchCall
				|| message.MessageSort == MessageSorts.AsynchSignal)
			{
				lineMarkerEnd = "url(#arrowheadOpen)";
			}
			else if (message.MessageSort == MessageSorts.Creation || message.MessageSort == MessageSorts.Reply)
			{
				lineStrokeDasharray = "3, 5";
				lineMarkerEnd = "url(#arrowheadOpen)";
			}
		}

		XElement lineLabelElement = null;
		// Under the alternative syntax setting no label is built at all.
		bool isAlternativeSyntax = Diagram.GetPropertyValue(Constants.Beta, Constants.COMMAND) == Constants.ALTERNATIVE;

		if (message != null && !isAlternativeSyntax )
		{
			var predefinedProperties = messageLink.GetPropertyValues(Constants.PREDEFINED_PROPERTIES);
			var subProperties =  predefinedProperties.GetSubPropValues(Constants.ARGUMENTS);
			// The label is hidden only when the SHOW sub-property exists and differs from
			// ALTERNATIVE. If it is absent, the label shows.
			var labelIsHidden = subProperties.TryGetValue(Constants.SHOW, out var show) && show != Constants.ALTERNATIVE;

			if (!labelIsHidden)
			{
				string signatureDisplay = string.Empty;

				var showTypes = Diagram.GetPropertyValue(Constants.TYPES, Constants.COMMAND);
				// When hideArguments is true, the parentheses are rendered empty whatever
				// argumentList holds.
				var hideArguments = showTypes == Constants.COMMAND;

				// Explicit message argument names take precedence. Parameters, attributes or tags
				// are used only when this list is blank.
				string argumentList = string.Join(", ", message.Arguments.Select(a => a.Name));

				switch (message.Signature)
				{
					case IMyOperation operation:
						if (string.IsNullOrWhiteSpace(argumentList))
						{
							if (showTypes == Constants.ALTERNATIVE)
							{
								argumentList = string.Join(", ", operation.OwnedParameters.Select(p => p.Type?.Name));
							}
							else if (showTypes == Constants.ARGUMENTS_SIGNATURE)
							{
								argumentList = string.Join(", ", operation.OwnedParameters.Select(p => p.GetInlineName()));
							}
							else if (showTypes == Constants.ARGUMENTS_NAMES)
							{
								argumentList = string.Join(", ", operation.OwnedParameters.Select(p => p.Name));
							}
						}

						var predefVisibility = Diagram.GetPropertyValue(Constants.VISIBILITY, Constants.COMMAND);
						var operationType = operation.TypeString();
						string operationVisibility;
						// A visibility suffix is added only for operations of type "Create" while
						// the visibility property equals COMMAND.
						if (operationType == "Create" && predefVisibility == Constants.COMMAND)
						{
							operationVisibility = Constants.PRIVATE_OPERATION + operationType;
						}
						else
						{
							operationVisibility = string.Empty;
						}

						signatureDisplay = $"{operation.Name}({(hideArguments ? null : argumentList)}) {operationVisibility}";
						break;
					case IMySignal signal:
						if (string.IsNullOrWhiteSpace(argumentList))
						{
							// Signals fall back to the names of their non-static attributes.
							argumentList = String.Join(", ", signal.OwnedAttributes.Where(p=>p.IsStatic == false).Select(p => p.Name));
						}

						signatureDisplay = $"{signal.Name}({(hideArguments ? null : argumentList)})";
						break;
						
					default:
						// An unnamed message with no operation or signal signature leaves the
						// display empty. It gets a label only if the tagged values below supply
						// one.
						if (!string.IsNullOrWhiteSpace(message.Name))
						{
							if (string.IsNullOrWhiteSpace(argumentList))
								argumentList = message.GetTaggedValueByName(Constants.ARGUMENT).Select(tag => tag.Value).FirstOrDefault();
							signatureDisplay = $"{message.Name}({(hideArguments ? null : argumentList)})";
						}
						break;
				}

				// Overrides apply in order. The alternative signature replaces the UI signature,
				// and the label prefix is prepended last to whichever text survives.
				string signatureName = message.GetTaggedValueByName(Constants.UI_SIGNATURE).Select(tag => tag.Value).FirstOrDefault();
				if (!string.IsNullOrWhiteSpace(signatureName))
				{
					signatureDisplay = Constants.UI_SIGNATURE_PREFIX + signatureName + Constants.UI_SIGNATURE_SUFFIX;
				}
				string alternativeSignatureName = message.GetTaggedValueByName(Constants.UI_SIGNATURE_ALTERNATIVE).Select(tag => tag.Value).FirstOrDefault();
				if (!string.IsNullOrWhiteSpace(alternativeSignatureName))
				{
					signatureDisplay = Constants.UI_SIGNATURE_PREFIX + alternativeSignatureName + Constants.UI_SIGNATURE_SUFFIX;
				}
				string labelPrefix = message.GetTaggedValueByName(Constants.LABEL_PREFIX).Select(tag => tag.Value).FirstOrDefault();
				if (!string.IsNullOrWhiteSpace(labelPrefix))
				{
					signatureDisplay = labelPrefix + Constants.LABEL_PREFIX_SEPARATOR + signatureDisplay;
				}

				// The label sits at the midpoint, raised by 5. For example, x values 135 and 235
				// and offsets -30 and -50 give (185, -45). A self link moves it 45 right and 7
				// down and records a rotate(90) value in the rotation attribute, while the
				// transform attribute carries only the translation.
				if (!string.IsNullOrWhiteSpace(signatureDisplay))
				{
					var transformVal = "";
					var translationX = (sourcePosX + destPosX) / 2;
					var translationY = (sourceOffset + destOffset) / 2 - 5;
					if (isSelfLink)
					{
						translationX = translationX + 45;
						translationY = translationY + 7;
						transformVal = "rotate(90)";
					}
					DiagramGenerator.ConsiderPoint(translationX, translationY);

					lineLabelElement = new XElement("text",
						new XAttribute(Constants.LABEL_ROTATION_ATTRIBUTE, transformVal),
						new XAttribute("class", Constants.MESSAGE_LABEL_CLASS),
						new XAttribute("transform", $"translate({translationX},{translationY})"),
						signatureDisplay);
				}
			}
		}

		// The group id is the connector Guid, and its class is derived from the connector's
		// UmlType.
		var link = new XElement("g",
				new XAttribute("id", messageLink.Guid),
				new XAttribute("class", "MyUmlLink_" +  messageLink.UmlType.ToString())
			);

		lineElement = BuildConnectorSvg(pointList, false, string.Empty, lineStrokeDasharray, null, lineMarkerEnd, string.Empty, -1);
		lineElement.Add(BuildConnectorElements(messageLink, pointList, null));
		link.Add(lineElement);
		// XElement.Add ignores null content, so when no label was built the group holds only the
		// line.
		link.Add(lineLabelElement);
		return link;
	}
}
