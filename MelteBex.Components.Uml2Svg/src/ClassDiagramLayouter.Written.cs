// Parts of ClassDiagramLayouter that its files call but do not contain, written from those
// callers: the lambda cache (DelegateCache), the small helper classes and the SVG name constants.
// Where the DiagramGenerator.2 copy (ClassBoxSvgBuilder.SelectorCache, same source order) holds
// the same lambda, its body is taken over; its hidden strings stay lookups into StringLookup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;

/// <summary>SVG names, and the generalization-filter names of the DiagramGenerator.2 copy.</summary>
internal static class Constants
{
    /// <summary>
    /// SVG element and attribute names used when building the output. As consts, their values are
    /// compiled into every place that uses them.
    /// </summary>
    internal const string ElementSvg = "svg";
    internal const string ElementG = "g";
    internal const string ElementMetadata = "metadata";
    internal const string ElementXhtmlDiv = "div";
    internal const string SvgTransform = "transform";
    internal const string SvgWidth = "width";
    internal const string SvgHeight = "height";
    /// <summary>
    /// Each access goes through StringLookup again rather than reading a stored field, so the
    /// property gives whatever the lookup returns at that moment.
    /// </summary>
    internal static string ST_Uml2SvgGeneralizationOnSubclass => StringLookup.Lookup(14904);
    internal static string TV_Uml2SvgGeneralizationOnSubclassList => StringLookup.Lookup(14893);
    internal static string TV_Uml2SvgGeneralizationOnSubclass => StringLookup.Lookup(14888);
    internal static string Whitelist => StringLookup.Lookup(14875);
    internal static string RootDiagramId => StringLookup.Lookup(14970);
    internal static string RootDiagramIdSeperator => StringLookup.Lookup(14965);
}

internal partial class ClassDiagramLayouter
{
    /// <summary>Ancestors of an element, nearest owner first.</summary>
    private static IEnumerable<IMyUmlElement> GetAncestors(IMyUmlElement element)
    {
        // Follows Owner links upward until one is null. The element itself is never yielded, and
        // an element without an owner gives an empty sequence. The walk is lazy, so the chain is
        // read only while the caller iterates.
        for (var owner = element.Owner; owner != null; owner = owner.Owner)
        {
            yield return owner;
        }
    }

    /// <summary>As in the DiagramGenerator.2 copy, each property is listed with its ToString text.</summary>
    private static string SvgText(IMyProperty property, bool simplified) => property.ToString();

    /// <summary>
    /// True only when the node's element and the element's direct owner have equal Identifier.Id
    /// values. A node without an element, or an owner that is not an IModelObject, gives false.
    /// node.Element is cast without a type test, so an element that is not an IModelObject throws
    /// InvalidCastException.
    /// </summary>
    private static bool HasOwner(IMyGraphNode node, IMyUmlElement element) =>
        node.Element != null && element.Owner is IModelObject owner && ((IModelObject)node.Element).Identifier.Id == owner.Identifier.Id;

    /// <summary>
    /// This is a struct, so AppendSection takes it by ref and the added height lands in the
    /// caller's variable. Passed by value, the growth would be lost when the method returns.
    /// </summary>
    private struct LayoutCursor
    {
        public long Offset;
    }

    /// <summary>
    /// Carries Classifier into IsOwnedByClassifier, so that the method can be handed over as a node
    /// predicate. Classifier must be set before the predicate runs.
    /// </summary>
    private sealed class ClassifierOwnerMatcher
    {
        public IMyNamedElement Classifier;

        /// <summary>True for the graph node that shows the owner of Classifier.</summary>
        public bool IsOwnedByClassifier(IMyGraphNode node) => HasOwner(node, Classifier);
    }

    private sealed class ElementContext
    {
        public IMyNamedElement Element;

        public bool IsOwnedByElement(IMyGraphNode node) => HasOwner(node, Element);

        public bool IsOwnedByElementSecond(IMyGraphNode node) => HasOwner(node, Element);
    }

    private sealed class AttributeMatcher
    {
        public string ExpectedValue;

        /// <summary>
        /// Compares the whole value of the class attribute, not one token of it, so "a b" does not
        /// match "a". An element without the attribute matches only when ExpectedValue is null.
        /// </summary>
        public bool HasMatchingAttribute(XElement element) => element.Attribute("class")?.Value == ExpectedValue;
    }

