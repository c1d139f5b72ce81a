/*
 * Reads styling data stored on a UML element's properties and on its stereotyped owned elements,
 * and uses it to choose per-attribute and per-operation styles. The constructor parses two
 * key=value property strings into selectors and type filters. It then walks the owned elements
 * whose stereotype starts with the prefix below, turning each into a class spec, an operation spec
 * or an attribute spec. ResolveAttribute and ResolveOperation later read a key from a member
 * through StoreReference and look up the stored spec with that name. All state is set once in the
 * constructor; with a null element, overrides stay None and both resolve methods return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.Components.Uml2Svg.Extensions;

class UmlEaSpecifics
{
    /// <summary>
    /// Only stereotypes starting with this prefix mark store elements; the text after it is the
    /// store kind, so "EA Specifics 1.0::AttributeStore" gives "AttributeStore".
    /// </summary>
    const string _purePrefix = "EA Specifics 1.0::";

    /// <summary>
    /// Enum.TryParse accepts either a number or comma-separated names, so both "96" and
    /// "Overridden, Hidden" give Overridden plus Hidden.
    /// </summary>
    [Flags]
    enum SpecificsOverrides
    {
        None = 0,
        ClearAttributeFillColor = 1,
        ClearAttributeLineColor = 2,
        ClearAttributeTextSize = 4,
        ClearOperationColor = 8,
        ClearOperationTextSize = 16,
        /// <summary>
        /// Without this flag both resolve methods return null, whatever the stores hold.
        /// </summary>
        Overridden = 32,
        Hidden = 64,
        Locked = 128
    }

    /// <summary>
    /// Holds the values of the EntityStore entry, with colors as hex strings from
    /// DecimalColorToHex; it stays at its default, with null strings and zero size, when no such
    /// entry exists.
    /// </summary>
    public struct ClassSpec
    {
        public string Name;
        public int FontSize;
        public string FillColor;
        public string LineColor;
        public string TextColor;
    }

    /// <summary>
    /// One entry per AttributeStore element, where an empty color string or a TextSize of -1 marks
    /// a value absent from the store.
    /// </summary>
    public class AttributeSpec
    {
        public string Name;
        public int SortOrder;
        public string FillColor;
        public string LineColor;
        public int TextSize;
    }

    public class OperationSpec
    {
        public string Name;
        public int SortOrder;
        public string LineColor;
        public int TextSize;
    }

    private readonly SpecificsOverrides overrides;
    /// <summary>
    /// Tells StoreReference how to read a key from a member, either as a tagged value reference or
    /// as a storeReferences key.
    /// </summary>
    private readonly string attributeSelector;
    /// <summary>
    /// An empty value means the type filter is off; "#FFFFFF" is turned into empty below.
    /// </summary>
    private readonly string attributeEaType;
    private readonly string operationSelector;
    private readonly string operationEaType;
    private readonly ClassSpec classInfo;
    private readonly List<AttributeSpec> attributes;
    private readonly List<OperationSpec> operations;

    public ClassSpec ClassInfo => classInfo;
    public List<AttributeSpec> Attributes => attributes;
    public List<OperationSpec> Operations => operations;

    public UmlEaSpecifics(IMyUmlElement element)
    {
        if (element != null)
        {
            string propVal = element.GetPropertyValue(ResourceStrings.GetResourceString(23720), ResourceStrings.GetResourceString(23692));
            // A missing or unparseable value falls back to None, which disables both resolve
            // methods.
            overrides = Enum.TryParse<SpecificsOverrides>(propVal, out var value) ? value : SpecificsOverrides.None;

            // Escaped equals signs are restored before the text is split on ':', and the selector
            // values are escaped again once extracted.
            string specs = element.GetPropertyValue(ResourceStrings.GetResourceString(23762), "").Replace("@E@", "=");

            Dictionary<string, string> pairs = specs.KeyEqualValuePairs2Dictionary(':');
            attributeSelector = pairs.GetValue("DefaultBG", "").Replace("=", "@E@");
            // With no DefaultBG pair, the whole property text becomes the selector, re-escaped
            // like a pair value.
            if (attributeSelector == "")
            {
                attributeSelector = specs.Replace("=", "@E@");
            }
            attributeEaType = pairs.GetValue("NSColor", "");
            // "#FFFFFF" is treated as if no type were given, so the attribute type filter is
            // switched off.
            if (attributeEaType == "#FFFFFF")
            {
                attributeEaType = "";
            }

            specs = element.GetPropertyValue(ResourceStrings.GetResourceString(23810), "").Replace("@E@", "=");
            Dictionary<string, string> quads = specs.KeyEqualValuePairs2Dictionary(':');
            // Unlike the attribute selector, a missing DefaultBG leaves this selector empty, with
            // no fallback to the whole property text.
            operationSelector = quads.GetValue("DefaultBG", "").Replace("=", "@E@");
            operationEaType = quads.GetValue("NSColor", "");
            if (operationEaType == "#FFFFFF")
            {
                operationEaType = "";
            }
            attributes = new List<AttributeSpec>();
            operations = new List<OperationSpec>();
            // Owned elements without a prefixed stereotype are ignored and produce no spec.
            IEnumerable<IMyUmlElement> storeElements = element.OwnedElements.Where((IMyUmlElement x) => x.GetStereotypeNames(ContentExtensions.StereotypeChoice.EaSpecifics).Any((string s) => s.StartsWith(_purePrefix)));
            foreach (IMyUmlElement item in storeElements)
            {
                // When several stereotypes carry the prefix, the first one decides the store kind.
                string storeKind = item.GetStereotypeNames(ContentExtensions.StereotypeChoice.EaSpecifics).First((string s) => s.StartsWith(_purePrefix)).Substring(_purePrefix.Length);
                // The first matching tagged value is split into key=value pairs on ';'; when the
                // element has no such tagged value, storeValues is null.
                Dictionary<string, string> storeValues = item.GetTaggedValueByName(ResourceStrings.GetResourceString(23915), ResourceStrings.GetResourceString(23921) + storeKind).Select((ITaggedValue tv) => tv.Value.KeyEqualValuePairs2Dictionary(';')).FirstOrDefault();
                if (storeKind == "EntityStore")
                {
                    // A nonzero Flags value makes TextColor use a fixed color instead of the
                    // stored one.
                    int flags = storeValues.GetValueInt("Flags", 0);
                    classInfo = new ClassSpec
                    {
                        Name = storeValues.GetValue("Name", element.GetSafeName()),
                        FontSize = storeValues.GetValueInt("Roundness", 16),
                        FillColor = storeValues.GetValueInt("BGColor", 0).DecimalColorToHex(),
                        LineColor = storeValues.GetValueInt("FontColor", 12754832).DecimalColorToHex(),
                        TextColor = ((flags == 0) ? storeValues.GetValueInt("LineColor", 15790320) : 13741727).DecimalColorToHex()
                    };
                    // EntityStore elements never become attribute or operation entries, and a
                    // later EntityStore element replaces the class info taken from an earlier one.
                    continue;
                }
                string sortValue = item.GetTaggedValueByName(ResourceStrings.GetResourceString(21180), ResourceStrings.GetResourceString(23921) + storeKind).Select((ITaggedValue tv) => tv.Value).FirstOrDefault();
                // A missing or non-numeric sort value leaves sortOrder at 0.
                int.TryParse(sortValue, out int sortOrder);
                // -1 marks a value absent from the store; such colors become "" and such sizes
                // stay -1.
                int lineColor = storeValues.GetValueInt("BorderColor", -1);
                int textSize = storeValues.GetValueInt("BorderStyle", -1);
                if (storeKind == ResourceStrings.GetResourceString(21177))
                {
                    var operation = new OperationSpec
                    {
                        Name = item.GetSafeName(),
                        SortOrder = sortOrder,
                        LineColor = lineColor == -1 ? "" : lineColor.DecimalColorToHex(),
                        TextSize = textSize,
                    };
                    operations.Add(operation);
                }
                if (storeKind == "AttributeStore")
                {
                    int fillColor = storeValues.GetValueInt("Color", -1);
                    var attribute = new AttributeSpec
                    {
                        Name = item.GetSafeName(),
                        SortOrder = sortOrder,
                        FillColor = fillColor == -1 ? "" : fillColor.DecimalColorToHex(),
                        LineColor = lineColor == -1 ? "" : lineColor.DecimalColorToHex(),
                        TextSize = textSize,
                    };
                    attributes.Add(attribute);
                }
            }
        }
    }

    /// <summary>
    /// Returns a new spec copied from the stored entry whose Name equals the key read from the
    /// element, or null when Overridden is off, the type filter rejects the element, the key is
    /// null or no entry matches. Each style field is copied when its flag in overrides is set and
    /// is otherwise reset to "" or -1.
    /// </summary>
    public AttributeSpec ResolveAttribute(IMyNamedElement element)
    {
        if (overrides.HasFlag(SpecificsOverrides.Overridden))
        {
            string eaType = element.GetEaType();
            // The filter passes when no type is set and the element lacks the given stereotype, or
            // when its EA type equals the filter ignoring case; the cast throws
            // InvalidCastException for an element that isn't an IMyUmlElement.
            if ((string.IsNullOrEmpty(attributeEaType) && !((IMyUmlElement)element).HasStereotype(ResourceStrings.GetResourceString(18474), ResourceStrings.GetResourceString(18489), StringComparison.Ordinal)) || string.Equals(eaType, attributeEaType, StringComparison.InvariantCultureIgnoreCase))
            {
                string name = StoreReference(element, attributeSelector);

                if (name != null)
                {
                    // The match is exact and case-sensitive; when names repeat, only the first
                    // entry with that name is ever used.
                    var backup = Attributes.FirstOrDefault((AttributeSpec x) => x.Name == name);
                    if (backup != null)
                    {
                        // A new object is built, so the stored entries in Attributes are never
                        // changed by resolving.
                        var style = new AttributeSpec
                        {
                            Name = backup.Name,
                            SortOrder = backup.SortOrder,
                            FillColor = overrides.HasFlag(SpecificsOverrides.ClearAttributeFillColor) ? backup.FillColor : "",
                            LineColor = overrides.HasFlag(SpecificsOverrides.ClearAttributeLineColor) ? backup.LineColor : "",
                            TextSize = overrides.HasFlag(SpecificsOverrides.ClearAttributeTextSize) ? backup.TextSize : -1,
                        };
                        return style;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Works like ResolveAttribute, except that an empty type filter lets every element through
    /// with no stereotype check.
    /// </summary>
    public OperationSpec ResolveOperation(IMyNamedElement element)
    {
        if (overrides.HasFlag(SpecificsOverrides.Overridden))
        {
            string eaType = element.GetEaType();
            if (string.IsNullOrEmpty(operationEaType) || string.Equals(eaType, operationEaType, StringComparison.InvariantCultureIgnoreCase))
            {
                string name = StoreReference(element, operationSelector);

                if (name != null)
                {
                    var backup = Operations.FirstOrDefault((OperationSpec x) => x.Name == name);
                    if (backup != null)
                    {
                        var style = new OperationSpec
                        {
                            Name = backup.Name,
                            SortOrder = backup.SortOrder,
                            LineColor = overrides.HasFlag(SpecificsOverrides.ClearOperationColor) ? backup.LineColor : "",
                            TextSize = overrides.HasFlag(SpecificsOverrides.ClearOperationTextSize) ? backup.TextSize : -1,
                        };
                        return style;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A reference with the resource prefix uses its text after the first 12 characters as a tagged
    /// value name and returns that value, or null if there is none. Any other reference is
    /// lowercased and looked up in storeReferences, and null is returned when it isn't found.
    /// </summary>
    private static string StoreReference(IMyNamedElement element, string reference)
    {
        if (reference.StartsWith(ResourceStrings.GetResourceString(18528)))
        {
            return ((IMyUmlElement)element).GetTaggedValueByName(reference.Substring(12)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault();
        }
        // storeReferences uses the default case-sensitive comparer, so a lowered reference can
        // only match keys that are lowercase themselves.
        if (storeReferences.TryGetValue(reference.ToLower(), out ElementValueGetter getter))
        {
            return getter(element);
        }
        return null;
    }

    /// <summary>
    /// Maps three known tagged value texts to other labels and returns any other non-null text
    /// unchanged. A missing tagged value throws SwitchExpressionException, which passes out of
    /// ResolveAttribute or ResolveOperation.
    /// </summary>
    private static string MapKindLabel(IMyNamedElement element)
    {
        string kind = ((IMyUmlElement)element).GetTaggedValueByName(ResourceStrings.GetResourceString(23792)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault();
        if (kind == ResourceStrings.GetResourceString(23760))
            return ResourceStrings.GetResourceString(23813);
        if (kind == ResourceStrings.GetResourceString(23849))
            return ResourceStrings.GetResourceString(23834);
        if (kind == ResourceStrings.GetResourceString(23869))
            return ResourceStrings.GetResourceString(23905);
        if (kind != null)
            return kind;
        throw new SwitchExpressionException(kind);
    }

    /// <summary>
    /// Each getter returns the key text for a member, or null when the member lacks that value.
    /// </summary>
    private delegate string ElementValueGetter(IMyNamedElement element);

    /// <summary>
    /// Maps selector words to a way of reading a member's key, such as its alias, the first value
    /// of a named tagged value, its visibility, its stereotype name, its EA type or its kind label.
    /// Several words share a getter. The initializer adds entries one by one, so a duplicate key
    /// would throw while the type initializes.
    /// </summary>
    private static readonly Dictionary<string, ElementValueGetter> storeReferences = new()
    {
        { ResourceStrings.GetResourceString(18549), el => ((IMyNamedElementExt)el).Alias },
        { ResourceStrings.GetResourceString(18555), el => ((IMyUmlElement)el).GetTaggedValueByName(ResourceStrings.GetResourceString(23709)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault() },
        { ResourceStrings.GetResourceString(18512), MapKindLabel },
        { ResourceStrings.GetResourceString(18595), el => ((IMyUmlElement)el).GetTaggedValueByName(ResourceStrings.GetResourceString(23984)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault() },
        { ResourceStrings.GetResourceString(18616), el => ((IMyUmlElement)el).GetTaggedValueByName(ResourceStrings.GetResourceString(24047)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault() },
        { ResourceStrings.GetResourceString(18580), el => ((IMyUmlElement)el).GetTaggedValueByName(ResourceStrings.GetResourceString(24016)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault() },
        { ResourceStrings.GetResourceString(18586), el => ((IMyUmlElement)el).GetTaggedValueByName(ResourceStrings.GetResourceString(21052)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault() },
        { ResourceStrings.GetResourceString(18667), el => el.Visibility.ToString() },
        { ResourceStrings.GetResourceString(18681), el => ((IMyUmlElement)el).GetTaggedValueByName(ResourceStrings.GetResourceString(21111)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault() },
        { ResourceStrings.GetResourceString(18632), el => el.GetStereotypeName() },
        { ResourceStrings.GetResourceString(18651), el => el.GetEaType() },
        { ResourceStrings.GetResourceString(18698), el => ((IMyUmlElement)el).GetTaggedValueByName(ResourceStrings.GetResourceString(21082)).Select((ITaggedValue tv) => tv.Value).FirstOrDefault() },
        { ResourceStrings.GetResourceString(18796), el => ((IMyNamedElementExt)el).Alias },
        { ResourceStrings.GetResourceString(18757), el => el.GetStereotypeName() },
        { ResourceStrings.GetResourceString(18854), el => el.GetEaType() }
    };
}
