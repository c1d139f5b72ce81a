/*
 * Builds the list of XML attributes that tells the SVG renderer how to draw one diagram node. A
 * primary type attribute starts as the element's UML type name. A switch on that type may relabel
 * it and append a secondary attribute, keyed by lookup 29052, or a side attribute. After the
 * switch, four checks can each replace the whole list, so a later match wins over everything
 * before it: a detail tagged value, a stereotyped image, a stereotype metafile tagged value, and
 * the node being the generator's current node. The image check also moves the diagram generator's
 * pen, so this call has side effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Returns a fresh list on every call. The first entry is the primary type attribute unless one
    /// of the closing overrides replaced the list.
    /// </summary>
    private List<XAttribute> BuildAttributes(IMyGraphNode graphNode)
    {
        // The context holds the element so that its IsOwnedBy and IsOwnedByMember predicates can
        // later pick owning nodes on the diagram.
        var context = new ElementContext();
        context.Member = graphNode.Element;

        var content = context.Member;

        var attributes = new List<XAttribute>();

        // The attribute is kept in currentAttribute so later SetValue calls change the entry
        // already in the list. Types the switch does not handle keep this enum name and get no
        // extra attributes.
        XAttribute currentAttribute = new XAttribute(StringLookup.Lookup(28951), ((IMyNamedElementExt)content).UmlType.ToString());

        attributes.Add(currentAttribute);

        // Each case only adjusts the attributes. The switch never runs again after a relabel, so a
        // case that sets another type's name does not get that type's case logic.
        switch (((IMyNamedElementExt)content).UmlType)
        {
            case (AllUmlTypes)2:
                currentAttribute.SetValue(StringLookup.Lookup(26800));

                break;

            case (AllUmlTypes)5:
            case (AllUmlTypes)89:
            case (AllUmlTypes)126:
            case (AllUmlTypes)190:
                // XAttribute.SetValue stores an enum by its name, so these four types are labelled
                // with the name of type 133. The port handling under case 133 does not run for
                // them.
                currentAttribute.SetValue((AllUmlTypes)133);

                break;

            case (AllUmlTypes)6:
                // If the tag is missing, FirstOrDefault yields null and the comparison fails, so
                // control falls through to the stereotype check. When both match, the
                // label-and-secondary branch takes precedence.
                if (((IMyNamedElementExt)graphNode).GetTaggedValueByName(StringLookup.Lookup(30626)).Select(SelectorCache.Instance.GetTaggedValueLabel).FirstOrDefault() == StringLookup.Lookup(28998))
                {
                    currentAttribute.SetValue(StringLookup.Lookup(30704));
                    attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(26686)));
                }
                else if (((IMyNamedElementExt)content).HasStereotype(StringLookup.Lookup(26669), StringComparison.Ordinal))
                {
                    attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(26669)));
                }

                break;

            case (AllUmlTypes)7:
                currentAttribute.SetValue((AllUmlTypes)77);

                break;

            case (AllUmlTypes)9:
                {
                    // This is the default separator, which is overridden only when the tagged
                    // value is present and its trimmed text matches. With text " X " and X equal
                    // to the lookup 28998 value, the override is used.
                    var separator = StringLookup.Lookup(29049);

                    // Any availability other than zero counts as present. This guards the text
                    // lookup, and a null text is still tolerated below.
                    if (((IMyNamedElementExt)graphNode).HasTaggedValue(StringLookup.Lookup(29036)) != (TaggedValueAvailabilityTypes)0)
                    {
                        var flag = ((IMyNamedElementExt)graphNode).GetTaggedValueByName(StringLookup.Lookup(29036)).Select(SelectorCache.Instance.GetTaggedValueText).FirstOrDefault();

                        if (flag != null && flag.Trim() == StringLookup.Lookup(28998))
                            separator = StringLookup.Lookup(28992);
                    }

                    attributes.Add(new XAttribute(StringLookup.Lookup(29052), separator));
                }

                break;

            case (AllUmlTypes)10:
                // The relabel applies only on one diagram type. On every other diagram the type
                // name stays.
                if (this.Diagram.DiagramType == (DiagramTypes)10)
                    currentAttribute.SetValue(StringLookup.Lookup(28943));

                break;

            case (AllUmlTypes)14:
                {
                    // The node needs a stereotype from the EaSpecifics set. Without one, the case
                    // leaves the type-name label and adds nothing.
                    var pr = content.GetStereotypeNames(ContentExtensions.StereotypeChoice.EaSpecifics).FirstOrDefault();

                    if (pr == null)
                        break;

                    // These six stereotype names all share one label and get no secondary
                    // attribute.
                    if (pr == StringLookup.Lookup(29113)
                        || pr == StringLookup.Lookup(29078)
                        || pr == StringLookup.Lookup(29105)
                        || pr == StringLookup.Lookup(29087)
                        || pr == StringLookup.Lookup(29181)
                        || pr == StringLookup.Lookup(29178))
                    {
                        currentAttribute.SetValue(StringLookup.Lookup(29289));
                    }
                    else if (pr == StringLookup.Lookup(29175))
                    {
                        currentAttribute.SetValue(StringLookup.Lookup(29269));

                        // The secondary value comes from the node's tagged value content. If the
                        // tag is absent, the lookup 29325 value is used, so this attribute is
                        // always added in this branch.
                        attributes.Add(new XAttribute(
                            StringLookup.Lookup(29052),
                            ((IMyNamedElementExt)graphNode).GetTaggedValueByName(StringLookup.Lookup(29257)).Select(SelectorCache.Instance.GetTaggedValueContent).FirstOrDefault() ?? StringLookup.Lookup(29325)));
                    }
                    else if (pr == StringLookup.Lookup(29160))
                    {
                        // The label depends only on whether the node carries a non-empty
                        // hyperlink. Null and empty are treated the same.
                        currentAttribute.SetValue(string.IsNullOrEmpty(graphNode.Hyperlink) ? StringLookup.Lookup(29386) : StringLookup.Lookup(29475));
                    }
                    else if (pr == StringLookup.Lookup(29307))
                    {
                        currentAttribute.SetValue(StringLookup.Lookup(29456));

                        // The label is set regardless of kind. A secondary attribute is added only
                        // when kind matches one of the four values, so a missing or unknown kind
                        // yields just the label.
                        var kind = ((IMyNamedElementExt)graphNode).GetTaggedValueByName(StringLookup.Lookup(29446)).Select(SelectorCache.Instance.GetTaggedValueData).FirstOrDefault();

                        if (kind == StringLookup.Lookup(28998))
                            attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(29535)));
                        else if (kind == StringLookup.Lookup(29537))
                            attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(29520)));
                        else if (kind == StringLookup.Lookup(29539))
                            attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(29505)));
                        else if (kind == StringLookup.Lookup(29533))
                            attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(29626)));
                    }
                    else
                    {
                        // Any other stereotype becomes a prefixed label with spaces turned into
                        // underscores. For example, a stereotype "My Flow" becomes the lookup
                        // 29903 prefix followed by "My_Flow".
                        currentAttribute.SetValue(StringLookup.Lookup(29903) + pr.Replace(' ', '_'));
                    }
                }

                break;

            case (AllUmlTypes)33:
                {
                    // An empty or null value stops the case with nothing added. Otherwise the raw
                    // value is recorded first, and two specific values add one more attribute.
                    var eaType = content.GetEaType();

                    if (string.IsNullOrEmpty(eaType))
                        break;

                    attributes.Add(new XAttribute(StringLookup.Lookup(29968), eaType));

                    if (eaType == StringLookup.Lookup(29967))
                    {
                        // The secondary attribute appears only when the node links to another
                        // element.
                        if (graphNode.HyperlinkedElement != null)
                            attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(30072)));
                    }
                    else if (eaType == StringLookup.Lookup(30045))
                    {
                        // The extra attribute takes its value from a named property of the
                        // element, read through GetPropertyValue.
                        attributes.Add(new XAttribute(StringLookup.Lookup(30042), content.GetPropertyValue(StringLookup.Lookup(30037), StringLookup.Lookup(30122))));
                    }
                }

                break;

            case (AllUmlTypes)22:
            case (AllUmlTypes)24:
            case (AllUmlTypes)30:
            case (AllUmlTypes)31:
            case (AllUmlTypes)35:
            case (AllUmlTypes)49:
            case (AllUmlTypes)90:
            case (AllUmlTypes)96:
            case (AllUmlTypes)102:
            case (AllUmlTypes)189:
                {
                    // GetTemplateUmlType supplies both the label and an optional separator. The
                    // separator is attached only when it is non-empty.
                    var templateType = Utility.GetTemplateUmlType(graphNode, out var templateSeparator);

                    currentAttribute.SetValue(templateType);

                    if (!string.IsNullOrEmpty(templateSeparator))
                        attributes.Add(new XAttribute(StringLookup.Lookup(29052), templateSeparator));
                }

                break;

            case (AllUmlTypes)11:
            case (AllUmlTypes)12:
            case (AllUmlTypes)18:
            case (AllUmlTypes)27:
            case (AllUmlTypes)28:
            case (AllUmlTypes)29:
            case (AllUmlTypes)46:
            case (AllUmlTypes)47:
            case (AllUmlTypes)48:
            case (AllUmlTypes)55:
            case (AllUmlTypes)56:
            case (AllUmlTypes)142:
            case (AllUmlTypes)143:
            case (AllUmlTypes)144:
            case (AllUmlTypes)145:
            case (AllUmlTypes)146:
            case (AllUmlTypes)147:
            case (AllUmlTypes)148:
            case (AllUmlTypes)149:
            case (AllUmlTypes)150:
            case (AllUmlTypes)153:
            case (AllUmlTypes)155:
            case (AllUmlTypes)157:
            case (AllUmlTypes)158:
            case (AllUmlTypes)159:
            case (AllUmlTypes)160:
            case (AllUmlTypes)166:
            case (AllUmlTypes)167:
            case (AllUmlTypes)179:
            case (AllUmlTypes)187:
            case (AllUmlTypes)191:
            case (AllUmlTypes)194:
            case (AllUmlTypes)195:
            case (AllUmlTypes)196:
            case (AllUmlTypes)202:
                // Every type listed above collapses to this single shared label.
                currentAttribute.SetValue(StringLookup.Lookup(26786));

                break;

            case (AllUmlTypes)71:
                currentAttribute.SetValue(StringLookup.Lookup(30159));

                break;

            case (AllUmlTypes)79:
                // Only elements whose EA object type matches are relabelled with type 140's name
                // and given a secondary attribute. Others keep their own type name.
                if (content.GetEaObjectType() == StringLookup.Lookup(30583))
                {
                    currentAttribute.SetValue((AllUmlTypes)140);
                    attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(30569)));
                }

                break;

            case (AllUmlTypes)81:
                // The label stays. Only the secondary attribute switches between two values,
                // depending on whether GetNType matches the lookup 30122 value.
                attributes.Add(new XAttribute(
                    StringLookup.Lookup(29052),
                    content.GetNType() == StringLookup.Lookup(30122) ? StringLookup.Lookup(26866) : StringLookup.Lookup(26757)));

                break;

            case (AllUmlTypes)156:
                // The element is relabelled as type 9 with the same default separator case 9
                // starts with. Case 9's tagged value check is not applied here.
                currentAttribute.SetValue((AllUmlTypes)9);
                attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(29049)));

                break;

            case (AllUmlTypes)114:
                currentAttribute.SetValue(StringLookup.Lookup(30097));

                break;

            case (AllUmlTypes)112:
            case (AllUmlTypes)162:
            case (AllUmlTypes)173:
                currentAttribute.SetValue(StringLookup.Lookup(30204));

                break;

            case (AllUmlTypes)133:
                {
                    // This path needs both the stereotype and a direction tag. The stereotype is
                    // matched ignoring case, while the other checks in this method use ordinal
                    // matching.
                    var directionValue = ((IMyNamedElementExt)content).GetTaggedValueByName(StringLookup.Lookup(30240)).FirstOrDefault();

                    if (((IMyNamedElementExt)content).HasStereotype(StringLookup.Lookup(30234), StringComparison.InvariantCultureIgnoreCase) && directionValue != null)
                    {
                        // The direction is lowered before the ordinal == comparisons, so it
                        // matches a lookup only if that lookup value is itself lower case.
                        var direction = directionValue.Value.ToLower();
                        var separator = StringLookup.Lookup(30227);
                        // Top is the fallback side whenever no direction rule below changes it.
                        var side = GeometryHelpers.Side.Top;

                        // On diagram type 12 the side comes from the direction alone. On other
                        // diagrams it is derived from where the node sits relative to its owner.
                        if (this.Diagram.DiagramType == (DiagramTypes)12)
                        {
                            if (direction == StringLookup.Lookup(30212))
                            {
                                side = GeometryHelpers.Side.Left;
                            }
                            else if (direction == StringLookup.Lookup(30215))
                            {
                                side = GeometryHelpers.Side.Bottom;
                            }
                            else if (direction == StringLookup.Lookup(30211) || direction == StringLookup.Lookup(30329))
                            {
                                // For the two paired directions, the separator becomes the lookup
                                // 30326 prefix joined with the lowered direction text.
                                separator = string.Concat(StringLookup.Lookup(30326), direction);
                                side = GeometryHelpers.Side.Bottom;
                            }
                        }
                        else
                        {
                            if (direction == StringLookup.Lookup(30212) || direction == StringLookup.Lookup(30215))
                            {
                                // The starting side is the mirror of the side GetNodeSide reports
                                // for this node.
                                side = GeometryHelpers.MirrorSide(GetNodeSide(graphNode));
                            }
                            else if (direction == StringLookup.Lookup(30211) || direction == StringLookup.Lookup(30329))
                            {
                                separator = string.Concat(StringLookup.Lookup(30326), direction);

                                // The first diagram node owning the element is chosen. Bottom is
                                // used only when this node lies strictly inside that owner's left
                                // and right edges; touching an edge keeps Top.
                                var ownerNode = this.Diagram.GraphNodes.FirstOrDefault(context.IsOwnedBy);

                                if (ownerNode != null
                                    && CoordinateExtensions.Left(graphNode) > CoordinateExtensions.Left(ownerNode)
                                    && CoordinateExtensions.Right(graphNode) < CoordinateExtensions.Right(ownerNode))
                                {
                                    side = GeometryHelpers.Side.Bottom;
                                }
                            }

                            // For the lookup 30215 direction the side is mirrored once more. It
                            // ends as MirrorSide(MirrorSide(GetNodeSide(graphNode))).
                            if (direction == StringLookup.Lookup(30215))
                                side = GeometryHelpers.MirrorSide(side);
                        }

                        attributes.Add(new XAttribute(StringLookup.Lookup(29052), separator));
                        attributes.Add(new XAttribute(StringLookup.Lookup(30312), side));

                        // This break leaves the whole switch, so a stereotyped element with a
                        // direction tag never reaches the port rules below.
                        break;
                    }

                    // Only ports continue. Any other element with this type keeps its type-name
                    // label.
                    var port = content as IMyPort;

                    if (port == null)
                        break;

                    var portType = ((IMyTypedElement)port).Type;

                    // The port's type must carry one of two stereotypes, otherwise the case ends.
                    // A null type fails both checks, which keeps the OwnedElements access below
                    // from running on null.
                    var isFirstKind = portType != null && ((IMyNamedElementExt)portType).HasStereotype(StringLookup.Lookup(30306), StringComparison.Ordinal);

                    if (!isFirstKind)
                    {
                        var isSecondKind = portType != null && ((IMyNamedElementExt)portType).HasStereotype(StringLookup.Lookup(30437), StringComparison.Ordinal);

                        if (!isSecondKind)
                            break;
                    }

                    // Collects the distinct tagged values of the type's stereotyped properties.
                    // For values A, A, A the set holds only A; for values A and B it holds two
                    // entries.
                    var directions = portType.OwnedElements
                        .OfType<IMyProperty>()
                        .Where(SelectorCache.Instance.HasPropertyStereotype)
                        .Select(SelectorCache.Instance.FindPropertyTaggedValue)
                        .ToHashSet();

                    string portDirection;

                    // No values gives the lookup 30329 direction, which ends the case below with
                    // nothing added. One value is used as is, and two or more collapse to the
                    // lookup 30211 direction.
                    if (directions.Count == 0)
                        portDirection = StringLookup.Lookup(30329);
                    else if (directions.Count == 1)
                        portDirection = directions.First();
                    else
                        portDirection = StringLookup.Lookup(30211);

                    var portSeparator = StringLookup.Lookup(30227);
                    var portSide = GeometryHelpers.Side.Top;

                    // For this direction no separator or side attribute is produced.
                    if (portDirection == StringLookup.Lookup(30329))
                        break;

                    if (portDirection == StringLookup.Lookup(30212))
                    {
                        // A port in this direction sits on the side opposite GetNodeSide. A
                        // conjugated port flips back, because its direction is reversed.
                        portSide = GeometryHelpers.MirrorSide(GetNodeSide(graphNode));

                        if (port.IsConjugated)
                            portSide = GeometryHelpers.MirrorSide(portSide);
                    }
                    else if (portDirection == StringLookup.Lookup(30215))
                    {
                        // For this direction the starting side is the node side itself, and
                        // conjugation mirrors it.
                        portSide = GetNodeSide(graphNode);

                        if (port.IsConjugated)
                            portSide = GeometryHelpers.MirrorSide(portSide);
                    }
                    else if (portDirection == StringLookup.Lookup(30211))
                    {
                        portSeparator = string.Concat(StringLookup.Lookup(30326), portDirection);

                        // Same horizontal containment test as the stereotype path, but the owner
                        // is found with IsOwnedByMember.
                        var memberNode = this.Diagram.GraphNodes.FirstOrDefault(context.IsOwnedByMember);

                        if (memberNode != null
                            && CoordinateExtensions.Left(graphNode) > CoordinateExtensions.Left(memberNode)
                            && CoordinateExtensions.Right(graphNode) < CoordinateExtensions.Right(memberNode))
                        {
                            portSide = GeometryHelpers.Side.Bottom;
                        }
                    }

                    // The label is left as the type name. Only the separator and the side are
                    // appended.
                    attributes.Add(new XAttribute(StringLookup.Lookup(29052), portSeparator));
                    attributes.Add(new XAttribute(StringLookup.Lookup(30312), portSide));
                }

                break;

            case (AllUmlTypes)136:
                {
                    var property = content as IMyProperty;

                    if (property == null)
                        break;

                    // Checked in order: a selected stereotype, then an ignored one, then the
                    // lookup 30509 stereotype. The first match sets the label and ends the case,
                    // so later rules are skipped.
                    if (((IMyNamedElementExt)property).Stereotypes.FirstOrDefault(SelectorCache.Instance.IsSelectedStereotype) != null)
                    {
                        currentAttribute.SetValue(StringLookup.Lookup(30421));

                        break;
                    }

                    if (((IMyNamedElementExt)property).Stereotypes.Any(SelectorCache.Instance.IsIgnoredStereotype))
                    {
                        currentAttribute.SetValue(StringLookup.Lookup(30525));

                        break;
                    }

                    if (((IMyNamedElementExt)property).HasStereotype(StringLookup.Lookup(30509), StringComparison.Ordinal))
                    {
                        currentAttribute.SetValue(StringLookup.Lookup(30509));

                        break;
                    }

                    // The reference is kept so that diagram type 12 can overwrite this value in
                    // place instead of adding a second attribute with the same name.
                    var kindAttribute = new XAttribute(StringLookup.Lookup(29052), ((IMyPropertyExt)property).PropertyKind.ToString());

                    attributes.Add(kindAttribute);

                    var propertyKind = ((IMyPropertyExt)property).PropertyKind;

                    // Only property kinds 5 and 6 get diagram-specific treatment. All other kinds
                    // stop with just the kind name as their secondary attribute.
                    if (propertyKind != (PropertyKinds)5 && propertyKind != (PropertyKinds)6)
                        break;

                    if (this.Diagram.DiagramType == (DiagramTypes)12)
                        kindAttribute.SetValue(StringLookup.Lookup(30589));
                    else
                        attributes.Add(new XAttribute(StringLookup.Lookup(30312), CoordinateExtensions.GetAnchorSide(graphNode)));
                }

                break;

            case (AllUmlTypes)140:
                {
                    var pseudostate = content as IMyPseudostate;

                    if (pseudostate == null)
                        break;

                    switch (pseudostate.Kind)
                    {
                        case (PseudoStateKinds)1:
                        case (PseudoStateKinds)6:
                            // An availability result of 1 keeps the label and adds a secondary
                            // attribute. Any other result relabels the pseudostate with type 88's
                            // name.
                            if (((IMyNamedElementExt)pseudostate).HasTaggedValue(StringLookup.Lookup(30569), StringLookup.Lookup(30556)) == (TaggedValueAvailabilityTypes)1)
                                attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(30569)));
                            else
                                currentAttribute.SetValue((AllUmlTypes)88);

                            break;

                        case (PseudoStateKinds)7:
                            currentAttribute.SetValue((AllUmlTypes)51);

                            break;

                        case (PseudoStateKinds)9:
                            currentAttribute.SetValue((AllUmlTypes)78);

                            break;

                        case (PseudoStateKinds)4:
                            currentAttribute.SetValue((AllUmlTypes)79);

                            break;

                        case (PseudoStateKinds)5:
                            currentAttribute.SetValue((AllUmlTypes)101);

                            break;

                        default:
                            // Kinds not listed keep the type-name label and expose their kind name
                            // as the secondary attribute.
                            attributes.Add(new XAttribute(StringLookup.Lookup(29052), pseudostate.Kind.ToString()));

                            break;
                    }
                }

                break;

            case (AllUmlTypes)168:
                // Same outcome as the first branch of case 6, but it reads the value through the
                // meaning selector and has no stereotype fallback.
                if (((IMyNamedElementExt)graphNode).GetTaggedValueByName(StringLookup.Lookup(30626)).Select(SelectorCache.Instance.GetTaggedValueMeaning).FirstOrDefault() == StringLookup.Lookup(28998))
                {
                    currentAttribute.SetValue(StringLookup.Lookup(30704));
                    attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(26686)));
                }

                break;

            case (AllUmlTypes)170:
                {
                    var diagramOwner = content as IDiagramOwner;

                    // The element needs an attached composite diagram. The relabel happens only
                    // when that diagram is the one being drawn, compared by Guid.
                    if (diagramOwner == null || !diagramOwner.HasCompositeDiagram || diagramOwner.CompositeDiagram == null)
                        break;

                    if (((IModelObject)this.Diagram).Guid == ((IModelObject)diagramOwner.CompositeDiagram).Guid)
                    {
                        currentAttribute.SetValue(StringLookup.Lookup(26628));
                        attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(26742)));
                    }
                }

                break;

            case (AllUmlTypes)127:
                // The secondary attribute simply repeats the stereotype name when it is present.
                if (((IMyNamedElementExt)content).HasStereotype(StringLookup.Lookup(26717), StringComparison.Ordinal))
                    attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(26717)));

                break;
        }

        // From here on, matches replace the list rather than extend it, so everything the switch
        // produced is discarded.
        var detail = ((IMyNamedElementExt)graphNode).GetTaggedValueByName(StringLookup.Lookup(26973)).Select(SelectorCache.Instance.GetTaggedValueDetail).FirstOrDefault();

        if (detail == StringLookup.Lookup(28998))
        {
            attributes = new List<XAttribute> { new XAttribute(StringLookup.Lookup(28951), StringLookup.Lookup(28943)) };
        }

        // The node's own image is preferred. Otherwise a Guid in a tagged value is resolved
        // through the owning factory, and a non-named result becomes null through the as cast.
        IMyNamedElement image = graphNode.Image;

        if (image == null)
        {
            var imageGuid = ((IMyNamedElementExt)content).GetTaggedValueByName(StringLookup.Lookup(27178), StringLookup.Lookup(27160)).Select(SelectorCache.Instance.GetTaggedValueSummary).FirstOrDefault();

            if (!string.IsNullOrEmpty(imageGuid))
                image = ((IModelObject)graphNode).OwningFactory.GetModelObjectByGuid(imageGuid) as IMyNamedElement;
        }

        // A stereotyped image wins over the detail override, and any image kind other than the two
        // listed adds no secondary attribute.
        if (image != null && ((IMyNamedElementExt)image).HasStereotype(StringLookup.Lookup(27145), (string)null, StringComparison.Ordinal))
        {
            attributes = new List<XAttribute> { new XAttribute(StringLookup.Lookup(28951), StringLookup.Lookup(27251)) };

            var imageKind = ((IMyNamedElementExt)image).GetTaggedValueByName(StringLookup.Lookup(27235), StringLookup.Lookup(27145)).Select(SelectorCache.Instance.GetTaggedValueRaw).FirstOrDefault();

            if (imageKind == StringLookup.Lookup(27209) || imageKind == StringLookup.Lookup(27308))
                attributes.Add(new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(27209)));

            // The generator is moved 20 units below the node's bottom-left corner. For a node with
            // left 100 and bottom 250 this is MoveTo(100, 270).
            this.DiagramGenerator.MoveTo(CoordinateExtensions.Left(graphNode), CoordinateExtensions.Bottom(graphNode) + 20L);
        }

        // A stereotype metafile tagged value overrides the image result with a fixed two-attribute
        // list.
        var tvResult = content.GetStereotypeMetafileTV();

        if (tvResult is not null)
        {
            attributes = new List<XAttribute>
            {
                new XAttribute(StringLookup.Lookup(28951), StringLookup.Lookup(27251)),
                new XAttribute(StringLookup.Lookup(29052), StringLookup.Lookup(27352)),
            };
        }

        // With no current node the Guid is null, so the comparison below does not match a node
        // that has a Guid.
        var currentNode = this.DiagramGenerator.CurrentNode;
        var currentNodeGuid = currentNode == null ? null : ((IModelObject)currentNode).Guid;

        // This is the last check and so the highest precedence. It yields a single attribute under
        // a different name, with no type attribute, except for type 9 elements.
        if (((IModelObject)graphNode).Guid == currentNodeGuid && ((IMyNamedElementExt)content).UmlType != (AllUmlTypes)9)
        {
            attributes = new List<XAttribute> { new XAttribute(StringLookup.Lookup(27328), StringLookup.Lookup(27738)) };
        }

        return attributes;
    }
}