    private sealed class OperationVisibilityFilter
    {
        public bool[] HiddenVisibilities;

        /// <summary>
        /// Indexes by the numeric value of the Visibility enum, so HiddenVisibilities needs an
        /// entry for every value the enum can take. A shorter array throws
        /// IndexOutOfRangeException, and true at an index hides operations of that visibility.
        /// </summary>
        public bool IsVisibleOperation(IMyOperation operation) => !HiddenVisibilities[(int)operation.Visibility];
    }

    private sealed class CompartmentContext
    {
        public IMyGraphNode Node;
        public string[] ExcludedNames;
        public ClassDiagramLayouter Renderer;
        /// <summary>
        /// Receives the lists that AppendSection builds, in the order of the calls.
        /// </summary>
        public XElement Container;

        /// <summary>Ports that are not drawn as graph nodes of their own on the diagram.</summary>
        public bool IsUniqueAmongGraphNodes(IMyPort port) =>
            !Renderer.CurrentDiagram.GraphNodes.Any(node => node.Element != null && ((IModelObject)node.Element).Identifier.Id == ((IModelObject)port).Identifier.Id);

        /// <summary>
        /// Adds a titled list unless it is empty or excluded, and grows the height by a 22-unit
        /// header plus 13 units a row, as the stereotype groups do.
        /// </summary>
        public void AppendSection<T>(string title, string name, IEnumerable<T> items,
            Func<string, IEnumerable<T>, bool, XElement> createList, bool showInitialValues, ref LayoutCursor cursor)
        {
            // Materialized once, so that Count and createList see the same items and a lazy source
            // is enumerated only once.
            var list = items.ToList();
            if (list.Count == 0 || ExcludedNames.Contains(name))
            {
                return;
            }

            Container.Add(createList(title, list, showInitialValues));
            // For example, three rows add 22 + 3 * 13 = 61 to Offset, and a single row adds 35.
            cursor.Offset += 22 + list.Count * 13;
        }
    }

    /// <summary>Builds the "name = value" rows of the tagged value compartment and measures them.</summary>
    private sealed class LabelBuilder
    {
        public bool MeasureLabel;
        public IMyGraphNode GraphNode;
        public IMyNamedElement Owner;
        public bool StripQualifier;
        public float MeasuredHeight;
        public float MaxWidth;

        public object BuildLabelText(ITaggedValue taggedValue)
        {
            var name = taggedValue.Name;
            // An ordinal search for the last "::", so only the text after the final qualifier
            // stays. For example, "A::B::Tag" becomes "Tag", and a name without "::" is left
            // unchanged.
            var separator = name.LastIndexOf("::", StringComparison.Ordinal);
            if (StripQualifier && separator >= 0)
            {
                name = name.Substring(separator + 2);
            }

            // A null Value concatenates as an empty string, which gives "name = ".
            var text = name + " = " + taggedValue.Value;
            if (MeasureLabel)
            {
                // Each measured label adds 13 to MeasuredHeight and raises MaxWidth only when its
                // row is wider. From zero, n labels give a height of 13 * n and the width of the
                // widest row; with MeasureLabel false, neither value changes.
                MeasuredHeight += 13f;
                MaxWidth = Math.Max(MaxWidth, text.GetWidthInPixels());
            }

            return text;
        }
    }

    private sealed class DelegateCache
    {
        /// <summary>
        /// A single shared instance whose methods are passed as method groups to LINQ calls. It
        /// holds no fields, so sharing it across calls carries no state between them.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        internal bool IsNamedClass(IMyClass @class) => @class.Name == StringLookup.Lookup(28302);

        /// <summary>
        /// Uses the first value of the tagged values found under the looked-up name. No such tag, a
        /// null value, or text that int.TryParse rejects all give 0.
        /// </summary>
        internal int ParseTaggedInteger(IMyClass @class) =>
            int.TryParse(@class.GetTaggedValueByName(StringLookup.Lookup(28295), null).Select(TagValueRelay).FirstOrDefault(), out var result) ? result : 0;

        internal string TagValueRelay(ITaggedValue taggedValue) => taggedValue.Value;

        internal string FirstGroupValue(Match match) => match.Groups[1].Value;

        internal string SecondGroupValue(Match match) => match.Groups[2].Value;

        internal bool IsOtherNamedClass(IMyClass @class) => @class.Name == StringLookup.Lookup(28387);

