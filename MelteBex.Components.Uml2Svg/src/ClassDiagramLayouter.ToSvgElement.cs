using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using MelteBex.Components.ConfigurationStore;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.ActivityPartitions;
#endif
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;
using SkiaSharp;

internal partial class ClassDiagramLayouter: DiagramConverterBase {
    /// <summary>
    /// Builds the SVG for one graph node. It returns null when the node or its element is missing,
    /// when the template yields nothing, or for a pin not drawn under its owner. The node's area is
    /// recorded in BoundsTracker.
    /// </summary>
    public XElement ToSvgElement(IMyGraphNode node) {
        XElement result = null;
        try {
            if ( node != null && node.Element != null ) {
                ClassifierOwnerMatcher matcher = new ClassifierOwnerMatcher();
                matcher.Classifier = node.Element;

                List<XAttribute> attributes = BuildAttributes(node);
                // A null template result skips all drawing and bounds tracking, and the method
                // returns null.
                XElement svgElement = BoundsTracker.Template.RenderGraphNode(node, attributes, CurrentDiagram);
                if ( svgElement != null ) {
                    UmlEaSpecifics.AttributeSpec dbNubernation = BoundsTracker.FindShape(matcher.Classifier);
                    // Either stereotype adds the " inactive" class and changes how the node label
                    // is written.
                    var isInactiveOrFinal = (node.Element.GetStereotypeNames(ContentExtensions.StereotypeChoice.All)).Any(x => x == "Inactive" || x == "Final");

                    var elementOwner = node.Owner;

                    if ( matcher.Classifier is IMyPin ) {
                        var pinOwner = CurrentDiagram.GraphNodes.FirstOrDefault(matcher.IsOwnedByClassifier);

                        // No graph node on the diagram owning this pin is treated the same as an
                        // owner mismatch.
                        if ( pinOwner == null || ((IModelObject) ((IMyUmlElement) pinOwner).Owner).Identifier.Id != ((IModelObject) elementOwner).Identifier.Id ) {
                            // return empty without writing anything if it is not the owner of the pin...
                            // this can happen if pin nodes are referenced in DI but they are not contained by the same owner
                            return null;
                        }
                    }

                    // A null value means native drawing only. This happens whenever shape scripts
                    // are turned off.
                    ShapeScriptSvg shapeScriptHandling = BoundsTracker.EnableShapeScripts ? RenderStereotypeShape(node, dbNubernation) : null ;
                    XElement labelElement = null;
                    // Without this placeholder no label is built, and labelElement stays null for
                    // the shape-script step below.
                    XElement detailPlaceholder = svgElement.Descendants(XNamespace.Get("http://www.sparxsystems.com/profiles/FMC-EA/default#images") + "detailElement").FirstOrDefault();

                    if ( detailPlaceholder != null ) {
                        Dictionary<string, string> labelProperties = node.GetLabelProperties();
                        string segmentPosition;

                        if ( !labelProperties.TryGetValue("segment_position", out segmentPosition) || segmentPosition != "1" ) {
                            bool isPortOrStateflowOr = false;
                            {
                                if ( matcher.Classifier is IMyProperty iMyProperty ) {
                                    switch ( ((IMyPropertyExt) iMyProperty).PropertyKind ) {
                                        case PropertyKinds.Port:
#if OTHER_VERSION // PropertyKinds has no PortIoProperty
                                        case PropertyKinds.PortIoProperty:
#endif
                                            isPortOrStateflowOr = true;
                                            break;
                                    }
                                    
                                }
                            }
                            // Ports, pins and port-kind properties get a floating label placed
                            // around the node. Everything else gets a detail label at the node's
                            // label offset.
                            if ( matcher.Classifier is IMyPort || matcher.Classifier is IMyPin || isPortOrStateflowOr ) {
                                long internalAttributeX = labelProperties.GetValueInt("internalLabelOffsetX", 0);
                                long internalAttributeY = labelProperties.GetValueInt("internalLabelOffsetY", 0);
                                // The label box is widened by 4 beyond the stored label width.
                                int internalLabelWidth = labelProperties.GetValueInt("labelWidth", 0) + 4;
                                int internalLabelHeight = labelProperties.GetValueInt("labelHeight", 0);
                                // Both stored offsets being zero means no saved position, so the
                                // label is placed from the side its connections attach to. This
                                // test runs before the sequence-diagram shift below, so it sees
                                // only the stored offsets.
                                bool isRelative = internalAttributeX == 0 && internalAttributeY == 0;

                                if ( CurrentDiagram.DiagramType == DiagramTypes.Sequence ) {
                                    // In sequence diagrams the label is offset from the lifeline's
                                    // top rather than the node's.
                                    internalAttributeY += node.LifeLineTop();
                                }

                                int labelRot = labelProperties.GetValueInt("label_rot", 0);
                                // label_rot counts quarter turns, pivoting at the label's
                                // lower-left corner. For example, 1 with height 14 gives
                                // "rotate(90, 0,14)".
                                string transform = labelRot == 0 ? string.Empty : $"rotate({labelRot*90}, 0,{internalLabelHeight})";

                                if ( isRelative ) {
                                    // Offsets stay unchanged for any side not listed. The
                                    // orientation is read only in the rotated End and Edge cases.
                                    switch(ResolveConnectionSides(node, out var orientation)) {
                                        case GeometryHelpers.Side.End:
                                            if ( labelRot == 0 ) {
                                                // Integer division centres the label under the node.
                                                // For example, with port width 20 and label width
                                                // 34: 3 + (20-34)/2 = -4. A non-port of width 20
                                                // moves 23 to the right.
                                                internalAttributeX +=
                                                    isPortOrStateflowOr ?
                                                        3 + (node.Width() - internalLabelWidth)/2 :
                                                        3 + node.Width();
                                                // Port labels sit a full label height above. Other
                                                // labels are roughly centred on the top edge.
                                                internalAttributeY += isPortOrStateflowOr ? -internalLabelHeight : -1 - internalLabelHeight/2;
                                            } else {
                                                internalAttributeX += orientation == GeometryHelpers.Side.Start ? -1 + node.Width()/2 : node.Width()/2 + internalLabelHeight;
                                                if(isPortOrStateflowOr) internalAttributeX -=3;
                                                internalAttributeY += isPortOrStateflowOr ? -2*internalLabelHeight + node.Height() : -node.Height();
                                            }
                                            break;
                                        case GeometryHelpers.Side.Edge:
                                            if ( labelRot == 0 ) {
                                                internalAttributeX += 3 + (node.Width() - internalLabelWidth)/2;
                                                internalAttributeY += isPortOrStateflowOr ? 3 + node.Height() : 6 + internalLabelHeight;
                                            } else {
                                                internalAttributeX += orientation == GeometryHelpers.Side.Start ? -1 + node.Width()/2 : node.Width()/2 + internalLabelHeight;
                                                if(isPortOrStateflowOr) internalAttributeX -=3;
                                                internalAttributeY += isPortOrStateflowOr ? internalLabelWidth + internalLabelHeight : internalLabelWidth;
                                            }
                                            break;
                                        case GeometryHelpers.Side.Start:
                                            if ( labelRot == 0 ) {
                                                internalAttributeX += isPortOrStateflowOr ? 3 + node.Width() - internalLabelWidth : 5 + node.Width()/2 - internalLabelWidth;
                                                internalAttributeY += 3 + node.Height();
                                            } else {
                                                if(isPortOrStateflowOr) internalAttributeX -=3;
                                                internalAttributeY += internalLabelWidth;
                                            }
                                            break;
                                        case GeometryHelpers.Side.Center:
                                            if ( labelRot == 0 ) {
                                                internalAttributeX += isPortOrStateflowOr ? 3 : 10 + node.Width()/2;
                                                internalAttributeY += 3 + node.Height();
                                            } else {
                                                internalAttributeX += node.Width() + internalLabelHeight;
                                                internalAttributeY += internalLabelWidth;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                } else {
                                    // Stored positions get only a small nudge so the text clears
                                    // the border.
                                    if ( labelRot == 0 ) {
                                        internalAttributeX += isPortOrStateflowOr ?
                                            2 :
                                            -1;

                                        internalAttributeY += 1;
                                    } else {
                                        internalAttributeX += internalLabelHeight + 1;
                                        internalAttributeY += isPortOrStateflowOr ? 
                                            internalLabelWidth-20 :
                                            (CurrentDiagram.DiagramType == DiagramTypes.Sequence) ? internalLabelWidth/2 : internalLabelWidth - node.Height();
                                    }
                                }

                                labelElement = new XElement("g",
                                    new XAttribute("width", internalLabelWidth),
                                    new XAttribute("height", internalLabelHeight),
                                    new XAttribute("transform", string.Format("translate({0}, {1}){2}", internalAttributeX, internalAttributeY, transform)),
                                    new XAttribute("class", "label"),
                                    new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "foreignObject",
                                        new XAttribute("class", "label"), new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "div",
                                            new XAttribute("class", "divLabel"), node.XLabelString())));

                                // Both corners of the label go into the tracked area in diagram
                                // coordinates, so labels outside the node still enlarge the drawn
                                // area.
                                BoundsTracker.UpdateBounds(node.Left() + internalAttributeX, node.Top() + internalAttributeY);
                                BoundsTracker.UpdateBounds(node.Left() + internalAttributeX + internalLabelWidth, node.Top() + internalAttributeY + internalLabelHeight);
                            } else {

                                // Detail labels use the node's own label offset, shifted 4 left,
                                // with the box 2 wider and 15 taller than stored.
                                long detailX = node.LabelOffsetX(labelProperties) - 4;
                                long detailY = node.LabelOffsetY(labelProperties);
                                int detailWidth = labelProperties.GetValueInt("labelWidth", 0) + 2;
                                int detailHeight = labelProperties.GetValueInt("labelHeight", 0) + 15;

                                // An activity parameter node with no stored Y offset gets its
                                // detail just below the node, 2 units under the bottom edge.
                                if ( matcher.Classifier is IMyActivityParameterNode && detailY == 0L ) {
                                    detailY = node.Height() + 2;
                                }

                                int detailRotation = labelProperties.GetValueInt("label_rot", 0);

                                // Rotated details pivot at half the width and twice the height.
                                // For example, width 40 and height 20 give "rotate(90, 20,40)".
                                string rotateTransform = detailRotation == 0 ? string.Empty : string.Format("rotate({0}, {1},{2})", detailRotation*90, detailWidth/2, detailHeight*2);

                                labelElement = new XElement("g",
                                    new XAttribute("width", detailWidth),
                                    new XAttribute("height", detailHeight),
                                    new XAttribute("transform", string.Format("translate({0}, {1}){2}", detailX, detailY, rotateTransform)),
                                    new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "foreignObject",
                                        new XAttribute("class", "detail"), new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "div",
                                            new XAttribute("class", "divDetail"), node.XLabelString())));

                                BoundsTracker.UpdateBounds(node.Left() + detailX, node.Top() + detailY);
                                BoundsTracker.UpdateBounds(node.Left() + detailX + detailWidth, node.Top() + detailY + detailHeight);
                            }
                        }

                        // When segment_position is "1", labelElement is still null here. Replacing
                        // with null removes the placeholder and leaves no label in its place.
                        detailPlaceholder.ReplaceWith(labelElement);
                    }

                    // Everything in this block fills the template's native drawing. It is skipped
                    // when a shape script replaces the native shape entirely.
                    if ( shapeScriptHandling == null || shapeScriptHandling.DrawNativeShape ) {
                        XElement labelDiv = svgElement.Descendants(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "div").FirstOrDefault(x => x.Attributes("class").Any(y => y.Value == "divLabel"));
                        #region "Generalize and LeafSpecification"
                        if ( labelDiv != null ) {
                            string returntype = node.Generalizes();
                            if ( string.IsNullOrEmpty(returntype) ) {
                                labelDiv.Remove();
                            } else {
                                labelDiv.Add(returntype);
                            }
                        }
                        #endregion

                        #region "DetailsLabel"

                        XElement detailDiv = svgElement.Descendants(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "div").FirstOrDefault(x => x.Attributes("class").Any(y => y.Value == "divDetail"));
                        if ( detailDiv != null ) {
                            var fLogic = node.GetRootLeafSpecification();
                            // Interfaces never show detail text, even when a leaf specification
                            // exists.
                            if ( string.IsNullOrEmpty(fLogic) || matcher.Classifier is IMyInterface ) {
                                detailDiv.Remove();
                            } else {
                                detailDiv.Add(fLogic);
                            }
                        }
                        #endregion

                        #region "Operation flag for UseCase Extentions"
                        var isLmsDocGen = elementOwner.GetPropertyValue("Diagram.DiagramOwner", ResourceStrings.GetResourceString(30699)) == "true";

                        // The list is comma-separated with empty entries dropped. A missing
                        // property gives an empty list, and then ports and operations can be
                        // listed.
                        string[] visibleCompartments = ((IMyUmlElement) CurrentDiagram).GetPropertyValue("Diagram.VIS", "").Split(new []{','}, StringSplitOptions.RemoveEmptyEntries);
                        AppendClassMembers(svgElement, node, isLmsDocGen);
                        AppendOperations(svgElement, node, isLmsDocGen);
                        AppendFeatures(svgElement, node, isLmsDocGen);
                        // The state count returned here sets where the first region starts in the
                        // regions block further down, so this call must stay ahead of it.
                        int stateCount = WriteStateContents(svgElement, node);
                        WriteInstanceSpecification(svgElement, node);
                        WriteNodeLabel(svgElement, node, isInactiveOrFinal);
                        LayoutCompartments(svgElement, node, visibleCompartments);
                        WriteConstraintsLabel(svgElement, node);
                        RefreshNameLabel(svgElement, node);
                        WriteDocumentationNote(svgElement, node);
                        IMyUseCase useCase = matcher.Classifier as IMyUseCase;

                        XElement extensionPointsElement = svgElement.Descendants().FirstOrDefault(dec => dec.Name.LocalName == "extensionPoint");
                        if ( useCase != null && extensionPointsElement != null ) {
                            // Ordinal sorting keeps the order independent of culture, as with the
                            // other lists here.
                            List<string> extensionPoints = (from x in useCase.ExtensionPoints select x.Name).OrderBy(x => x, StringComparer.Ordinal).ToList();

                            if ( extensionPoints.Count > 0 ) {
                                extensionPointsElement.Add(new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "header", "Extension Points"));
                                foreach ( var extensionPoint in extensionPoints ) {
                                    extensionPointsElement.Add(new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "hr"));

                                    extensionPointsElement.Add(new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "div",
                                        new XAttribute("class", "item"), extensionPoint));
                                }
                            } else {
                                // With no extension points, the placeholder's parent is removed,
                                // so the whole section disappears rather than showing an empty
                                // header.
                                extensionPointsElement.Parent.Remove();
                            }
                        }
                        #endregion

