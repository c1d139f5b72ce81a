/*
 * Builds XHTML fragments for a class diagram node's operations and signal-like features, then
 * swaps them into placeholder elements found in the node's rendered part. AppendOperations and
 * AppendFeatures each locate a placeholder with FindDescendantByName and build a replacement, or
 * leave it null. They hand both to MergeIntoReplacement, which prefixes the placeholder's class
 * onto the new element, or removes the placeholder when nothing was built. Each rendered feature
 * goes through AppendFeatureEntry, which reads CurrentDiagram to decide how parameters appear. The
 * other helpers build sections, title items, table cells and property lists.
 */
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
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{

    private void AppendOperations(XElement diagramPart, IMyGraphNode node, bool showSelective)
    {
        IMyUmlElement owner = node.Owner;
        XElement classifier = FindDescendantByName(diagramPart, @"text-operation-classifier");

        if (classifier != null)
        {
            XElement classifierTemp = null;
            // Operations are rendered only when the owner's property equals the compared string;
            // otherwise classifierTemp stays null and the placeholder is removed at the end.
            bool showOperations = owner.GetPropertyValue(ResourceStrings.GetResourceString(25794), ResourceStrings.GetResourceString(25809)) == ResourceStrings.GetResourceString(25809);

            if (showOperations)
            {
                OperationVisibilityFilter visibilityFilter = new OperationVisibilityFilter();
                // The array is sized by FlagCount, so FlagCount must exceed 6 for these writes. A
                // slot turns true only when the tag's first value equals the compared string; a
                // missing tag yields null, so that visibility stays shown.
                visibilityFilter.HiddenVisibilities = new bool[FlagCount];
                visibilityFilter.HiddenVisibilities[2] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(25811)).Select(p => p.Value).FirstOrDefault() == ResourceStrings.GetResourceString(25809);
                visibilityFilter.HiddenVisibilities[3] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(25912)).Select(p => p.Value).FirstOrDefault() == ResourceStrings.GetResourceString(25809);
                visibilityFilter.HiddenVisibilities[1] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(25957)).Select(p => p.Value).FirstOrDefault() == ResourceStrings.GetResourceString(25809);
                visibilityFilter.HiddenVisibilities[6] = node.GetTaggedValueByName(ResourceStrings.GetResourceString(25922)).Select(p => p.Value).FirstOrDefault() == ResourceStrings.GetResourceString(25809);

                // A diagram owner's switches are OR-ed in, so they can add hiding to slots 2, 3
                // and 1 but can never undo hiding already set by a tag.
                if (owner is IMyDiagram myDiag)
                {
                    visibilityFilter.HiddenVisibilities[2] |= !myDiag.ShowPrivate;
                    visibilityFilter.HiddenVisibilities[3] |= !myDiag.ShowProtected;
                    visibilityFilter.HiddenVisibilities[1] |= !myDiag.ShowPublic;
                }

                // Operations stereotyped oclIsInvalid are excluded here; AppendFeatures lists them
                // in its Signals section instead. A null Stereotypes collection counts as no
                // stereotypes.
                IEnumerable<IMyOperation> visibleOperations = node.Element.OwnedElements.OfType<IMyOperation>().Where(o => o.Stereotypes == null || !o.Stereotypes.Any(s => s.Name == @"oclIsInvalid")).Where(visibilityFilter.IsVisibleOperation);
                // OfType restores the element type after tagged-value filtering and drops anything
                // that is not an operation.
                IEnumerable<IMyOperation> filteredOperations = FilterByTaggedValue(node, ResourceStrings.GetResourceString(26031), visibleOperations).OfType<IMyOperation>();

                // Operations without the category tag group under a null key. Ordinal ordering
                // puts null first, so with keys null, "B", "A" the order is null, "A", "B", and
                // the uncategorized group renders first.
                List<IGrouping<string, IMyOperation>> categorizedOperations = filteredOperations.GroupBy(o => o.GetTaggedValueByName("OPERATION_CATEGORY_STATE").Select(t => t.Value).FirstOrDefault()).OrderBy(grp => grp.Key, StringComparer.Ordinal).ToList();
                if (categorizedOperations.Any())
                {
                    classifierTemp = new XElement(DiagramGenerator.XHtmlNs + @"div", new XAttribute(@"class", @"attrlist"));

                    foreach (IGrouping<string, IMyOperation> opCategory in categorizedOperations)
                    {
                        // Null and empty keys get no heading; their operations still get their own
                        // list.
                        if (!string.IsNullOrEmpty(opCategory.Key))
                        {
                            XElement categoryEnvelop = new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(26014), new XAttribute(ResourceStrings.GetResourceString(26008), @"UmlCategoryName"), new XElement(DiagramGenerator.XHtmlNs + @"span", new XAttribute(@"class", @"UmlVisibilityPublic"), opCategory.Key));

                            classifierTemp.Add(categoryEnvelop);
                        }

                        XElement categoryGroup = new XElement(DiagramGenerator.XHtmlNs + @"dl", new XAttribute(@"class", @"ml"));

                        // Sorting uses Name, not the alias shown under showSelective. Ordinal
                        // order puts "Zeta" before "alpha" because uppercase letters have lower
                        // code points.
                        foreach (IMyOperation operation in opCategory.OrderBy(op => op.Name, StringComparer.Ordinal))
                        {
                            // A null source tag means no prefix text appears before the operation
                            // name.
                            AppendFeatureEntry(categoryGroup, operation, null, @"dt", showSelective);
                        }

                        classifierTemp.Add(categoryGroup);
                    }
                }
            }

            MergeIntoReplacement(classifier, classifierTemp);
        }
    }

    private void AppendFeatures(XElement diagramPart, IMyGraphNode node, bool showSelective)
    {
        XElement placeholder = FindDescendantByName(diagramPart, @"text-property-port");

        if (placeholder != null)
        {
            XElement signalSection = null;
            // Signals are shown only for the "simple" layout; any other value leaves signalSection
            // null, which removes the placeholder.
            bool isSimplified = node.Owner.GetPropertyValue(@"ClassifierLayout", @"compstruct") == @"simple";
            if (isSimplified)
            {
                IEnumerable<IMyReception> onlyReceptions = node.Element.OwnedElements.OfType<IMyReception>();

                // Receptions come first, followed by oclIsInvalid operations, each in
                // owned-element order. Union drops duplicates under default equality.
                IEnumerable<IMyFeature> features = onlyReceptions.Union<IMyFeature>(node.Element.OwnedElements.OfType<IMyOperation>().Where(o => o.Stereotypes != null && o.Stereotypes.Any(s => s.Name == @"oclIsInvalid")));

                if (features.Any())
                {
                    signalSection = CreateSection();
                    signalSection.Add(CreateTitleItem(@"Signals"));
                    XElement featureList = new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(6828), new XAttribute(ResourceStrings.GetResourceString(6831), ResourceStrings.GetResourceString(6837)));

                    foreach (IMyFeature feature in features)
                    {
                        // The literal "Signal" is inserted as text ahead of each entry's name
                        // span.
                        AppendFeatureEntry(featureList, feature, @"Signal", @"div", showSelective);
                    }

                    signalSection.Add(featureList);
                }
            }

            MergeIntoReplacement(placeholder, signalSection);
        }
    }

    private void AppendFeatureEntry(XElement parent, IMyFeature feature, string childTagSource, string childTagXhtml, bool showSelective)
    {
        string name = feature.Name;
        // The alias replaces the name only under showSelective and only when the alias is
        // non-empty. The direct cast requires every feature passed in to implement
        // IMyNamedElementExt.
        if (showSelective)
        {
            if (!string.IsNullOrEmpty(((IMyNamedElementExt)feature).Alias))
            {
                name = ((IMyNamedElementExt)feature).Alias;
            }
        }

        string staticClass = string.Empty;
        if (feature.IsStatic)
        {
            staticClass = @"UmlClassifierStatic";
        }

        string parameterAddon = string.Empty;
        if (feature is IParameterOwner paramOwner)
        {
            // The parameter display mode comes from the current diagram, not the node, so it is
            // the same for every entry. Four values are recognised; the first and any unrecognised
            // value leave the list empty.
            string shownParameters = CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(6853), ResourceStrings.GetResourceString(6869));
            if (shownParameters == ResourceStrings.GetResourceString(6869))
            {
                parameterAddon = string.Empty;
            }
            else if (shownParameters == ResourceStrings.GetResourceString(6871))
            {
                parameterAddon = string.Join(@", ", paramOwner.OwnedParameters.Select(p => p.TypeString()));
            }
            else if (shownParameters == ResourceStrings.GetResourceString(6865))
            {
                parameterAddon = string.Join(@", ", paramOwner.OwnedParameters.Select(p => p.Name + StringLookup.Lookup(32208) + p.TypeString()));
            }
            else if (shownParameters == ResourceStrings.GetResourceString(6867))
            {
                // This mode also appends a suffix to Out and Return parameters.
                parameterAddon = string.Join(@", ", paramOwner.OwnedParameters.Select(p => p.Name + StringLookup.Lookup(28229) + p.TypeString() + (p.Direction is ParameterDirectionKinds.Out or ParameterDirectionKinds.Return ? StringLookup.Lookup(28224) : "")));
            }
            else
            {
                parameterAddon = string.Empty;
            }
        }

        // The class attribute joins the tag name, the lowercased visibility and the UML type. The
        // parameter span is always emitted, so a feature without parameters still shows " ()". The
        // type span is added only for typed elements, because a null child is ignored.
        XElement thisChild = new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(6872),
            new XAttribute(ResourceStrings.GetResourceString(6875), feature.Identifier.Id),
            new XAttribute(@"class", ResourceStrings.GetResourceString(6956) + childTagXhtml + ResourceStrings.GetResourceString(6918) + feature.Visibility.ToString().ToLower() + ResourceStrings.GetResourceString(6912) + feature.UmlType.ToString()),
            new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(6926),
                new XAttribute(ResourceStrings.GetResourceString(6923), staticClass),
                childTagSource,
                new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(6926), new XAttribute(@"class", childTagXhtml + @"_name"), name),
                new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(6926), new XAttribute(@"class", $@"{childTagXhtml}ptype"), $@" ({parameterAddon})"),
                feature is IMyTypedElement typedElement ? new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(6926), new XAttribute(@"class", $@"{childTagXhtml}type"), ContentExtensions.AppendIfAny(string.Empty, ResourceStrings.GetResourceString(7017), typedElement.TypeString())) : null));

        parent.Add(thisChild);
    }

    /// <summary>
    /// Returns the first tagged value with a non-empty Value. It returns null when the lookup
    /// itself yields null or when no candidate qualifies.
    /// </summary>
    private static ITaggedValue FindTaggedValue(IMyProperty property)
    {
        IEnumerable<ITaggedValue> candidates = property.GetTaggedValueByName(ResourceStrings.GetResourceString(7028));
        if (candidates == null)
        {
            return null;
        }

        return candidates.FirstOrDefault(p => !string.IsNullOrEmpty(p.Value));
    }

    /// <summary>
    /// Scans every descendant with the resource-named element name and returns the first one that
    /// AttributeMatcher accepts for the expected value. Callers skip their work when this returns
    /// null.
    /// </summary>
    private static XElement FindDescendantByName(XElement root, string name)
    {
        AttributeMatcher matcher = new AttributeMatcher();
        matcher.ExpectedValue = name;
        return root.Descendants(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(7001)).FirstOrDefault(matcher.HasMatchingAttribute);
    }

    /// <summary>
    /// Replaces the placeholder with the generated element, or removes it outright when generated
    /// is null. When generated is not null, the placeholder must carry a class attribute.
    /// </summary>
    private static void MergeIntoReplacement(XElement toBeReplaced, XElement generated)
    {
        if (generated != null)
        {
            XAttribute oldClassAttribute = generated.Attribute(@"class");
            string oldClassValue = oldClassAttribute == null ? null : oldClassAttribute.Value;
            // Placeholder class "box" plus generated class "attrlist" gives "box attrlist". If
            // generated has no class, the result is "box " with a trailing space.
            generated.SetAttributeValue(@"class", toBeReplaced.Attribute(@"class").Value + @" " + oldClassValue);
        }

        toBeReplaced.ReplaceWith(generated);
    }

    private static XElement CreateSection()
    {
        return new XElement(DiagramGenerator.XHtmlNs + @"div", new XAttribute(@"class", @"attrlist"));
    }

    private static XElement CreateTitleItem(string title)
    {
        // A null title yields null, which XElement.Add ignores, so a section built without a title
        // holds only its cells.
        if (title != null)
        {
            return new XElement(DiagramGenerator.XHtmlNs + @"span", new XAttribute(@"class", @"UmlCategoryName"), new XAttribute(ResourceStrings.GetResourceString(7058), ResourceStrings.GetResourceString(7064)), new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(7154), title));
        }

        return null;
    }

    private static XElement CreateTextCell(object input, string cssClassName = "text-ellipsis")
    {
        // Each cell gets the given class and a nowrap attribute; the input becomes the cell
        // content as-is.
        return new XElement(DiagramGenerator.XHtmlNs + "td", new XAttribute("class", cssClassName), new XAttribute("nowrap", ResourceStrings.GetResourceString(7106)), input);
    }

    private static XElement CreateListSection(string title, IEnumerable<object> classifierList, string cssClassName = "text-ellipsis")
    {
        XElement row = CreateSection();

        row.Add(CreateTitleItem(title));

        // Every entry becomes its own cell in the same section, after the title item.
        foreach (object entry in classifierList)
        {
            row.Add(CreateTextCell(entry, cssClassName));
        }

        return row;
    }

    private static XElement CreatePropertyList(string title, IEnumerable<IMyProperty> properties, bool isSimplified = false)
    {
        // Each property is converted through SvgText with the simplified flag, and every cell uses
        // the UncatClassifierFeatureWrapper class instead of the default.
        return (CreateListSection(title, properties.Select(p => SvgText(p, isSimplified)), @"UncatClassifierFeatureWrapper"));
    }
}
