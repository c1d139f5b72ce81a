/*
 * Builds the XML attributes that describe one diagram node for SVG output. The starting point is
 * the node's UML type, which is then adjusted or replaced according to the kind of element.
 * BuildAttributes reads the node's element, its stereotypes and tagged values, the current
 * diagram's type and the shared BoundsTracker, and returns a newly built list. One attribute,
 * named by resource string 21150, is created first and changed in place by a large switch, and
 * many branches also append a subtype attribute named by 21193. After the switch, four checks run
 * in a fixed order and can each throw the list away and replace it, so the last check that matches
 * decides the result.
 */
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;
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
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.WeltaTro.MetaData;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{
    /// <summary>
    /// The list is built in stages: the type attribute plus switch-specific extras, then the
    /// override checks for the hint tag, the image stereotype, the metafile tagged value and the
    /// largest node. Each later override builds a new list instead of editing the current one, so
    /// for a node that matches several overrides only the last survives.
    /// </summary>
    private List<XAttribute> BuildAttributes(IMyGraphNode node)
    {
        // The context holds the element so that its ownership predicates can be passed straight to
        // FirstOrDefault over the diagram's graph nodes; it is only consulted in the Port branch.
        var context = new ElementContext { Element = node.Element };
        var iAttributes = new List<XAttribute>();

        // The type value defaults to the enum name of the element's UmlType, for example "Class".
        // Because this same XAttribute object is already in the list, later SetValue calls change
        // the entry in place without adding it again.
        var iAttrType = new XAttribute(ResourceStrings.GetResourceString(21150),
            ((IMyUmlElement)node.Element).UmlType.ToString());
        iAttributes.Add(iAttrType);

        // Any UML type without a case here keeps the default type name and gets no extra
        // attributes.
        switch (((IMyUmlElement)node.Element).UmlType)
        {
            case AllUmlTypes.AcceptCallAction:
                iAttrType.SetValue(ResourceStrings.GetResourceString(22352));
                break;

            case AllUmlTypes.ActionInputPin:
            case AllUmlTypes.InputPin:
            case AllUmlTypes.OutputPin:
            case AllUmlTypes.ValuePin:
                // Every pin kind is written with the Port type name, so the four pin kinds share
                // one output type.
                iAttrType.SetValue(AllUmlTypes.Port);
                break;

            case AllUmlTypes.Activity:
            {
                // When the tagged value 22230 equals 21363, the type becomes 22321 with subtype
                // 22335, and the early break skips the stereotype check below.
                var labelTag = ((IMyUmlElement)node).GetTaggedValueByName(ResourceStrings.GetResourceString(22230))
                    .Select(DelegateCache.Instance.SelectTagLabel).FirstOrDefault();
                if (labelTag == ResourceStrings.GetResourceString(21363))
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(22321));
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(22335)));
                    break;
                }

                // The stereotype comparison is ordinal, so it is case-sensitive and only an exact
                // match adds subtype 22279.
                if (((IMyUmlElement)node.Element).HasStereotype(ResourceStrings.GetResourceString(22279), StringComparison.Ordinal))
                {
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(22279)));
                }

                break;
            }

            case AllUmlTypes.ActivityFinalNode:
                iAttrType.SetValue(AllUmlTypes.FinalState);
                break;

            case AllUmlTypes.ActivityPartition:
            {
                // The partition subtype defaults to 21282. It switches to 21312 only when tagged
                // value 21248 is available and its first selected value, after trimming, equals
                // 21363. Any availability other than No passes the guard, and only the first value
                // is examined.
                var umlType = ResourceStrings.GetResourceString(21282);
                if (((IMyUmlElement)node).HasTaggedValue(ResourceStrings.GetResourceString(21248)) != TaggedValueAvailabilityTypes.No)
                {
                    var tagValue = ((IMyUmlElement)node).GetTaggedValueByName(ResourceStrings.GetResourceString(21248))
                        .Select(DelegateCache.Instance.SelectTagValue).FirstOrDefault();
                    if (tagValue != null && tagValue.Trim() == ResourceStrings.GetResourceString(21363))
                    {
                        umlType = ResourceStrings.GetResourceString(21312);
                    }
                }

                iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), umlType));
                break;
            }

            case AllUmlTypes.Actor:
                // Actors are retyped only on Object diagrams; on every other diagram type they
                // keep the Actor name.
                if (CurrentDiagram.DiagramType == DiagramTypes.Object)
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(21225));
                }

                break;

            // This whole group of action kinds is collapsed onto the single output type 22440.
            case AllUmlTypes.AddStructuralFeatureValueAction:
            case AllUmlTypes.AddVariableValueAction:
            case AllUmlTypes.BroadcastSignalAction:
            case AllUmlTypes.ClearAssociationAction:
            case AllUmlTypes.ClearStructuralFeatureAction:
            case AllUmlTypes.ClearVariableAction:
            case AllUmlTypes.CreateLinkAction:
            case AllUmlTypes.CreateLinkObjectAction:
            case AllUmlTypes.CreateObjectAction:
            case AllUmlTypes.DestroyLinkAction:
            case AllUmlTypes.DestroyObjectAction:
            case AllUmlTypes.RaiseExceptionAction:
            case AllUmlTypes.ReadExtentAction:
            case AllUmlTypes.ReadIsClassifiedObjectAction:
            case AllUmlTypes.ReadLinkAction:
            case AllUmlTypes.ReadLinkObjectEndAction:
            case AllUmlTypes.ReadLinkObjectEndQualifierAction:
            case AllUmlTypes.ReadSelfAction:
            case AllUmlTypes.ReadStructuralFeatureAction:
            case AllUmlTypes.ReadVariableAction:
            case AllUmlTypes.ReclassifyObjectAction:
            case AllUmlTypes.ReduceAction:
            case AllUmlTypes.RemoveStructuralFeatureValueAction:
            case AllUmlTypes.RemoveVariableValueAction:
            case AllUmlTypes.ReplyAction:
            case AllUmlTypes.SendObjectAction:
            case AllUmlTypes.StartClassifierBehaviorAction:
            case AllUmlTypes.StartObjectBehaviorAction:
            case AllUmlTypes.TestIdentityAction:
            case AllUmlTypes.UnmarshallAction:
            case AllUmlTypes.ValueSpecificationAction:
            case AllUmlTypes.WriteVariableAction:
            case AllUmlTypes.WriteLinkAction:
            case AllUmlTypes.WriteStructuralFeatureAction:
            case AllUmlTypes.ea_HyperlinkAction:
                iAttrType.SetValue(ResourceStrings.GetResourceString(22440));
                break;

            case AllUmlTypes.Artifact:
            {
                // Only the first EA-specific stereotype name is considered. An artifact with no
                // such stereotype keeps its default type and gets nothing else.
                var stereotypeName = ContentExtensions.GetStereotypeNames(node.Element, ContentExtensions.StereotypeChoice.EaSpecifics)
                    .FirstOrDefault();
                if (stereotypeName == null)
                    break;

                // Six different stereotype names all map to the same type, 22392's neighbour
                // resource 21392.
                if (stereotypeName == ResourceStrings.GetResourceString(21321)
                    || stereotypeName == ResourceStrings.GetResourceString(21329)
                    || stereotypeName == ResourceStrings.GetResourceString(21336)
                    || stereotypeName == ResourceStrings.GetResourceString(21415)
                    || stereotypeName == ResourceStrings.GetResourceString(21418)
                    || stereotypeName == ResourceStrings.GetResourceString(21421))
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(21392));
                }
                else if (stereotypeName == ResourceStrings.GetResourceString(21431))
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(21476));
                    // The subtype comes from the text tagged value 21480 when one exists, and
                    // otherwise falls back to 21461, so this branch always adds a subtype.
                    var textTag = ((IMyUmlElement)node).GetTaggedValueByName(ResourceStrings.GetResourceString(21480))
                        .Select(DelegateCache.Instance.SelectTagText).FirstOrDefault();
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193),
                        textTag ?? ResourceStrings.GetResourceString(21461)));
                }
                else if (stereotypeName == ResourceStrings.GetResourceString(21432))
                {
                    // The type depends only on whether the node carries a hyperlink: a null or
                    // empty Hyperlink gives 21458, and any other value gives 20514.
                    iAttrType.SetValue(string.IsNullOrEmpty(node.Hyperlink)
                        ? ResourceStrings.GetResourceString(21458)
                        : ResourceStrings.GetResourceString(20514));
                }
                else if (stereotypeName == ResourceStrings.GetResourceString(21389))
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(20536));
                    // The content tag is matched against four values, each of which adds its own
                    // subtype. Any other value, including a missing tag, adds no subtype, but the
                    // type is still 20536.
                    var contentTag = ((IMyUmlElement)node).GetTaggedValueByName(ResourceStrings.GetResourceString(20500))
                        .Select(DelegateCache.Instance.SelectTagContent).FirstOrDefault();
                    if (contentTag == ResourceStrings.GetResourceString(21363))
                    {
                        iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(20556)));
                    }
                    else if (contentTag == ResourceStrings.GetResourceString(20599))
                    {
                        iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(20565)));
                    }
                    else if (contentTag == ResourceStrings.GetResourceString(20604))
                    {
                        iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(20646)));
                    }
                    else if (contentTag == ResourceStrings.GetResourceString(20548))
                    {
                        iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(20655)));
                    }
                }
                else
                {
                    // For any other stereotype, the type is prefix 20662 followed by the
                    // stereotype name with spaces turned into underscores. For example, "my type"
                    // becomes the prefix followed by "my_type".
                    iAttrType.SetValue(ResourceStrings.GetResourceString(20662) + stereotypeName.Replace(' ', '_'));
                }

                break;
            }

            case AllUmlTypes.CentralBufferNode:
            case AllUmlTypes.Class:
            case AllUmlTypes.Collaboration:
            case AllUmlTypes.CollaborationUse:
            case AllUmlTypes.Component:
            case AllUmlTypes.DataStoreNode:
            case AllUmlTypes.InstanceSpecification:
            case AllUmlTypes.Interface:
            case AllUmlTypes.Lifeline:
            case AllUmlTypes.UseCase:
            {
                // GetTemplateUmlType returns the type to use and also gives a subtype through its
                // out parameter. The type always replaces the default, while the subtype is added
                // only when it is non-empty.
                var templateType = Utility.GetTemplateUmlType(node, out var templateUmlType);
                if (templateType == ResourceStrings.GetResourceString(20704))
                {
                    // When the template type is 20704, attribute 20690 is always added. It holds
                    // 20773 if the data tag equals 21363, and an empty string otherwise.
                    var dataTag = ((IMyUmlElement)node).GetTaggedValueByName(ResourceStrings.GetResourceString(20714))
                        .Select(DelegateCache.Instance.SelectTagData).FirstOrDefault();
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(20690),
                        dataTag == ResourceStrings.GetResourceString(21363) ? ResourceStrings.GetResourceString(20773) : ""));
                }

                iAttrType.SetValue(templateType);
                if (!string.IsNullOrEmpty(templateUmlType))
                {
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), templateUmlType));
                }

                break;
            }

            case AllUmlTypes.Comment:
            {
                // Comments without an EA type get no extra attributes. Otherwise, attribute 20658
                // records the EA type and drives the two special cases below.
                var eaType = ContentExtensions.GetEaType(node.Element);
                if (string.IsNullOrEmpty(eaType))
                    break;

                iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(20658), eaType));
                if (eaType == ResourceStrings.GetResourceString(20665))
                {
                    // This subtype is added only when the comment node actually points at a
                    // hyperlinked element.
                    if (node.HyperlinkedElement != null)
                    {
                        iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(20614)));
                    }
                }
                else if (eaType == ResourceStrings.GetResourceString(20618))
                {
                    // The value is read from property 20626 of the element, with 20710 passed as
                    // the third argument to GetPropertyValue.
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(20631),
                        ContentExtensions.GetPropertyValue((IMyUmlElement)node.Element,
                            ResourceStrings.GetResourceString(20626), ResourceStrings.GetResourceString(20710))));
                }

                break;
            }

            case AllUmlTypes.ExpansionRegion:
                iAttrType.SetValue(ResourceStrings.GetResourceString(20737));
                break;

            case AllUmlTypes.ForkNode:
                // A fork node is retyped to Pseudostate with subtype 22105 only when its EA object
                // type equals 22103; otherwise it keeps the ForkNode type.
                if (ContentExtensions.GetEaObjectType(node.Element) == ResourceStrings.GetResourceString(22103))
                {
                    iAttrType.SetValue(AllUmlTypes.Pseudostate);
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(22105)));
                }

                break;

            case AllUmlTypes.Gate:
                // Gates always receive a subtype. It is 22503 when the element's NType equals
                // 20710, and 22420 for every other NType.
                iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193),
                    ContentExtensions.GetNType(node.Element) == ResourceStrings.GetResourceString(20710)
                        ? ResourceStrings.GetResourceString(22503)
                        : ResourceStrings.GetResourceString(22420)));
                break;

            case AllUmlTypes.LoopNode:
            case AllUmlTypes.SequenceNode:
            case AllUmlTypes.StructuredActivityNode:
                // Loop, sequence and plain structured activity nodes all share output type 20785.
                iAttrType.SetValue(ResourceStrings.GetResourceString(20785));
                break;

            case AllUmlTypes.MergeNode:
                iAttrType.SetValue(ResourceStrings.GetResourceString(20780));
                break;

            case AllUmlTypes.Package:
                // As with activities, the ordinal check means only an exact, case-sensitive
                // stereotype adds subtype 22399.
                if (((IMyUmlElement)node.Element).HasStereotype(ResourceStrings.GetResourceString(22399), StringComparison.Ordinal))
                {
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(22399)));
                }

                break;

            case AllUmlTypes.Port:
            {
                // The first port path applies when the case-insensitive stereotype 20847 is
                // present and the element has a tagged value 20837. That tagged value is then
                // lowercased with ToLower, which follows the current culture, before it is
                // compared.
                var taggedValue = ((IMyUmlElement)node.Element).GetTaggedValueByName(ResourceStrings.GetResourceString(20837)).FirstOrDefault();
                var hasStereotype = ((IMyUmlElement)node.Element).HasStereotype(ResourceStrings.GetResourceString(20847),
                    StringComparison.InvariantCultureIgnoreCase);
                if (hasStereotype && taggedValue != null)
                {
                    var value = taggedValue.Value.ToLower();
                    // Defaults are type 20851 and side Start; a tag value that matches none of the
                    // branches below keeps both.
                    var umlType = ResourceStrings.GetResourceString(20851);
                    var side = GeometryHelpers.Side.Start;

                    // On sequence diagrams the side is fixed by the tag value alone, and no
                    // geometry is consulted.
                    if (CurrentDiagram.DiagramType == DiagramTypes.Sequence)
                    {
                        if (value == ResourceStrings.GetResourceString(20848))
                        {
                            side = GeometryHelpers.Side.Edge;
                        }
                        else if (value == ResourceStrings.GetResourceString(20804))
                        {
                            side = GeometryHelpers.Side.End;
                        }
                        else if (value == ResourceStrings.GetResourceString(20800) || value == ResourceStrings.GetResourceString(20814))
                        {
                            // The type becomes prefix 20811 followed by the lowercased tag value
                            // itself, so the two values 20800 and 20814 produce different types.
                            umlType = ResourceStrings.GetResourceString(20811) + value;
                            side = GeometryHelpers.Side.End;
                        }
                    }
                    else
                    {
                        if (value == ResourceStrings.GetResourceString(20848) || value == ResourceStrings.GetResourceString(20804))
                        {
                            // On other diagrams, both 20848 and 20804 start from the opposite of
                            // the side that ResolveConnectionSide computes for this node.
                            side = GeometryHelpers.Opposite(ResolveConnectionSide(node));
                        }
                        else if (value == ResourceStrings.GetResourceString(20800) || value == ResourceStrings.GetResourceString(20814))
                        {
                            umlType = ResourceStrings.GetResourceString(20811) + value;
                            // The side becomes End only when an owning node is found and the port
                            // lies strictly inside it horizontally, meaning its left edge is
                            // greater and its right edge smaller than the owner's. Otherwise the
                            // side stays Start.
                            var ownerNode = CurrentDiagram.GraphNodes.FirstOrDefault(context.IsOwnedByElement);
                            if (ownerNode != null
                                && CoordinateExtensions.Left(node) > CoordinateExtensions.Left(ownerNode)
                                && CoordinateExtensions.Right(node) < CoordinateExtensions.Right(ownerNode))
                            {
                                side = GeometryHelpers.Side.End;
                            }
                        }

                        // This runs after the branch above, so for 20804 Opposite is applied a
                        // second time to the side already derived from ResolveConnectionSide.
                        if (value == ResourceStrings.GetResourceString(20804))
                        {
                            side = GeometryHelpers.Opposite(side);
                        }
                    }

                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), umlType));
                    // The side is an enum value, so the attribute holds its name.
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(20829), side));
                    // This break means the type-based port path below runs only when the
                    // stereotype and tag path did not apply.
                    break;
                }

                // The second path needs the element to be an IMyPort whose type carries the
                // ordinal stereotype 20926 or 20977. Any other port keeps just its default type.
                if (node.Element is not IMyPort port)
                    break;

                var portType = ((IMyTypedElement)port).Type;
                if (portType == null
                    || (!((IMyUmlElement)portType).HasStereotype(ResourceStrings.GetResourceString(20926), StringComparison.Ordinal)
                        && !((IMyUmlElement)portType).HasStereotype(ResourceStrings.GetResourceString(20977), StringComparison.Ordinal)))
                    break;

                // Tag values are gathered from the port type's owned properties that pass
                // HasPropertyStereotype. The hash set removes duplicates, so two properties with
                // the same value count once.
                var portKinds = ((IMyUmlElement)((IMyTypedElement)port).Type).OwnedElements
                    .OfType<IMyProperty>()
                    .Where(DelegateCache.Instance.HasPropertyStereotype)
                    .Select(DelegateCache.Instance.GetPropertyTagValue)
                    .ToHashSet();
                // Zero distinct kinds gives 20814, exactly one gives that kind, and two or more
                // give 20800. For example, the set {a, b} yields 20800.
                var portKind = portKinds.Count == 0
                    ? ResourceStrings.GetResourceString(20814)
                    : portKinds.Count == 1
                        ? portKinds.First()
                        : ResourceStrings.GetResourceString(20800);

                var portUmlType = ResourceStrings.GetResourceString(20851);
                var portSide = GeometryHelpers.Side.Start;
                // Kind 20814 adds nothing, so a port type with no qualifying properties ends with
                // only the default type.
                if (portKind == ResourceStrings.GetResourceString(20814))
                    break;

                if (portKind == ResourceStrings.GetResourceString(20848))
                {
                    // Kind 20848 takes the opposite of the resolved connection side. For a
                    // conjugated port, Opposite is applied to that result once more.
                    portSide = GeometryHelpers.Opposite(ResolveConnectionSide(node));
                    if (port.IsConjugated)
                    {
                        portSide = GeometryHelpers.Opposite(portSide);
                    }
                }
                else if (portKind == ResourceStrings.GetResourceString(20804))
                {
                    // Kind 20804 starts from the resolved side itself rather than its opposite,
                    // and conjugation again applies Opposite once.
                    portSide = ResolveConnectionSide(node);
                    if (port.IsConjugated)
                    {
                        portSide = GeometryHelpers.Opposite(portSide);
                    }
                }
                else if (portKind == ResourceStrings.GetResourceString(20800))
                {
                    // Kind 20800 gets the prefixed type. Its side becomes End only under the same
                    // strict horizontal containment test as above, using the second ownership
                    // predicate. Any unrecognised single kind keeps type 20851 and side Start.
                    portUmlType = ResourceStrings.GetResourceString(20811) + portKind;
                    var ownerNode = CurrentDiagram.GraphNodes.FirstOrDefault(context.IsOwnedByElementSecond);
                    if (ownerNode != null
                        && CoordinateExtensions.Left(node) > CoordinateExtensions.Left(ownerNode)
                        && CoordinateExtensions.Right(node) < CoordinateExtensions.Right(ownerNode))
                    {
                        portSide = GeometryHelpers.Side.End;
                    }
                }

                iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), portUmlType));
                iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(20829), portSide));
                break;
            }

            case AllUmlTypes.Property:
            {
                // Elements that are not IMyProperty keep the default Property type with nothing
                // added.
                if (node.Element is not IMyProperty prop)
                    break;

                var stereotypes = ((IMyUmlElement)prop).Stereotypes;
                // Three stereotype tests run in order and the first match ends the case. An
                // ignored stereotype gives 22046, a skipped one gives 22134, and the ordinal 22084
                // stereotype uses its own name as the type.
                if (stereotypes.FirstOrDefault(DelegateCache.Instance.IsIgnoredStereotype) != null)
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(22046));
                    break;
                }

                if (((IMyUmlElement)prop).Stereotypes.Any(DelegateCache.Instance.IsSkippedStereotype))
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(22134));
                    break;
                }

                if (((IMyUmlElement)prop).HasStereotype(ResourceStrings.GetResourceString(22084), StringComparison.Ordinal))
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(22084));
                    break;
                }

                // The subtype defaults to the name of the property's PropertyKind. Only provided
                // and required interface kinds go further.
                var xAttribute = new XAttribute(ResourceStrings.GetResourceString(21193),
                    ((IMyPropertyExt)prop).PropertyKind.ToString());
                iAttributes.Add(xAttribute);

                var propertyKind = ((IMyPropertyExt)prop).PropertyKind;
                if (propertyKind != PropertyKinds.ProvidedInterface && propertyKind != PropertyKinds.RequiredInterface)
                    break;

                if (CurrentDiagram.DiagramType == DiagramTypes.Sequence)
                {
                    // On sequence diagrams the interface subtype is overwritten with 20704 in
                    // place. Every other diagram type keeps the kind name and adds the node side
                    // from GetNodeSide.
                    xAttribute.SetValue(ResourceStrings.GetResourceString(20704));
                }
                else
                {
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(20829), CoordinateExtensions.GetNodeSide(node)));
                }

                break;
            }

            case AllUmlTypes.Pseudostate:
            {
                if (node.Element is not IMyPseudostate pseudostate)
                    break;

                switch (pseudostate.Kind)
                {
                    case PseudoStateKinds.Initial:
                    case PseudoStateKinds.Junction:
                        // For initial and junction pseudostates, a tagged value 22105 (qualifier
                        // 22203) available exactly Once keeps the Pseudostate type and adds
                        // subtype 22105. Any other availability retypes the node as InitialNode.
                        if (((IMyUmlElement)pseudostate).HasTaggedValue(ResourceStrings.GetResourceString(22105),
                                ResourceStrings.GetResourceString(22203)) == TaggedValueAvailabilityTypes.Once)
                        {
                            iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(22105)));
                        }
                        else
                        {
                            iAttrType.SetValue(AllUmlTypes.InitialNode);
                        }

                        break;
                    case PseudoStateKinds.Choice:
                        iAttrType.SetValue(AllUmlTypes.DecisionNode);
                        break;
                    case PseudoStateKinds.ExitPoint:
                        iAttrType.SetValue(AllUmlTypes.FlowFinalNode);
                        break;
                    case PseudoStateKinds.Fork:
                        iAttrType.SetValue(AllUmlTypes.ForkNode);
                        break;
                    case PseudoStateKinds.Join:
                        iAttrType.SetValue(AllUmlTypes.JoinNode);
                        break;
                    default:
                        // Pseudostate kinds not mapped above keep the Pseudostate type, and the
                        // enum name of the kind becomes the subtype.
                        iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), pseudostate.Kind.ToString()));
                        break;
                }

                break;
            }

            case AllUmlTypes.Region:
                // Regions are written as activity partitions, using the same default subtype 21282
                // as the ActivityPartition case.
                iAttrType.SetValue(AllUmlTypes.ActivityPartition);
                iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(21282)));
                break;

            case AllUmlTypes.State:
            {
                // This mirrors the Activity caption check, but without the stereotype fallback.
                var captionTag = ((IMyUmlElement)node).GetTaggedValueByName(ResourceStrings.GetResourceString(22230))
                    .Select(DelegateCache.Instance.SelectTagCaption).FirstOrDefault();
                if (captionTag == ResourceStrings.GetResourceString(21363))
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(22321));
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(22335)));
                }

                break;
            }

            case AllUmlTypes.StateMachine:
            {
                // The state machine is retyped to 22287 with subtype 22368 only when it owns a
                // composite diagram and that diagram is the one being converted. The two diagrams
                // are compared by identifier Id.
                if (node.Element is IDiagramOwner { HasCompositeDiagram: true, CompositeDiagram: not null } diagramOwner
                    && ((IModelObject)CurrentDiagram).Identifier.Id == ((IModelObject)diagramOwner.CompositeDiagram).Identifier.Id)
                {
                    iAttrType.SetValue(ResourceStrings.GetResourceString(22287));
                    iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(22368)));
                }

                break;
            }
        }

        // A hint tag equal to 21363 discards everything built so far and leaves the single
        // attribute 21150 = 21225.
        var hintTag = ((IMyUmlElement)node).GetTaggedValueByName(ResourceStrings.GetResourceString(22479))
            .Select(DelegateCache.Instance.SelectTagHint).FirstOrDefault();
        if (hintTag == ResourceStrings.GetResourceString(21363))
        {
            iAttributes = new List<XAttribute> { new(ResourceStrings.GetResourceString(21150), ResourceStrings.GetResourceString(21225)) };
        }

        // The image comes from the node when it has one. Otherwise its identifier is read from
        // tagged value 21555 (qualifier 21526) and looked up in the owning facade, and the as cast
        // turns a result that is not a named element into null.
        IMyNamedElement image = node.Image;
        if (image == null)
        {
            var imageId = ((IMyUmlElement)node.Element).GetTaggedValueByName(ResourceStrings.GetResourceString(21555),
                    ResourceStrings.GetResourceString(21526))
                .Select(DelegateCache.Instance.SelectTagTitle).FirstOrDefault();
            if (!string.IsNullOrEmpty(imageId))
            {
                image = ((IModelObject)node).OwningFacade.GetModelObject((Identifier)imageId) as IMyNamedElement;
            }
        }

        // An image with stereotype 21607 replaces the list with type 21569. Note tags 21676 and
        // 21693 both produce the same subtype, 21676.
        if (image != null
            && ((IMyUmlElement)image).HasStereotype(ResourceStrings.GetResourceString(21607), null, StringComparison.Ordinal))
        {
            iAttributes = new List<XAttribute> { new(ResourceStrings.GetResourceString(21150), ResourceStrings.GetResourceString(21569)) };
            var noteTag = ((IMyUmlElement)image).GetTaggedValueByName(ResourceStrings.GetResourceString(21671),
                    ResourceStrings.GetResourceString(21607))
                .Select(DelegateCache.Instance.SelectTagNote).FirstOrDefault();
            if (noteTag == ResourceStrings.GetResourceString(21676) || noteTag == ResourceStrings.GetResourceString(21693))
            {
                iAttributes.Add(new XAttribute(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(21676)));
            }

            // The tracked bounds are extended to a point at the node's left edge and 20 units
            // below its bottom edge.
            BoundsTracker.UpdateBounds(CoordinateExtensions.Left(node), CoordinateExtensions.Bottom(node) + 20L);
        }

        // A metafile tagged value overrides every earlier result, including the image result, with
        // type 21569 and subtype 21732.
        if (ContentExtensions.GetStereotypeMetafileTV(node.Element) != null)
        {
            iAttributes = new List<XAttribute>
            {
                new(ResourceStrings.GetResourceString(21150), ResourceStrings.GetResourceString(21569)),
                new(ResourceStrings.GetResourceString(21193), ResourceStrings.GetResourceString(21732))
            };
        }

        // When this node is the tracker's largest node, matched by identifier Id, and is not an
        // activity partition, the list is replaced by the single attribute 21751 = 21755. That
        // list carries no attribute named 21150.
        var activeNode = BoundsTracker.LargestNode;
        var activeNodeId = activeNode == null ? null : ((IModelObject)activeNode).Identifier.Id;
        if (((IModelObject)node).Identifier.Id == activeNodeId
            && ((IMyUmlElement)node.Element).UmlType != AllUmlTypes.ActivityPartition)
        {
            iAttributes = new List<XAttribute> { new(ResourceStrings.GetResourceString(21751), ResourceStrings.GetResourceString(21755)) };
        }

        return iAttributes;
    }
}