                        #region Children XD-Codes

                        MelteBex.DataModels.MyUml.Uml2.ICommonalities.IDiagramOwner diagramOwner = matcher.Classifier as MelteBex.DataModels.MyUml.Uml2.ICommonalities.IDiagramOwner;
                        if ( diagramOwner != null && diagramOwner.HasCompositeDiagram && diagramOwner.CompositeDiagram != null ) {
                            string diagramId = ((IModelObject) diagramOwner.CompositeDiagram).Identifier.Id;

                            // No link is made to the diagram being drawn, so a node never links to
                            // its own diagram.
                            if ( ((IModelObject) CurrentDiagram).Identifier.Id != diagramId ) {
                                bool linkAdded = false;
                                XElement drillTarget = svgElement.Descendants().FirstOrDefault(x => x.Name.LocalName == "rect");

                                if ( drillTarget != null && !string.IsNullOrEmpty(diagramId) ) {
                                    var drillMode = node.GetTaggedValueByName("DrillMode").Select(tv => tv.Value).FirstOrDefault();

                                    // A ModelNotNavigable attribute forces the first mode below,
                                    // whatever the DrillMode tag says.
                                    if ( attributes.Any(x => x.Name == "ModelNotNavigable") ) {
                                        drillMode = ResourceStrings.GetResourceString(30444);
                                    }

                                    if ( drillMode == ResourceStrings.GetResourceString(30444) ) {
                                        XElement diagramLink = CreateNodeElement(node, diagramId, false);
                                        string drillSize = node.GetTaggedValueByName(ResourceStrings.GetResourceString(29798)).Select(DelegateCache.Instance.SelectTagDescription).FirstOrDefault();

                                        // For these drill sizes the link covers the whole node
                                        // plus 6 units in each direction.
                                        if ( diagramLink != null && (drillSize == ResourceStrings.GetResourceString(29761) || drillSize == ResourceStrings.GetResourceString(29769)) ) {
                                            diagramLink.Attribute(ResourceStrings.GetResourceString(30510)).SetValue(node.Width() + 6L);
                                            diagramLink.Attribute(ResourceStrings.GetResourceString(30516)).SetValue(node.Height() + 6L);
                                        }

                                        drillTarget.Add(diagramLink);
                                        linkAdded = true;
                                    } else if ( drillMode == "Always" ) {
                                        XElement diagramLink = CreateNodeElement(node, diagramId, true);
                                        // In the "Always" mode, the first rect is replaced by a
                                        // half-size copy of the linked diagram, inset by 9.
                                        XElement scaledLink = new XElement(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "svg", new XAttribute("transform", "scale(0.5),translate(9,9)"),
                                            diagramLink);

                                        drillTarget.ReplaceWith(scaledLink);
                                        linkAdded = true;
                                    }
                                }

                                // The icon is the fallback when no link was placed. It is left off
                                // for the two excluded types and for nodes carrying a stereotype
                                // attribute.
                                if ( !linkAdded ) {
                                    string drillIcon = node.GetTaggedValueByName(ResourceStrings.GetResourceString(29838)).Select(DelegateCache.Instance.SelectTagSummary).FirstOrDefault();

                                    if ( drillIcon == ResourceStrings.GetResourceString(30444)
                                         && ((IMyUmlElement) matcher.Classifier).UmlType != AllUmlTypes.InteractionUse
                                         && ((IMyUmlElement) matcher.Classifier).UmlType != AllUmlTypes.Interaction
                                         && !attributes.Exists(DelegateCache.Instance.IsStereotypeAttribute) ) {
                                        long iconX = node.Width() - 25L;
                                        long iconY = CurrentDiagram.DiagramType == DiagramTypes.Sequence ? node.LifeLineElementHeight() - 8 : node.Height() - 15L;

                                        // This type moves the icon 10 left and 8 up from the
                                        // lower-right corner.
                                        if ( ((IMyUmlElement) matcher.Classifier).UmlType == AllUmlTypes.UseCase ) {
                                            iconX -= 10L;
                                            iconY -= 8L;
                                        }

                                        XElement drillIconElement = new XElement(ResourceStrings.GetResourceString(29894),
                                            new XAttribute(MelteBex.Components.Uml2Svg.DiagramGenerator.XLinkNs + ResourceStrings.GetResourceString(29903), ResourceStrings.GetResourceString(29907)),
                                            new XAttribute(ResourceStrings.GetResourceString(30515), string.Format(ResourceStrings.GetResourceString(29993), iconX, iconY)));
                                        svgElement.Add(drillIconElement);
                                    }
                                }
                            }
                        } else {
                            // Nodes that own no composite diagram can still link a child diagram.
                            // The link goes into the first polygon that carries a ref attribute.
                            string formLink = matcher.Classifier.GetChildDiagramOfUmlDiagramElement();
                            if ( !string.IsNullOrEmpty(formLink) ) {
                                XElement descendant = svgElement.Descendants("polygon").FirstOrDefault(DelegateCache.Instance.ElementHasRefAttribute);

                                if ( descendant != null ) {
                                    XElement icon = CreateNodeElement(node, formLink, false);
                                    descendant.Add(icon);
                                }
                            }
                        }
                        #endregion

