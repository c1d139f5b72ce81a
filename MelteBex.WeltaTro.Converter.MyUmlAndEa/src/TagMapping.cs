/*
 * Looks up tag definitions by key and hands them back as deferred specs whose text is built only
 * when asked for. A TagMapping pairs a formatter delegate with an optional dictionary of
 * PropertySpec entries and an optional list of ready-made DeferredPropertySpec items. FindEntry
 * checks the list first; otherwise it wraps a dictionary hit so that the hit's Name, Prefix and
 * Value pass through the formatter. The static MappingTable fields are dictionaries of the type
 * the constructor takes.
 */
using System.Collections.Generic;
using System.Linq;

internal class TagMapping
{
    /// <summary>
    /// Receives a definition's Name, Prefix and Value from FindEntry, in that order, and returns
    /// the string the deferred spec yields.
    /// </summary>
    public delegate string TemplateFormatter(string name, string prefix, string value);
    private TemplateFormatter formatter;
    /// <summary>
    /// Keyed lookup for specs that still need formatting; it may be null, in which case only
    /// deferredSpecs can match.
    /// </summary>
    private Dictionary<string, PropertySpec> specs;
    /// <summary>
    /// Specs already in deferred form, matched by Label; they take precedence over dictionary specs
    /// with the same key.
    /// </summary>
    private IEnumerable<DeferredPropertySpec> deferredSpecs;
    /// <summary>
    /// All three arguments are stored by reference, so passing a shared static table means every
    /// TagMapping built on it sees the same dictionary. With no trailing arguments, params supplies
    /// an empty array rather than null.
    /// </summary>
    public TagMapping(TemplateFormatter templateFormatter, Dictionary<string, PropertySpec> propertySpecs, params DeferredPropertySpec[] deferredPropertySpecs)
    {
        deferredSpecs = deferredPropertySpecs;
        specs = propertySpecs;
        formatter = templateFormatter;
    }
    /// <summary>
    /// Null-conditional Any compared with == true treats a null collection as empty. For example,
    /// null specs and no deferred specs give false, while one dictionary entry alone gives true.
    /// </summary>
    public bool HasAnyEntries() => specs?.Any() == true || deferredSpecs?.Any() == true;
    public DeferredPropertySpec FindEntry(string key)
    {
        // Linear scan with ordinal string equality; only the first item whose Label matches is
        // used, so later duplicates are never returned.
        var deferred = deferredSpecs?.FirstOrDefault(x => x.Label == key);
        if (deferred != null) return deferred;
        if (specs != null)
        {
            // Builds a new DeferredPropertySpec on every hit, labelled with the key and carrying
            // the definition's Description. The lambda captures the definition and calls formatter
            // only when it runs, so nothing is formatted during FindEntry itself. A null key that
            // no deferred label matched gets here and makes TryGetValue throw
            // ArgumentNullException.
            if (specs.TryGetValue(key, out var definition)) return new DeferredPropertySpec(key, () => formatter(definition.Name, definition.Prefix, definition.Value)!, definition.Description);
        }
        // Returns null when neither source knows the key, including when both sources are null.
        return null;
    }
    /// <summary>
    /// Every entry in every table below is built from three arguments. The first is usually the
    /// same StringTable entry as its key, the second is the same StringTable entry throughout, and
    /// the third is null unless noted. The tables use the default case-sensitive comparer, and the
    /// indexer initializer lets a repeated key overwrite silently. This table shares seven keys
    /// with MappingTable06 and adds three of its own.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable01 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(13856)] = new PropertySpec(StringTable.ResolveString(13856), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14042)] = new PropertySpec(StringTable.ResolveString(14042), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14039)] = new PropertySpec(StringTable.ResolveString(14039), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14017)] = new PropertySpec(StringTable.ResolveString(14017), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14077)] = new PropertySpec(StringTable.ResolveString(14077), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14070)] = new PropertySpec(StringTable.ResolveString(14070), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14049)] = new PropertySpec(StringTable.ResolveString(14049), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13979)] = new PropertySpec(StringTable.ResolveString(13979), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13975)] = new PropertySpec(StringTable.ResolveString(13975), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13966)] = new PropertySpec(StringTable.ResolveString(13966), StringTable.ResolveString(13863), null), };
    /// <summary>
    /// Six entries. The second through fifth carry a non-null third argument, and the fourth and
    /// fifth share the same one. The fourth and fifth keys reappear in MappingTable19 with
    /// different first arguments, and the second key reappears in MappingTable16 with a null third
    /// argument.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable02 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12803)] = new PropertySpec(StringTable.ResolveString(12803), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12635)] = new PropertySpec(StringTable.ResolveString(12635), StringTable.ResolveString(13863), StringTable.ResolveString(12850)), [StringTable.ResolveString(12832)] = new PropertySpec(StringTable.ResolveString(12832), StringTable.ResolveString(13863), StringTable.ResolveString(12980)), [StringTable.ResolveString(12581)] = new PropertySpec(StringTable.ResolveString(12581), StringTable.ResolveString(13863), StringTable.ResolveString(15704)), [StringTable.ResolveString(12759)] = new PropertySpec(StringTable.ResolveString(12759), StringTable.ResolveString(13863), StringTable.ResolveString(15704)), [StringTable.ResolveString(15697)] = new PropertySpec(StringTable.ResolveString(15697), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Single entry, whose key also opens MappingTable05 with the same arguments.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable03 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12415)] = new PropertySpec(StringTable.ResolveString(12415), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Three entries whose keys appear in no other table here.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable04 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12548)] = new PropertySpec(StringTable.ResolveString(12548), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12595)] = new PropertySpec(StringTable.ResolveString(12595), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12584)] = new PropertySpec(StringTable.ResolveString(12584), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// MappingTable03's single entry plus one more key.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable05 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12415)] = new PropertySpec(StringTable.ResolveString(12415), StringTable.ResolveString(13863), null), [StringTable.ResolveString(15690)] = new PropertySpec(StringTable.ResolveString(15690), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Ten entries: seven keys shared with MappingTable01, the key also found in MappingTable03,
    /// 05, 11 and 18, and two keys found only here.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable06 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(13136)] = new PropertySpec(StringTable.ResolveString(13136), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13979)] = new PropertySpec(StringTable.ResolveString(13979), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12415)] = new PropertySpec(StringTable.ResolveString(12415), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14042)] = new PropertySpec(StringTable.ResolveString(14042), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14039)] = new PropertySpec(StringTable.ResolveString(14039), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14017)] = new PropertySpec(StringTable.ResolveString(14017), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14077)] = new PropertySpec(StringTable.ResolveString(14077), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14070)] = new PropertySpec(StringTable.ResolveString(14070), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14049)] = new PropertySpec(StringTable.ResolveString(14049), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13105)] = new PropertySpec(StringTable.ResolveString(13105), StringTable.ResolveString(13863), null), };
    /// <summary>
    /// Nine entries; the first key is also used in MappingTable08, 11 and 17.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable07 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12363)] = new PropertySpec(StringTable.ResolveString(12363), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13298)] = new PropertySpec(StringTable.ResolveString(13298), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13280)] = new PropertySpec(StringTable.ResolveString(13280), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13188)] = new PropertySpec(StringTable.ResolveString(13188), StringTable.ResolveString(13863), null), [StringTable.ResolveString(13238)] = new PropertySpec(StringTable.ResolveString(13238), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12881)] = new PropertySpec(StringTable.ResolveString(12881), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12874)] = new PropertySpec(StringTable.ResolveString(12874), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12866)] = new PropertySpec(StringTable.ResolveString(12866), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12925)] = new PropertySpec(StringTable.ResolveString(12925), StringTable.ResolveString(13863), null), };
    /// <summary>
    /// Three entries. The last shares its key with MappingTable07, and the first key also leads
    /// MappingTable10 and MappingTable12.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable08 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12783)] = new PropertySpec(StringTable.ResolveString(12783), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12719)] = new PropertySpec(StringTable.ResolveString(12719), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12363)] = new PropertySpec(StringTable.ResolveString(12363), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Three entries with keys used nowhere else in this file.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable09 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12643)] = new PropertySpec(StringTable.ResolveString(12643), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12560)] = new PropertySpec(StringTable.ResolveString(12560), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12553)] = new PropertySpec(StringTable.ResolveString(12553), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Same two keys and arguments as MappingTable12.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable10 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12783)] = new PropertySpec(StringTable.ResolveString(12783), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12671)] = new PropertySpec(StringTable.ResolveString(12671), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Unlike the other tables holding this key, the first entry's first argument differs from its
    /// key.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable11 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12415)] = new PropertySpec(StringTable.ResolveString(12447), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12419)] = new PropertySpec(StringTable.ResolveString(12419), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12363)] = new PropertySpec(StringTable.ResolveString(12363), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Identical in content to MappingTable10; because they are separate instances, a change to one
    /// does not reach the other.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable12 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12783)] = new PropertySpec(StringTable.ResolveString(12783), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12671)] = new PropertySpec(StringTable.ResolveString(12671), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Single entry; its key is also in MappingTable10, 12 and 15.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable13 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12671)] = new PropertySpec(StringTable.ResolveString(12671), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Single entry with a key found only here.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable14 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12614)] = new PropertySpec(StringTable.ResolveString(12614), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Three entries, the first sharing its key with MappingTable13.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable15 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12671)] = new PropertySpec(StringTable.ResolveString(12671), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12661)] = new PropertySpec(StringTable.ResolveString(12661), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12648)] = new PropertySpec(StringTable.ResolveString(12648), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Seven entries; the fourth key also sits in MappingTable02, but here it has a null third
    /// argument.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable16 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(13957)] = new PropertySpec(StringTable.ResolveString(13957), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14012)] = new PropertySpec(StringTable.ResolveString(14012), StringTable.ResolveString(13863), null), [StringTable.ResolveString(14006)] = new PropertySpec(StringTable.ResolveString(14006), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12635)] = new PropertySpec(StringTable.ResolveString(12635), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12624)] = new PropertySpec(StringTable.ResolveString(12624), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12616)] = new PropertySpec(StringTable.ResolveString(12616), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12622)] = new PropertySpec(StringTable.ResolveString(12622), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Six entries. The last is the only entry in any table whose third argument is string.Empty
    /// rather than null or a StringTable entry, and its first argument also differs from its key.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable17 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12393)] = new PropertySpec(StringTable.ResolveString(12393), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12306)] = new PropertySpec(StringTable.ResolveString(12306), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12348)] = new PropertySpec(StringTable.ResolveString(12348), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12363)] = new PropertySpec(StringTable.ResolveString(12363), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12343)] = new PropertySpec(StringTable.ResolveString(12343), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12508)] = new PropertySpec(StringTable.ResolveString(12490), StringTable.ResolveString(13863), string.Empty) };
    /// <summary>
    /// Three entries. The first keeps its key as its first argument but adds a third argument,
    /// while the other two take a first argument different from their keys.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable18 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12415)] = new PropertySpec(StringTable.ResolveString(12415), StringTable.ResolveString(13863), StringTable.ResolveString(12916)), [StringTable.ResolveString(12897)] = new PropertySpec(StringTable.ResolveString(12826), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12821)] = new PropertySpec(StringTable.ResolveString(12808), StringTable.ResolveString(13863), null) };
    /// <summary>
    /// Reuses two keys of MappingTable02 but pairs each with a different first argument and a null
    /// third one, so the same keys produce differently built specs depending on which table is
    /// passed in.
    /// </summary>
    internal static Dictionary<string, PropertySpec> MappingTable19 = new Dictionary<string, PropertySpec> { [StringTable.ResolveString(12581)] = new PropertySpec(StringTable.ResolveString(12766), StringTable.ResolveString(13863), null), [StringTable.ResolveString(12759)] = new PropertySpec(StringTable.ResolveString(12787), StringTable.ResolveString(13863), null) };
}
