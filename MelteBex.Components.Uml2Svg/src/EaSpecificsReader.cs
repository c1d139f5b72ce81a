/*
 * Reads rendering settings stored on one UML element and answers style lookups for the attributes
 * and connectors drawn with it. The constructor does all the parsing once: a mode flag set, a name
 * selector and type filter for attributes and another pair for connectors, and the owned elements
 * that carry a matching stereotype, whose tagged values become one ElementStyle plus lists of
 * attribute and connector entries. FindAttribute and FindConnector return null unless the Enabled
 * bit is set. When it is, they derive a name from the queried element through GetCalculateFeature
 * and _methodsMap, find the stored entry with that exact name, and return a copy whose fields are
 * kept or blanked by the other mode bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.Components.Uml2Svg.Extensions;

internal class EaSpecificsReader
{
    private const string TaggedValueName = "EA Specifics 1.0::";
    
    /// <summary>
    /// Parsed once in the constructor; every lookup checks its Enabled bit first, and its Clear
    /// bits decide which stored fields a returned copy keeps.
    /// </summary>
    private readonly SpecificFlags _mode;
    private readonly string _defaultStereotype;
    private readonly string _defaultStereotypeRelation;
    /// <summary>
    /// Type filter applied in FindAttribute; empty means no type filter, with elements carrying a
    /// certain stereotype excluded instead.
    /// </summary>
    private readonly string _findFirstConnectorAssociatedWithNameEndWith;
    /// <summary>
    /// Type filter applied in FindConnector; empty means every relation passes.
    /// </summary>
    private readonly string _findFirstAttributeAssociatedWithNameEndWith;
    private readonly ElementStyle _Attribute;
    private readonly List<AttributeEntry> _constraints;
    private readonly List<ConnectorEntry> _relations;

    public ElementStyle Style
    {
        get
        {
            return _Attribute;
        }
    }

    public List<AttributeEntry> Attributes
    {
        get
        {
            return _constraints;
        }
    }

    public List<ConnectorEntry> Connectors
    {
        get
        {
            return _relations;
        }
    }
  
    /// <summary>
    /// With a null element nothing is assigned, so the mode is None, the selectors are null, and
    /// Attributes and Connectors return null lists.
    /// </summary>
    public EaSpecificsReader(IMyNamedElement element)
    {
        if (element != null)
        {
            string iaShapescriptModeEA = element.GetPropertyValue(StringLookup.Lookup(32428), StringLookup.Lookup(32411));
            // Enum.TryParse accepts flag names or a number, so "33" gives Enabled plus ClearLabel;
            // an unparseable or missing value falls back to None, which disables both lookups.
            _mode = Enum.TryParse(iaShapescriptModeEA, out SpecificFlags iaShapescriptMode) ? iaShapescriptMode : SpecificFlags.None;

            // The empty default keeps Replace from running on null. A substring is swapped out
            // before the string is parsed into a dictionary with ':' as separator, and the swap is
            // reversed on each extracted value.
            string eaShapescriptDefaultStereotypes = element.GetPropertyValue(StringLookup.Lookup(32395), "").Replace(StringLookup.Lookup(32392), StringLookup.Lookup(32398));
            var tvd = eaShapescriptDefaultStereotypes.KeyEqualValuePairs2Dictionary(':');
            
            _defaultStereotype = tvd.GetValue(StringLookup.Lookup(32407), "").Replace(StringLookup.Lookup(32398), StringLookup.Lookup(32392));
            
            // If no such key is present, the whole property value is used as the name, with the
            // swapped-out substring restored.
            if (_defaultStereotype == "")
            {
                _defaultStereotype = eaShapescriptDefaultStereotypes.Replace(StringLookup.Lookup(32398), StringLookup.Lookup(32392));
            }
            _findFirstConnectorAssociatedWithNameEndWith = tvd.GetValue(StringLookup.Lookup(32498), "");
            // One particular selector value is treated as equivalent to empty, so it turns the
            // type filter off.
            if (_findFirstConnectorAssociatedWithNameEndWith == StringLookup.Lookup(32486))
            {
                _findFirstConnectorAssociatedWithNameEndWith = "";
            }
            
            // The connector settings are parsed the same way as the attribute settings above, but
            // there is no whole-string fallback when the name key is absent.
            string eaShapescriptDefaultStereotypeRelation = element.GetPropertyValue(StringLookup.Lookup(32476), "").Replace(StringLookup.Lookup(32392), StringLookup.Lookup(32398));
            tvd = eaShapescriptDefaultStereotypeRelation.KeyEqualValuePairs2Dictionary(':');
            _defaultStereotypeRelation = tvd.GetValue(StringLookup.Lookup(32407), "").Replace(StringLookup.Lookup(32398), StringLookup.Lookup(32392));
            _findFirstAttributeAssociatedWithNameEndWith = tvd.GetValue(StringLookup.Lookup(32498), "");
            if (_findFirstAttributeAssociatedWithNameEndWith == StringLookup.Lookup(32486))
            {
                _findFirstAttributeAssociatedWithNameEndWith = "";
            }
            
            _constraints = new List<AttributeEntry>();
            _relations = new List<ConnectorEntry>();

            // Only owned elements whose stereotype names include one with the given prefix are
            // visited; their tagged values supply the style and the entries.
            foreach (IMyNamedElement ownedElement in element.OwnedElements.Where(iae => iae.GetStereotypeNames(ContentExtensions.StereotypeChoice.EaSpecifics).Any(n => n.StartsWith(StringLookup.Lookup(32719)))))
            {
                string ssStereotype = ownedElement.GetStereotypeNames(ContentExtensions.StereotypeChoice.EaSpecifics).First(n => n.StartsWith(StringLookup.Lookup(28723)));

                // Takes the first tagged value named after this stereotype and splits it on ';'
                // into a dictionary that the branches below read keys from.
                var tvs = ((IMyNamedElementExt)ownedElement).GetTaggedValueByName(StringLookup.Lookup(32549), StringLookup.Lookup(32547) + ssStereotype).Select(t => t.Value.KeyEqualValuePairs2Dictionary(';')).FirstOrDefault();
                
                // If several owned elements match this branch, each one overwrites the style, so
                // the last one wins; with none, Style keeps its default value with null strings
                // and zero width.
                if (ssStereotype == StringLookup.Lookup(32526))
                {
                    // A nonzero value replaces the configured text colour with a fixed colour.
                    int nameEnvironment = tvs.GetValueInt(StringLookup.Lookup(32628), 0);
                    _Attribute = new ElementStyle()
                    {
                        Label = tvs.GetValue(StringLookup.Lookup(32610), element.Name),
                        AltBoxWidthPixel = tvs.GetValueInt(StringLookup.Lookup(32602), 16),
                        FillColor = tvs.GetValueInt(StringLookup.Lookup(32584), 0).DecimalColorToHex(),
                        LineColor = tvs.GetValueInt(StringLookup.Lookup(32700), 12754832).DecimalColorToHex(),
                        TextColor = (nameEnvironment == 0 ? tvs.GetValueInt(StringLookup.Lookup(32690), 15790320) : 13741727).DecimalColorToHex()
                    };
                }
                else
                {
                    string dummy = ((IMyNamedElementExt)ownedElement).GetTaggedValueByName(StringLookup.Lookup(32668), StringLookup.Lookup(32547) + ssStereotype).Select(t => t.Value).FirstOrDefault();
                    // A missing or non-numeric value leaves sequence at 0.
                    int.TryParse(dummy, out int sequence);
                    // -1 marks an absent value; the entries below turn it into an empty colour
                    // string, and the width is stored as -1.
                    int color = tvs.GetValueInt(StringLookup.Lookup(32767), -1);
                    int width = tvs.GetValueInt(StringLookup.Lookup(32665), -1);
                    // The two stereotype checks are independent, so an element matching neither
                    // adds no entry.
                    if (ssStereotype == StringLookup.Lookup(32755))
                    {
                        var seaRelation = new ConnectorEntry()
                        {
                            Name = ownedElement.Name,
                            Sequence = sequence,
                            LineColor = color == -1 ? "" : color.DecimalColorToHex(),
                            LineWidth = width
                        };
                        Connectors.Add(seaRelation);
                    }
                    if (ssStereotype == StringLookup.Lookup(32732))
                    {
                        int textColor = tvs.GetValueInt(StringLookup.Lookup(32711), -1);
                        var seaAttribute = new AttributeEntry()
                        {
                            Name = ownedElement.Name,
                            Sequence = sequence,
                            TextColor = textColor == -1 ? "" : textColor.DecimalColorToHex(),
                            LineColor = color == -1 ? "" : color.DecimalColorToHex(),
                            LineWidth = width
                        };
                        Attributes.Add(seaAttribute);
                    }
                }
            }
        }
    }

    public AttributeEntry FindAttribute(IMyNamedElement attr)
    {
        // Requires the Enabled bit (32); for example mode 33 passes, mode 1 returns null at once.
        if ((this._mode & SpecificFlags.Enabled) == SpecificFlags.Enabled)
        {
            var eaType = attr.GetEaType();
            // With an empty filter, any element that lacks the given stereotype qualifies; with a
            // filter set, only elements whose type equals it, ignoring case, qualify.
            if ((string.IsNullOrEmpty(this._findFirstConnectorAssociatedWithNameEndWith) && ((IMyNamedElementExt)attr).HasStereotype(StringLookup.Lookup(29096), StringLookup.Lookup(29068), StringComparison.Ordinal) == false) || string.Equals(eaType, this._findFirstConnectorAssociatedWithNameEndWith, StringComparison.InvariantCultureIgnoreCase))
            {
                string attributeName = GetCalculateFeature(attr, this._defaultStereotype);
                if (attributeName != null)
                {
                    // The match is exact and case-sensitive, and the first entry with that name
                    // wins if names repeat.
                    var entry = Attributes.FirstOrDefault(i => i.Name == attributeName);
                    if (entry != null)
                    {
                        // A new entry is returned, so callers do not receive the list objects
                        // themselves.
                        var seaAttribute = new AttributeEntry() { Name = entry.Name, Sequence = entry.Sequence };
                        // Each field is kept only when its bit is set: with mode 35 (Enabled,
                        // ClearLabel, ClearColor) both colours are kept and the width becomes -1.
                        seaAttribute.TextColor = (this._mode & SpecificFlags.ClearLabel) != 0 ? entry.TextColor : "";
                        seaAttribute.LineColor = (this._mode & SpecificFlags.ClearColor) != 0 ? entry.LineColor : "";
                        seaAttribute.LineWidth = (this._mode & SpecificFlags.ClearWidth) != 0 ? entry.LineWidth : -1;
                        return seaAttribute;
                    }
                }
            }
        }
        return null;
    }

    public ConnectorEntry FindConnector(IMyNamedElement eaRelation)
    {
        if ((this._mode & SpecificFlags.Enabled) == SpecificFlags.Enabled)
        {
            var eaType = eaRelation.GetEaType();
            // Unlike FindAttribute, an empty filter lets any relation through, with no stereotype
            // exclusion.
            if (string.IsNullOrEmpty(this._findFirstAttributeAssociatedWithNameEndWith) || string.Equals(eaType, this._findFirstAttributeAssociatedWithNameEndWith, StringComparison.InvariantCultureIgnoreCase))
            {
                string connectorName = GetCalculateFeature(eaRelation, this._defaultStereotypeRelation);
                if (connectorName != null)
                {
                    var entry = Connectors.FirstOrDefault(i => i.Name == connectorName);
                    if (entry != null)
                    {
                        var seaRelation = new ConnectorEntry() { Name = entry.Name, Sequence = entry.Sequence };
                        // The connector bits 8 and 16 control colour and width, for example mode
                        // 40 keeps the colour and returns width -1.
                        seaRelation.LineColor = (this._mode & SpecificFlags.ClearConnectorColor) != 0 ? entry.LineColor : "";
                        seaRelation.LineWidth = (this._mode & SpecificFlags.ClearConnectorWidth) != 0 ? entry.LineWidth : -1;
                        return seaRelation;
                    }
                }
            }
        }
        return null;
    }

    #region Private methods
    /// <summary>
    /// Turns a selector string into a value read from the element; returns null when the selector
    /// is unknown or the element has no such value.
    /// </summary>
    private static string GetCalculateFeature(IMyNamedElement attr, string tvName)
    {
        // For selectors with this prefix, everything after the first twelve characters is used as
        // a tagged value name, and the first matching tagged value's text is returned.
        if (tvName.StartsWith(StringLookup.Lookup(29149)) == true)
        {
            var taggedValue = ((IMyNamedElementExt)attr).GetTaggedValueByName(tvName.Substring(12));
            return taggedValue.Select(i => i.Value).FirstOrDefault();
        }
        // The selector is lowercased before lookup, and the dictionary uses its default
        // case-sensitive comparer, so only lowercase keys in _methodsMap can ever match.
        if (_methodsMap.TryGetValue(tvName.ToLower(), out ValueResolver getGetterString) == true)
        {
            return getGetterString(attr);
        }
        return null;
    }

    /// <summary>
    /// Maps selector names to resolvers. Several resolvers read a single tagged value and return
    /// null when it is absent, and some different keys share the same resolver logic, such as
    /// alias, stereotype name and type.
    /// </summary>
    private static readonly Dictionary<string, ValueResolver> _methodsMap = new Dictionary<string, ValueResolver>()
    {
        { StringLookup.Lookup(29246), e => ((IMyNamedElementExt)e).Alias },
        { StringLookup.Lookup(29228), e => ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28715)).Select(t => t.Value).FirstOrDefault() },
        { StringLookup.Lookup(29204), e =>
            {
                // Three specific tagged values are each translated into a different returned
                // string; any other value, including null, is passed through unchanged.
                string visibility = ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28684)).Select(t => t.Value).FirstOrDefault();
                if (visibility == StringLookup.Lookup(28785))
                {
                    return StringLookup.Lookup(28783);
                }
                if (visibility == StringLookup.Lookup(28787))
                {
                    return StringLookup.Lookup(28772);
                }
                if (visibility == StringLookup.Lookup(28781))
                {
                    return StringLookup.Lookup(28771);
                }
                return visibility;
            }
        },
        { StringLookup.Lookup(29617), e => ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28757)).Select(t => t.Value).FirstOrDefault() },
        { StringLookup.Lookup(29596), e => ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28836)).Select(t => t.Value).FirstOrDefault() },
        { StringLookup.Lookup(29580), e => ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28815)).Select(t => t.Value).FirstOrDefault() },
        { StringLookup.Lookup(29570), e => ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28919)).Select(t => t.Value).FirstOrDefault() },
        { StringLookup.Lookup(29683), e => e.Visibility.ToString() },
        { StringLookup.Lookup(29665), e => ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28868)).Select(t => t.Value).FirstOrDefault() },
        { StringLookup.Lookup(29648), e => e.GetStereotypeName() },
        { StringLookup.Lookup(29635), e => e.GetEaType() },
        { StringLookup.Lookup(29744), e => ((IMyNamedElementExt)e).GetTaggedValueByName(StringLookup.Lookup(28973)).Select(t => t.Value).FirstOrDefault() },
        { StringLookup.Lookup(29728), e => ((IMyNamedElementExt)e).Alias },
        { StringLookup.Lookup(29712), e => e.GetStereotypeName() },
        { StringLookup.Lookup(29821), e => e.GetEaType() }
    };
    #endregion

    /// <summary>
    /// A named attribute style read from an owned element; empty colour strings and a width of -1
    /// mean the value is not set.
    /// </summary>
    public class AttributeEntry
    {
        public string Name;
        public int Sequence;
        public string TextColor;
        public string LineColor;
        public int LineWidth;
    }

    /// <summary>
    /// A named connector style, with the same empty-string and -1 conventions as AttributeEntry.
    /// </summary>
    public class ConnectorEntry
    {
        public string Name;
        public int Sequence;
        public string LineColor;
        public int LineWidth;
    }

    /// <summary>
    /// Bit values combine, so a mode of 63 sets Enabled and all five Clear bits.
    /// </summary>
    [Flags]
    private enum SpecificFlags
    {
        None = 0,
        ClearLabel = 1,
        ClearColor = 2,
        ClearWidth = 4,
        ClearConnectorColor = 8,
        ClearConnectorWidth = 16,
        Enabled = 32,
        Reserved64 = 64,
        Reserved128 = 128,
    }

    /// <summary>
    /// Style for the element itself, filled only from the owned element matching the style
    /// stereotype; Label falls back to the element's name.
    /// </summary>
    public struct ElementStyle
    {
        public string Label;
        public int AltBoxWidthPixel;
        public string FillColor;
        public string LineColor;
        public string TextColor;
    }

    private delegate string ValueResolver(IMyNamedElement element);
}