                        // Regions are laid out in reverse of their owned order.
                        List<IMyRegion> regions = (from pp in ((IMyUmlElement) matcher.Classifier).OwnedElements.OfType<IMyRegion>()
                            select pp).Reverse().ToList();

                        if ( regions.Count > 0 ) {
                            string text = "";
                            int labelOffset = 5;
                            int regionTop;
                            switch ( ((IMyUmlElement) matcher.Classifier).UmlType ) {
                                case AllUmlTypes.Activity:
                                case AllUmlTypes.State:
                                    text = string.Empty;
                                    // Tops for these types start below the state lines. For
                                    // example, 3 states give 3*12+6+27 = 69, and 0 states give 27.
                                    regionTop = (stateCount > 0 ? stateCount * 12 + 6 : 0) + 27;
                                    break;
                                case AllUmlTypes.CombinedFragment:
                                    labelOffset = 24;
                                    regionTop = 0;
                                    break;
                                case AllUmlTypes.ConditionalNode:
                                case AllUmlTypes.LoopNode:
                                    regionTop = 35;
                                    break;
                                case AllUmlTypes.StateMachine:
                                    text = string.Empty;
                                    regionTop = 26;
                                    break;
                                default:
                                    regionTop = 0;
                                    break;
                            }

                            for ( int index = 0 ; index < regions.Count ; index++ ) {
                                IMyRegion myRegion = regions[index];
                                string name = ((IMyNamedElement) myRegion).Name;
                                int fontSize;
                                // If the tag is missing or not an integer, fontSize stays 0, and
                                // the next region starts at the same top.
                                int.TryParse(((IMyNamedElement) myRegion).GetTaggedValueByName("FontSizeInt").Select(tv => tv.Value).FirstOrDefault(), out fontSize);
                                // Every region after the first gets a separator. The first gets
                                // one only when its top is nonzero and the node has no
                                // ExpandAsWhole attribute.
                                if ( index > 0 || regionTop != 0 && !attributes.Exists(x => x.Name == "ExpandAsWhole") ) {
                                    XElement regionSeparator = new XElement("foreignObject",
                                        new XAttribute(ResourceStrings.GetResourceString(30078), 0),
                                        new XAttribute("y", regionTop),
                                        new XAttribute("width", node.Width()),
                                        new XAttribute("x", 0),
                                        new XAttribute("class", text));

                                    svgElement.Add(regionSeparator);
                                }

                                XElement regionLabel = new XElement("div",
                                    new XAttribute(ResourceStrings.GetResourceString(30031), 5),
                                    new XAttribute(ResourceStrings.GetResourceString(30025), labelOffset + regionTop),
                                    new XAttribute("class", "siteLabel"), "[" + name + "]");
                                svgElement.Add(regionLabel);

                                regionTop += fontSize;
                                // The enlarged offset of 24 applies only to the first region's
                                // label. Later labels use 5.
                                labelOffset = 5;
                                text = "http://www.w3.org/1999/xhtml";
                            }
                        }