        internal int ParseOtherTaggedInteger(IMyClass @class) => ParseTaggedInteger(@class);

        /// <summary>The class's tagged values in order; fewer than the 32 fields a row needs give null.</summary>
        internal DiagramStyleSettings ReadTagValueList(IMyClass @class)
        {
            // The values keep the order of OwnedTaggedValues. For example, a class with 31 tagged
            // values gives null, while one with 32 or more passes all of them to
            // DiagramStyleSettings.
            var values = @class.OwnedTaggedValues.Select(TagValueRelay).ToArray();
            return values.Length < 32 ? null : new DiagramStyleSettings(values);
        }

        /// <summary>
        /// This only filters out the null that ReadTagValueList returns for too-short lists.
        /// </summary>
        internal bool IsWithinLimit(DiagramStyleSettings settings) => settings != null;

        // Enabled entries are the columns (summed by width), the others the rows (summed by height).
        internal bool MatchesFirstKind(DiagramStyleSettings settings) => settings.IsEnabled;

        /// <summary>
        /// Sort keys: LineWeight orders the enabled entries and TextSize orders the others.
        /// </summary>
        internal int GetSortRank(DiagramStyleSettings settings) => settings.LineWeight;

        internal bool MatchesSecondKind(DiagramStyleSettings settings) => !settings.IsEnabled;

        internal int GetSortIndex(DiagramStyleSettings settings) => settings.TextSize;

        internal bool MatchesThirdKind(DiagramStyleSettings settings) => settings.IsEnabled;

        internal bool MatchesFourthKind(DiagramStyleSettings settings) => !settings.IsEnabled;

