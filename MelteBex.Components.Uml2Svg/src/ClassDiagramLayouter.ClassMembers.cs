/*
 * Renders a classifier's owned attributes as XHTML markup and merges it into a named placeholder
 * inside a diagram node's container. When the owner's grouping property has the expected value,
 * AppendClassMembers hides attributes by visibility, using the node's tagged values and the
 * diagram's show flags. It then groups the remaining attributes by stereotype name and builds one
 * list per group, with one row per property. The placeholder is always passed to
 * MergeIntoReplacement once found, together with the block, which may be null. Rows also depend on
 * CurrentDiagram, which decides whether subset and redefine constraints are shown.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal partial class ClassDiagramLayouter : DiagramConverterBase {

    private void AppendClassMembers(XElement container, IMyGraphNode node, bool useAlias) {
        // Nodes whose element is not a classifier return at once, before any placeholder is looked
        // up or merged.
        var classifier = node.Element as IMyClassifier;
        if (classifier == null) {
            return;
        }
        IMyUmlElement owner = node.Owner;
        // Without the placeholder there is nothing to merge into, so the method returns before
        // calling MergeIntoReplacement.
        XElement placeholder = FindDescendantByName(container, ResourceStrings.GetResourceString(26165));
        if (placeholder == null) {
            return;
        }
        // Stays null when grouping is off or no attribute survives filtering, and
        // MergeIntoReplacement still receives it in that state.
        XElement attributeBlock = null;
        bool grouped = ContentExtensions.GetPropertyValue(owner, ResourceStrings.GetResourceString(26126), ResourceStrings.GetResourceString(26142)) == ResourceStrings.GetResourceString(26142);
        if (grouped) {
            var hidden = new bool[FlagCount];
            // Each flag is set only when the first tagged value with that name equals the compared
            // resource value; later tags with the same name are ignored.
            hidden[2] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(26136)).Select(tag => tag.Value).FirstOrDefault() == ResourceStrings.GetResourceString(26142);
            hidden[3] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(26182)).Select(tag => tag.Value).FirstOrDefault() == ResourceStrings.GetResourceString(26142);
            hidden[1] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(26284)).Select(tag => tag.Value).FirstOrDefault() == ResourceStrings.GetResourceString(26142);
            hidden[6] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(26250)).Select(tag => tag.Value).FirstOrDefault() == ResourceStrings.GetResourceString(26142);
            var diagram = owner as IMyDiagram;
            if (diagram != null) {
                // The diagram's show flags can only add hiding, so an attribute hidden by a tag
                // stays hidden even when the diagram shows that visibility.
                hidden[2] = hidden[2] || !diagram.ShowPrivate;
                hidden[3] = hidden[3] || !diagram.ShowProtected;
                hidden[1] = hidden[1] || !diagram.ShowPublic;
            }
            // Where is lazy, so this filter runs only when the groups are materialised by ToList,
            // after every flag has been set.
            var visibleAttributes = classifier.OwnedAttributes.Where(attribute => {
                if (hidden[5] && attribute.IsStatic) {
                    return false;
                }
                if (hidden[2] && attribute.Visibility == VisibilityKinds.Private) {
                    return false;
                }
                if (hidden[3] && attribute.Visibility == VisibilityKinds.Protected) {
                    return false;
                }
                if (hidden[1] && attribute.Visibility == VisibilityKinds.Public) {
                    return false;
                }
                if (hidden[6] && attribute.Visibility == VisibilityKinds.Package) {
                    return false;
                }
                return true;
            });
            // OfType drops any surviving attribute that is not an IMyProperty, so such attributes
            // never appear in the output.
            var attributes = FilterByTaggedValue(node, ResourceStrings.GetResourceString(26352), visibleAttributes).OfType<IMyProperty>();
            // Attributes without a stereotype get a null key, and ordinal ordering puts that null
            // group before every named group.
            var groups = attributes.GroupBy(attribute => attribute.Stereotype?.Name).OrderBy(group => group.Key, StringComparer.Ordinal).ToList();
            if (groups.Any()) {
                // The outer block exists only when at least one group remains, so an empty
                // attribute set yields null rather than an empty element.
                attributeBlock = new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26319), new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(26321)));
                foreach (var group in groups) {
                    // The group with a null or empty key gets no heading row; its list follows
                    // directly.
                    if (!string.IsNullOrEmpty(group.Key)) {
                        attributeBlock.Add(new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26400), new object[] { new XAttribute(ResourceStrings.GetResourceString(26402), ResourceStrings.GetResourceString(26408)), new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26445), new object[] { new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(26442)), group.Key }) }));
                    }
                    var list = new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26551), new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(26546)));
                    // Ordinal ordering compares character codes, so "Zeta" sorts before "alpha".
                    foreach (var property in group.OrderBy(member => member.Name, StringComparer.Ordinal)) {
var name = property.Name;
// The alias replaces the name only when aliases are requested and the alias is non-empty.
if (useAlias) {
if (!string.IsNullOrEmpty(property.Alias)) {
name = property.Alias;
}
}
                        var staticMarker = string.Empty;
                        if (property.IsStatic) {
                            staticMarker = ResourceStrings.GetResourceString(26498);
                        }
                        var lower = property.Lower;
                        var upper = property.Upper;
                        // If lower and upper differ, both appear through the range format, for
                        // example lower "0" and upper "*". If they are equal and non-empty, the
                        // single-value format is used, for example lower "1" and upper "1". If
                        // both are empty or both are null, the result is an empty string.
                        var multiplicity = lower != upper ? string.Format(ResourceStrings.GetResourceString(26595), lower, upper) : string.IsNullOrEmpty(lower) ? "" : string.Format(ResourceStrings.GetResourceString(26596), lower);
                        string constraints = null;
                        // Constraints are built only when this diagram property matches the
                        // compared value; otherwise they stay null and the constraints span gets
                        // no text.
                        if (ContentExtensions.GetPropertyValue(CurrentDiagram, ResourceStrings.GetResourceString(26615), ResourceStrings.GetResourceString(26142)) == ResourceStrings.GetResourceString(26581)) {
                            // Empty names are dropped before sorting and joining, so no stray
                            // separators appear.
                            var subsets = string.Join(ResourceStrings.GetResourceString(26583), property.SubsettedProperties.Select(subsetted => subsetted.Name).Where(x => !string.IsNullOrEmpty(x)).OrderBy(x => x, StringComparer.Ordinal));
                            var redefines = string.Join(ResourceStrings.GetResourceString(26583), property.RedefinedProperties.Select(redefined => redefined.Name).Where(x => !string.IsNullOrEmpty(x)).OrderBy(x => x, StringComparer.Ordinal));
                            // An empty join becomes null, so JoinNonEmpty skips that part; with
                            // both parts empty, constraints ends up null.
                            subsets = !string.IsNullOrEmpty(subsets) ? ResourceStrings.GetResourceString(26577) + subsets : null;
                            redefines = !string.IsNullOrEmpty(redefines) ? ResourceStrings.GetResourceString(26586) + redefines : null;
                            constraints = ContentExtensions.JoinNonEmpty(ResourceStrings.GetResourceString(26583), subsets, redefines);
                            // The surrounding strings are added only when at least one of subsets
                            // or redefines was present.
                            constraints = !string.IsNullOrEmpty(constraints) ? ResourceStrings.GetResourceString(25645) + constraints + ResourceStrings.GetResourceString(25647) : null;
                        }
                        var type = property.Type;
                        // A property without a type gives a null id, and the type span then gets
                        // no reference attribute, because XElement ignores null content.
                        var typeId = type?.Identifier.Id;
                        var typeString = ContentExtensions.TypeString(property);
                        // Each row carries the property's id, and a class built from its
                        // lowercased visibility and its UmlType. Inside are spans for name, type,
                        // multiplicity, default and constraints.
                        list.Add(new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(25641),
                            new XAttribute(ResourceStrings.GetResourceString(25652), property.Identifier.Id),
                            new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(25655) + property.Visibility.ToString().ToLower() + ResourceStrings.GetResourceString(25624) + property.UmlType.ToString()),
                            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26445),
                                new XAttribute(ResourceStrings.GetResourceString(26402), staticMarker),
                                new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26445), new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(25702)), name + ResourceStrings.GetResourceString(25714)),
                                new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26445), new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(25725)), typeId != null ? new XAttribute(ResourceStrings.GetResourceString(25652), ResourceStrings.GetResourceString(25673) + typeId) : null, typeString == ResourceStrings.GetResourceString(25685) ? string.Empty : typeString),
                                new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26445), new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(25689)), multiplicity),
                                new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26445), new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(25789)), ContentExtensions.AppendIfAny(string.Empty, ResourceStrings.GetResourceString(25738), property.Default)),
                                new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26445), new XAttribute(ResourceStrings.GetResourceString(26315), ResourceStrings.GetResourceString(25750)), ContentExtensions.AppendIfAny(string.Empty, ResourceStrings.GetResourceString(25839), constraints)))));
                    }
                    // GroupBy never yields an empty group, so each list added here holds at least
                    // one row.
                    attributeBlock.Add(list);
                }
            }
        }
        // This call is reached whenever a classifier and its placeholder were found, whether or
        // not any markup was built.
        MergeIntoReplacement(placeholder, attributeBlock);
    }
}