                        XElement notePlaceholder = FindDescendantByName(svgElement, "Note");
                        if ( notePlaceholder != null ) {
                            XElement portsSection = null;

                            // Ports are listed only when POST/PRE is not a visible compartment.
                            // Ports whose Kind is None are never listed.
                            if ( !visibleCompartments.Any(vp => vp == "POST/PRE") ) {
                                IEnumerable<IMyPort> ports = ((IMyUmlElement) matcher.Classifier).OwnedElements.OfType<IMyPort>().Where(myPort => ((IMyPropertyExt) myPort).PropertyKind != PropertyKinds.None);

                                if ( ports.Any() ) {
                                    portsSection = CreateListSection("In-/Outputs", (from myPort in ports select myPort.Name).OrderBy(DelegateCache.Instance.KeepText, StringComparer.Ordinal), "portsdefinition");
                                }
                            }

                            // This runs even when the section is null, so the placeholder is
                            // always handled.
                            MergeIntoReplacement(notePlaceholder, portsSection);
                        }
                        #region BehaviorOwner

                        MelteBex.DataModels.MyUml.Uml2.ICommonalities.IBehaviorOwner iBehaviorOwner = matcher.Classifier as MelteBex.DataModels.MyUml.Uml2.ICommonalities.IBehaviorOwner;
                        if ( iBehaviorOwner != null ) {
                            var behaviorsPlaceholder = FindDescendantByName(svgElement, "Note2");
                            if ( behaviorsPlaceholder != null ) {
                                XElement behaviorsSection = null;
                                List<IMyBehavior> myBehaviors = iBehaviorOwner.OwnedBehaviors.ToList();

                                if ( myBehaviors.Any<IMyBehavior>() ) {
                                    behaviorsSection = CreateListSection("Behaviors", myBehaviors
                                        .Select(myBehavior => new
                                            {
                                                label = myBehavior is IMyActivity ? string.Concat(myBehavior.Name, " [action]") : string.Concat(myBehavior.Name, " [procedure]"),
                                                id = ((IModelObject) myBehavior).Identifier.Id
                                            })
                                        .OrderBy(x => x.label, StringComparer.Ordinal)
                                        .Select(x => new XElement("a", new XAttribute("link", x.id), x.label)), "behaviorsdefinition");
                                }
                                MergeIntoReplacement(behaviorsPlaceholder, behaviorsSection);
                            }
                        }
                        #endregion
                        #region Attributes XD-Code