        internal string SelectTagDescription(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagSummary(ITaggedValue taggedValue) => taggedValue.Value;

        /// <summary>
        /// Matches by LocalName, so the attribute's namespace is ignored, and either of two
        /// looked-up values is accepted.
        /// </summary>
        internal bool IsStereotypeAttribute(XAttribute attribute) =>
            attribute.Name.LocalName == StringLookup.Lookup(30385)
            && (attribute.Value == StringLookup.Lookup(30377) || attribute.Value == StringLookup.Lookup(30366));

        /// <summary>
        /// Comparing an XName with a string turns the string into a name with no namespace, so a
        /// namespaced attribute with the same local name does not match here, unlike in
        /// IsStereotypeAttribute.
        /// </summary>
        internal bool ElementHasRefAttribute(XElement element) =>
            element.Attributes().Any(attribute => attribute.Name == StringLookup.Lookup(30348) && attribute.Value == StringLookup.Lookup(30346));

        internal string KeepText(string text) => text;

        /// <summary>
        /// string.EndsWith without a StringComparison compares using the current culture.
        /// </summary>
        internal bool EndsWithPropertySuffix(string text) => text.EndsWith(StringLookup.Lookup(27727));

        internal bool HasSpecialStereotype(IMyProperty property) => property.HasStereotype(StringLookup.Lookup(27839), StringComparison.Ordinal);

        /// <summary>
        /// A property without that tagged value contributes null, which concatenates as empty, so
        /// the label then begins with the looked-up separator.
        /// </summary>
        internal string TaggedNameLabel(IMyProperty property) =>
            property.GetTaggedValueByName(StringLookup.Lookup(27814)).FirstOrDefault()?.Value + StringLookup.Lookup(27776) + property.Name;

        internal bool HasPlainStereotype(IMyUmlElement element) => element.HasStereotype(StringLookup.Lookup(27778), null, StringComparison.Ordinal);

        internal bool IsQualifiedStereotype(IMyStereotype stereotype) =>
            stereotype.Name == StringLookup.Lookup(27846) && stereotype.QualifiedName.StartsWith(StringLookup.Lookup(27964));

        internal bool IsPlainPropertyKind(IMyProperty property) => !property.IsDerived;

        /// <summary>
        /// Yields one pair per stereotype, so a property with two stereotypes lands in two groups
        /// and a property with none lands in no group.
        /// </summary>
        internal IEnumerable<KeyValuePair<string, IMyProperty>> GroupStereotypeProperties(IMyProperty property) =>
            property.Stereotypes.Select(stereotype => new KeyValuePair<string, IMyProperty>(stereotype.Name, property));

        internal string GroupKey(KeyValuePair<string, IMyProperty> pair) => pair.Key;

        internal string GroupName(IGrouping<string, KeyValuePair<string, IMyProperty>> group) => group.Key;

        internal IMyProperty GroupProperty(KeyValuePair<string, IMyProperty> pair) => pair.Value;

        /// <summary>
        /// The property needs both: no stereotype, and no tagged value from FindTaggedValue.
        /// </summary>
        internal bool IsUnstereotyped(IMyProperty property) => property.Stereotype == null && FindTaggedValue(property) == null;

        /// <summary>
        /// An untyped property passes, and so does a property whose type lacks the looked-up
        /// stereotype.
        /// </summary>
        internal bool HasUntypedOrPlainType(IMyProperty property) =>
            property.Type == null || !property.Type.HasStereotype(StringLookup.Lookup(27962), null, StringComparison.Ordinal);

        internal bool IsKindThreeWithOwner(IMyProperty property) =>
            ((IMyPropertyExt)property).PropertyKind == PropertyKinds.StructuredProperty && FindTaggedValue(property) != null;

        /// <summary>
        /// Ports are excluded first. Any other property passes only when it lacks one looked-up
        /// stereotype and its type carries another.
        /// </summary>
        internal bool IsPortTypedWithStereotype(IMyProperty property) =>
            property is not IMyPort
            && !property.HasStereotype(StringLookup.Lookup(27942), null, StringComparison.Ordinal)
            && property.Type != null && property.Type.HasStereotype(StringLookup.Lookup(27915), null, StringComparison.Ordinal);

        internal bool HasStereotypeMarker(IMyProperty property) => property.HasStereotype(StringLookup.Lookup(28023), null, StringComparison.Ordinal);

        internal bool HasKindMarkerAttribute(XElement element) =>
            element.Attributes().Any(attribute => attribute.Name == StringLookup.Lookup(27988) && attribute.Value == StringLookup.Lookup(27986));

        internal bool HasStateAttribute(XElement element) =>
            element.Attributes().Any(attribute => attribute.Name == StringLookup.Lookup(27973) && attribute.Value == StringLookup.Lookup(28094));

        internal string TagValueOutput(ITaggedValue taggedValue) => taggedValue.Value;

        /// <summary>
        /// Drops tags whose names start with any of three looked-up prefixes, and tags whose value
        /// is null or empty.
        /// </summary>
        internal bool HasUsableTagValue(ITaggedValue taggedValue) =>
            !taggedValue.Name.StartsWith(StringLookup.Lookup(28119))
            && !taggedValue.Name.StartsWith(StringLookup.Lookup(28100))
            && !taggedValue.Name.StartsWith(StringLookup.Lookup(28214))
            && !string.IsNullOrEmpty(taggedValue.Value);

        internal string TagNameText(ITaggedValue taggedValue) => taggedValue.Name;

        internal string TagValueRaw(ITaggedValue taggedValue) => taggedValue.Value;

        internal bool IsOwnedStereotype(IMyStereotype stereotype) => stereotype.QualifiedName.StartsWith(StringLookup.Lookup(28188));

        internal string SelectTagLabel(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagValue(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagText(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagContent(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagData(ITaggedValue taggedValue) => taggedValue.Value;

        /// <summary>Stereotyped properties of a port type; their first tagged value is the port kind.</summary>
        internal bool HasPropertyStereotype(IMyProperty property) => property.Stereotype != null;

        /// <summary>
        /// Gives the first value in OwnedTaggedValues order, or null when the property has no
        /// tagged values.
        /// </summary>
        internal string GetPropertyTagValue(IMyProperty property) => property.OwnedTaggedValues.Select(TagValueRelay).FirstOrDefault();

        /// <summary>
        /// Compares the stereotype's Name, not its QualifiedName, with the entries of
        /// ContentExtensions.StereotypesNotVisible.
        /// </summary>
        internal bool IsIgnoredStereotype(IMyStereotype stereotype) => ContentExtensions.StereotypesNotVisible.Contains(stereotype.Name);

        /// <summary>
        /// This is a prefix test, so every qualified name that begins with those two letters is
        /// skipped, whether or not a separator follows them.
        /// </summary>
        internal bool IsSkippedStereotype(IMyStereotype stereotype) => stereotype.QualifiedName.StartsWith("EA");

        internal string SelectTagCaption(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagHint(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagTitle(ITaggedValue taggedValue) => taggedValue.Value;

        internal string SelectTagNote(ITaggedValue taggedValue) => taggedValue.Value;
    }
}