                        XElement attributesPlaceholder = FindDescendantByName(svgElement, "Note3");

                        if ( attributesPlaceholder != null ) {
                            XElement attributesSection = null;
                            IEnumerable<IMyProperty> ops = ((IMyUmlElement) matcher.Classifier).OwnedElements.OfType<IMyProperty>();
                            // Only properties of kind Port are excluded, so PortIoProperty members
                            // still appear as attributes.
                            List<IMyProperty> properties = ops.Where(pro => pro.PropertyKind != PropertyKinds.Port).ToList();
                            
                            if ( properties.Any() ) {
                                attributesSection = CreateListSection("Attributes", properties.Select(pro => pro.Name).OrderBy(propertyName => propertyName, StringComparer.Ordinal), "attributesdefinition");
                            }
                            MergeIntoReplacement(attributesPlaceholder, attributesSection);
                        }
                        #endregion

                        #region OperationXD-Code
                        XElement operationsPlaceholder = FindDescendantByName(svgElement, "Note4");

                        if ( operationsPlaceholder != null ) {
                            XElement operationsSection = null;

                            // Operations are listed only when no visible compartment matches the
                            // suffix test.
                            if ( !visibleCompartments.Any(DelegateCache.Instance.EndsWithPropertySuffix) ) {
                                IEnumerable<IMyProperty> taggedProperties = ((IMyUmlElement) matcher.Classifier).OwnedElements.OfType<IMyProperty>().Where(DelegateCache.Instance.HasSpecialStereotype);
                                
                                if ( taggedProperties.Any() ) {
                                    operationsSection = CreateListSection("Operations", taggedProperties.Select(DelegateCache.Instance.TaggedNameLabel), "operationsdefinition");
                                }
                            }
                            MergeIntoReplacement(operationsPlaceholder, operationsSection);
                        }
                        #endregion
                        #region Uml2Svg For FunctionMockup XD-Codes

                        renderer.RenderLifeline(node, svgElement);
                        // FmcConnection wins over FmcBlock, so a node with both never gets block
                        // compartments.
                        if ( ((IMyUmlElement) matcher.Classifier).HasStereotype("FmcConnection", null, StringComparison.Ordinal) )
                            svgElement.SetAttributeValue("class", "FmcConnection");
                        else if ( ((IMyUmlElement) matcher.Classifier).HasStereotype("FmcBlock", null, StringComparison.Ordinal) )
                            AppendCompartments(((IModelObject) matcher.Classifier).Identifier.Id, svgElement);
                        if ( ((IMyUmlElement) matcher.Classifier).OwnedElements.Any<IMyUmlElement>(DelegateCache.Instance.HasPlainStereotype) )  {
                            if ( ((IMyUmlElement) matcher.Classifier).GetPropertyValue("VIS", null) == "yes" )
                                svgElement.Add(new XElement("g", new XAttribute("transform", string.Format("translate({0},{1})", node.Width() - 9L, node.Height() - 11L)), new XAttribute("class", "unfolded"), "..."));
                        }

                        svgElement.Add(BuildTemplateBoxes(node));
                        #endregion
                    }

                    result = svgElement;
                    if ( shapeScriptHandling != null ) {
                        if ( shapeScriptHandling.DrawNativeShape ) {
                            result.Add(shapeScriptHandling.SvgElement);

                            // SKColors.Empty means the script set no fill. This style is
                            // overwritten below when the configured shape sets any colour or size.
                            if ( shapeScriptHandling.NativeShapeFillColor != SKColors.Empty ) {
                                result.SetAttributeValue("style", string.Format("fill: rgb({0}, {1}, {2})",
                                    shapeScriptHandling.NativeShapeFillColor.Red,
                                    shapeScriptHandling.NativeShapeFillColor.Green,
                                    shapeScriptHandling.NativeShapeFillColor.Blue));
                            }

                            // labelElement may be null when no label was built, hence the
                            // null-conditional.
                            XElement shapeLabelDiv = labelElement?.Descendants(MelteBex.Components.Uml2Svg.DiagramGenerator.XHtmlNs + "div").FirstOrDefault(x => x.Attributes("class").Any(y => y.Value == "divLabel"));
                            //remove if shapeScriptHandling contains label
                            if ( shapeLabelDiv != null ) {
                                shapeLabelDiv.Remove();
                            }
                        } else {
                            // Without a native shape, the script output replaces the template's
                            // drawing. The template's attributes are copied so that the class and
                            // id written below land on the wrapper. Only ports keep their label.
                            XElement wrapper = new XElement("g", shapeScriptHandling.SvgElement);
                            wrapper.Add(result.Attributes());

                            if ( matcher.Classifier is IMyPort ) {
                                wrapper.Add(labelElement);
                            }

                            result = wrapper;

                            if ( CurrentDiagram.DiagramType == DiagramTypes.Sequence ) {
                                // AddFirst puts the lifeline rect first, so it is painted beneath
                                // the script shape.
                                result.AddFirst(new XElement("rect",
                                    new XAttribute("style", string.Format("transform: translateX({0}px); width: {1}px;", node.LifeLineTop(), node.Height())),
                                    new XAttribute("class", "cif-virtual-lifeline")) );
                            }
                        }
                    }

                    // The node's own rectangle is recorded even when a shape script replaced its
                    // drawing.
                    BoundsTracker.UpdateBounds(node.Left(), node.Top());
                    BoundsTracker.UpdateBounds(node.Right(), node.Bottom());

                    string fromState = matcher.Classifier is IMyPseudostate pseudostate ? ("pseudostate" + pseudostate.Kind) : null;
                    // The template must supply a class attribute. Otherwise this line throws, and
                    // the catch logs and rethrows the error.
                    result.Attribute("class").Value += $"{ResourceStrings.GetResourceString(27409)}{((IMyUmlElement) matcher.Classifier).UmlType}{(matcher.Classifier is IMyAction ? " action" : null)}{(isInactiveOrFinal ? " inactive" : null)}{fromState}";
                    // The id is the graph node's identifier, not the model element's.
                    result.SetAttributeValue("id", ((IModelObject) node).Identifier.Id);

                    if ( dbNubernation != null ) {
                        string style = "";
                        if ( !string.IsNullOrEmpty(dbNubernation.FillColor) ) {
                            style = style + "color:" + dbNubernation.FillColor + ";";
                        }
                        if ( !string.IsNullOrEmpty(dbNubernation.LineColor) ) {
                            style = style + "stroke:" + dbNubernation.LineColor + ";";
                        }
                        if ( dbNubernation.TextSize > 0 ) {
                            style = style + $"stroke-width:{dbNubernation.TextSize}px";
                        }
                        if ( style != "" ) {
                            result.SetAttributeValue("style", style);
                        }
                    }
                    var nodeId = ((IModelObject) node).Identifier.Id;
                    var largestNodeId = ((IModelObject) BoundsTracker.LargestNode)?.Identifier.Id;

                    // Only the node matching the tracker's largest node becomes its current
                    // element.
                    if ( nodeId == largestNodeId ) {
                        BoundsTracker.CurrentElement = svgElement;
                    }
                }
            }
        } catch ( Exception oex ) {
            // The error is logged with the graph node's id and rethrown, so callers still see the
            // failure.
            Logger.LogError(oex, "uju({id})", ((IModelObject) node).Identifier.Id);
            throw;
        }
        return result;
    }
}
