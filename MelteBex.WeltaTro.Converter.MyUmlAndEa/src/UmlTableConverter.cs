/*
 * Turns rows read from an EA database into UML intermediate objects, one table kind per handler.
 * Convert first writes a few properties that every row gets, then hands the row to the base
 * EaTableConverter, whose per-table methods this class overrides. Each handler reads from
 * data.Original, writes properties and tags to data.New, and records links in
 * data.ConvertedReferences or the return set. The shared EaDbToUmlConverter builds child elements,
 * connector ends and diagram types. The IModelReader answers questions about other rows: their
 * owners, owned items, objects, and in and out references. Most keys are resolved through
 * StringTable.ResolveString rather than written as literals.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The class keeps no fields besides its two collaborators, so all per-row state lives on the
/// ToUmlConversionData passed to each handler.
/// </summary>
internal class UmlTableConverter : EaTableConverter<ToUmlConversionData>
{
    /// <summary>
    /// Shared converter that the handlers call to add converted elements, property elements and
    /// connector ends, and to apply diagram types and reference tags.
    /// </summary>
    private EaDbToUmlConverter converter;
    /// <summary>
    /// Used for lookups about rows other than the current one: owners, owned items, objects, and in
    /// and out references.
    /// </summary>
    private readonly IModelReader modelReader;

    private IModelReader ModelReader => modelReader;

    /// <summary>
    /// Stores the two collaborators as given, for use by the handlers.
    /// </summary>
    public UmlTableConverter(EaDbToUmlConverter converter, IModelReader modelReader)
    {
        this.converter = converter;
        this.modelReader = modelReader;
    }

    /// <summary>
    /// Common properties are written before the base class does the table-specific work, so every
    /// table kind gets them, including handlers that return WithYieldBreak instead of true.
    /// </summary>
    public override bool Convert(EaTable table, ToUmlConversionData data)
    {
        // The bool result is ignored; ApplyCommonProperties always returns true.
        ApplyCommonProperties(data);
        return base.Convert(table, data);
    }

    /// <summary>
    /// Copies one property straight across, with an empty string as the default argument, and
    /// stores a group value under another key. Always returns true.
    /// </summary>
    private bool ApplyCommonProperties(ToUmlConversionData data)
    {
        // The group value is read from one property, with the value of a second property passed as
        // the default argument. Because C# evaluates arguments eagerly, the second property is
        // read even when the first is present.
        string groupValue = data.Original.GetProperty(StringTable.ResolveString(26496), data.Original.GetProperty(StringTable.ResolveString(26502), null, null), null);
        data.New.SetProperty(StringTable.ResolveString(26557), data.Original.GetProperty(StringTable.ResolveString(26557), string.Empty, null));
        data.New.SetProperty(StringTable.ResolveString(26544), groupValue);
        return true;
    }

    /// <summary>
    /// Writes the fields shared by the handlers from t_objectrequires through t_propertytypes: the
    /// given value under one key, a fixed constant under another, and a fixed tag. Callers pass
    /// string.Empty when they have no specific value. Always returns true.
    /// </summary>
    private bool ApplyDefaultProperties(ToUmlConversionData data, string value)
    {
        data.New.SetProperty(StringTable.ResolveString(26542), value);
        data.New.SetProperty(StringTable.ResolveString(26207), StringTable.ResolveString(26184));
        data.New.SetTag(StringTable.ResolveString(26201), StringTable.ResolveString(26205), null);
        return true;
    }

    /// <summary>
    /// Maps two source properties to new keys, blanks two others and sets a fixed tag. Unlike the
    /// handlers that follow, it does not call ApplyDefaultProperties. The remaining columns become
    /// child elements through a TagMapping over MappingTable03, with no deferred specs.
    /// </summary>
    public override bool Convert_t_glossary(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(26177), data.Original.GetProperty(StringTable.ResolveString(26180), null, null));
        data.New.SetProperty(StringTable.ResolveString(26235), data.Original.GetProperty(StringTable.ResolveString(26217), null, null));
        data.New.SetProperty(StringTable.ResolveString(26128), string.Empty);
        data.New.SetProperty(StringTable.ResolveString(26209), string.Empty);
        data.New.SetTag(StringTable.ResolveString(26138), StringTable.ResolveString(26142), null);
        // TemplateFormatter wraps data.Original.GetProperty as a delegate, so the mapping can read
        // this row's original values through it.
        converter.AddConvertedElements(data, StringTable.ResolveString(26123), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable03, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Copies one property, applies the empty defaults, and adds elements through MappingTable02
    /// plus one deferred spec that turns a date-like source property into UTC text.
    /// </summary>
    public override bool Convert_t_objectrequires(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(26311), data.Original.GetProperty(StringTable.ResolveString(26345), null, null));
        ApplyDefaultProperties(data, string.Empty);
        // The spec is given a lambda, not a value. ToUtcDateText therefore runs only when the spec
        // invokes it, and it reads data.Original at that moment, with an empty string as the
        // default argument.
        converter.AddConvertedElements(data, StringTable.ResolveString(26341), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable02, new DeferredPropertySpec[] { new DeferredPropertySpec(StringTable.ResolveString(26243), () => UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(25452), "", null)), "") }));
        return true;
    }

    /// <summary>
    /// The key read for the copied property is reused as the element name passed to
    /// AddConvertedElements below.
    /// </summary>
    public override bool Convert_t_objectscenarios(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(24860), data.Original.GetProperty(StringTable.ResolveString(24852), null, null));
        ApplyDefaultProperties(data, string.Empty);
        converter.AddConvertedElements(data, StringTable.ResolveString(24852), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable04, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// The only handler in this group that copies no property of its own before the defaults are
    /// applied.
    /// </summary>
    public override bool Convert_t_image(ToUmlConversionData data)
    {
        ApplyDefaultProperties(data, string.Empty);
        converter.AddConvertedElements(data, StringTable.ResolveString(24880), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable05, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Sets a fixed value and applies the defaults, then builds the deferred specs. One spec is
    /// always added; a second is added only when the row's owner is the root identifier.
    /// </summary>
    public override bool Convert_t_xrefsystem(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(25078), StringTable.ResolveString(24977));
        ApplyDefaultProperties(data, string.Empty);
        // This first spec passes a resolved constant as its third argument, where the other
        // deferred specs in this file pass an empty string.
        List<DeferredPropertySpec> toManyEntries = new List<DeferredPropertySpec> { new DeferredPropertySpec(StringTable.ResolveString(24878), () => data.Original.GetProperty(StringTable.ResolveString(24755), "", null), StringTable.ResolveString(25040)) };
        // Only rows owned directly by ReferenceData.Instance.Root get the extra spec; rows owned
        // by anything else keep the single entry.
        if (ModelReader.GetOwner(data.Identifier) == ReferenceData.Instance.Root)
        {
            toManyEntries.Add(new DeferredPropertySpec(StringTable.ResolveString(26833), () => data.Original.GetProperty(StringTable.ResolveString(24758), "", null), ""));
        }

        // ToArray copies the list into an array, so the spec count, one or two, is fixed at this
        // point.
        converter.AddConvertedElements(data, StringTable.ResolveString(26824), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable06, toManyEntries.ToArray()));
        return true;
    }

    /// <summary>
    /// Copies one property and two tags, applies the defaults with a fixed value, and adds elements
    /// through MappingTable07 with one deferred date spec, in the same way as t_objectrequires.
    /// </summary>
    public override bool Convert_t_document(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(26769), data.Original.GetProperty(StringTable.ResolveString(26757), null, null));
        // The tag name and the source property share a key, so the value passes through unchanged;
        // the next line does the same for another key.
        data.New.SetTag(StringTable.ResolveString(26776), data.Original.GetProperty(StringTable.ResolveString(26776), null, null), null);
        data.New.SetTag(StringTable.ResolveString(27203), data.Original.GetProperty(StringTable.ResolveString(27203), null, null), null);
        ApplyDefaultProperties(data, StringTable.ResolveString(26850));
        converter.AddConvertedElements(data, StringTable.ResolveString(26865), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable07, new DeferredPropertySpec[] { new DeferredPropertySpec(StringTable.ResolveString(26858), () => UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(24737), "", null)), "") }));
        return true;
    }

    /// <summary>
    /// Same shape as t_script and t_template: one copied property, the defaults with a fixed value,
    /// then table-driven elements.
    /// </summary>
    public override bool Convert_t_trxtypes(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(27172), data.Original.GetProperty(StringTable.ResolveString(27347), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(27372));
        converter.AddConvertedElements(data, StringTable.ResolveString(27384), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable08, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Copies two properties under new keys. AddConvertedElements is given null instead of a
    /// TagMapping, as in t_propertytypes.
    /// </summary>
    public override bool Convert_t_statustypes(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(27362), data.Original.GetProperty(StringTable.ResolveString(27289), null, null));
        data.New.SetProperty(StringTable.ResolveString(27276), data.Original.GetProperty(StringTable.ResolveString(27322), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(27318));
        converter.AddConvertedElements(data, StringTable.ResolveString(27294), null);
        return true;
    }

    /// <summary>
    /// Copies one property, applies the defaults with a fixed value, and maps the remaining columns
    /// through MappingTable09.
    /// </summary>
    public override bool Convert_t_script(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(27308), data.Original.GetProperty(StringTable.ResolveString(27299), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(30044));
        converter.AddConvertedElements(data, StringTable.ResolveString(30027), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable09, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Copies two properties under new keys before the defaults are applied; the mapping uses
    /// MappingTable10.
    /// </summary>
    public override bool Convert_t_scenariotypes(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(30075), data.Original.GetProperty(StringTable.ResolveString(30078), null, null));
        data.New.SetProperty(StringTable.ResolveString(30150), data.Original.GetProperty(StringTable.ResolveString(30196), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(30063));
        converter.AddConvertedElements(data, StringTable.ResolveString(29973), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable10, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    public override bool Convert_t_template(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(30176), data.Original.GetProperty(StringTable.ResolveString(30183), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(30095));
        converter.AddConvertedElements(data, StringTable.ResolveString(30098), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable11, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Copies two properties under new keys, then applies the defaults and MappingTable12.
    /// </summary>
    public override bool Convert_t_requiretypes(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(30085), data.Original.GetProperty(StringTable.ResolveString(30136), null, null));
        data.New.SetProperty(StringTable.ResolveString(30117), data.Original.GetProperty(StringTable.ResolveString(29779), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(29775));
        converter.AddConvertedElements(data, StringTable.ResolveString(30132), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable12, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Copies two properties under new keys, then applies the defaults and MappingTable13.
    /// </summary>
    public override bool Convert_t_constrainttypes(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(29765), data.Original.GetProperty(StringTable.ResolveString(29816), null, null));
        data.New.SetProperty(StringTable.ResolveString(29813), data.Original.GetProperty(StringTable.ResolveString(29795), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(29697));
        converter.AddConvertedElements(data, StringTable.ResolveString(29727), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable13, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Like t_glossary and t_lists, it also blanks one key explicitly before the defaults and the
    /// MappingTable14 elements.
    /// </summary>
    public override bool Convert_t_genopt(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(29703), data.Original.GetProperty(StringTable.ResolveString(29754), null, null));
        data.New.SetProperty(StringTable.ResolveString(29748), string.Empty);
        ApplyDefaultProperties(data, StringTable.ResolveString(29917));
        converter.AddConvertedElements(data, StringTable.ResolveString(29730), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable14, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Copies no source value. It writes one blank key, then applies the defaults and the
    /// MappingTable15 elements.
    /// </summary>
    public override bool Convert_t_lists(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(29907), string.Empty);
        ApplyDefaultProperties(data, StringTable.ResolveString(29889));
        converter.AddConvertedElements(data, StringTable.ResolveString(29895), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable15, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Uses two deferred specs. One looks a value up with NameTranslator.FindValueByKey, the other
    /// converts a date to UTC text. Both read data.Original only when the specs invoke them.
    /// </summary>
    public override bool Convert_t_objecttests(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(29845), data.Original.GetProperty(StringTable.ResolveString(29832), null, null));
        ApplyDefaultProperties(data, StringTable.ResolveString(29855));
        converter.AddConvertedElements(data, StringTable.ResolveString(29951), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable16, new DeferredPropertySpec[]
        {
            new DeferredPropertySpec(StringTable.ResolveString(29933), () => NameTranslator.FindValueByKey(data.Original.GetProperty(StringTable.ResolveString(25433), "", null)), ""),
            new DeferredPropertySpec(StringTable.ResolveString(29927), () => UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(25427), "", null)), "")
        }));
        return true;
    }

    /// <summary>
    /// The second write uses the four-argument SetProperty overload, which takes an extra key, as
    /// several handlers below also do. Elements are added without a TagMapping.
    /// </summary>
    public override bool Convert_t_propertytypes(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(29839), data.Original.GetProperty(StringTable.ResolveString(29826), null, null));
        data.New.SetProperty(StringTable.ResolveString(29859), StringTable.ResolveString(30553), data.Original.GetProperty(StringTable.ResolveString(30544), null, null), null);
        ApplyDefaultProperties(data, StringTable.ResolveString(29869));
        converter.AddConvertedElements(data, StringTable.ResolveString(29885), null);
        return true;
    }

    /// <summary>
    /// Returns WithYieldBreak straight away, so this handler writes nothing itself; only the common
    /// properties from Convert reach data.New.
    /// </summary>
    public override bool Convert_t_xref(ToUmlConversionData data)
    {
        return data.WithYieldBreak();
    }

    /// <summary>
    /// Sets two fixed properties and copies every original tag under a prefixed name. It then adds
    /// the child elements and builds the UML type. Finally it places the new object and a link to
    /// the root identifier on the return set itself, and returns WithYieldBreak.
    /// </summary>
    public override bool Convert_usys_system(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(30540), StringTable.ResolveString(30531));
        data.New.SetProperty(StringTable.ResolveString(30591), StringTable.ResolveString(30573));

        // Each original tag keeps its value; only the name gains a fixed prefix. Example: a tag
        // named N is written as the resolved prefix followed by N.
        foreach (IIntermediateTag tag in data.Original.Object.Tags)
        {
            data.New.SetTag(StringTable.ResolveString(30491) + tag.Name, tag.Value, null);
        }

        converter.AddConvertedElements(data, StringTable.ResolveString(30531), null);
        // BuildUmlType receives the object builder, the model reader and the converter. It runs
        // after the tags and elements are in place.
        MyUmlTypeProvider.BuildUmlType(data.New.ObjectBuilder, ModelReader, converter);
        // The built object and a reference from this row to ReferenceData.Instance.Root are added
        // to the return set explicitly, before WithYieldBreak is returned.
        data.AddToReturn(data.New.Object);
        data.AddToReturn(new IntermediateReference(data.Identifier, ReferenceData.Instance.Root, StringTable.ResolveString(30473)));
        return data.WithYieldBreak();
    }

    /// <summary>
    /// Writes a fixed value, then three values under one shared second key: the original text, an
    /// empty string and a constant. A last property is copied with an empty-string default.
    /// </summary>
    public override bool Convert_t_attributeconstraints(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(30479), StringTable.ResolveString(30520));
        data.New.SetProperty(StringTable.ResolveString(30667), StringTable.ResolveString(30496), data.Original.GetProperty(StringTable.ResolveString(30712), string.Empty, null), null);
        data.New.SetProperty(StringTable.ResolveString(30513), StringTable.ResolveString(30496), string.Empty, null);
        data.New.SetProperty(StringTable.ResolveString(30719), StringTable.ResolveString(30496), StringTable.ResolveString(30702), null);
        data.New.SetProperty(StringTable.ResolveString(30683), data.Original.GetProperty(StringTable.ResolveString(30686), string.Empty, null));
        return true;
    }

    /// <summary>
    /// Same pattern as t_attributeconstraints: a fixed value, three writes under one shared second
    /// key (original text, constant, empty string), and one plain property copy.
    /// </summary>
    public override bool Convert_t_connectorconstraint(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(30688), StringTable.ResolveString(30621));
        data.New.SetProperty(StringTable.ResolveString(30289), StringTable.ResolveString(30645), data.Original.GetProperty(StringTable.ResolveString(30286), string.Empty, null), null);
        data.New.SetProperty(StringTable.ResolveString(30610), data.Original.GetProperty(StringTable.ResolveString(30601), null, null));
        data.New.SetProperty(StringTable.ResolveString(30594), StringTable.ResolveString(30645), StringTable.ResolveString(30636), null);
        data.New.SetProperty(StringTable.ResolveString(30638), StringTable.ResolveString(30645), string.Empty, null);
        return true;
    }

    /// <summary>
    /// Writes a fixed value and copies one property. Three values then go under one shared second
    /// key. The first read has a resolved constant as its default argument; the other two have an
    /// empty string.
    /// </summary>
    public override bool Convert_t_objectconstraint(ToUmlConversionData data)
    {
        string methodName;
        data.New.SetProperty(StringTable.ResolveString(30335), StringTable.ResolveString(30312));
        data.New.SetProperty(StringTable.ResolveString(30408), data.Original.GetProperty(StringTable.ResolveString(30415), null, null));
        data.New.SetProperty(StringTable.ResolveString(30257), StringTable.ResolveString(30224), data.Original.GetProperty(StringTable.ResolveString(30240), StringTable.ResolveString(30425), null), null);
        data.New.SetProperty(StringTable.ResolveString(30305), StringTable.ResolveString(30224), data.Original.GetProperty(StringTable.ResolveString(30219), string.Empty, null), null);
        data.New.SetProperty(StringTable.ResolveString(30427), StringTable.ResolveString(30224), data.Original.GetProperty(StringTable.ResolveString(30208), string.Empty, null), null);
        // The method name is read from meta info and not from the property of the same key used
        // above. Elements are added only when that name is set.
        methodName = data.Original.GetMetaInfo(StringTable.ResolveString(30208));
        if (!string.IsNullOrEmpty(methodName))
        {
            converter.AddConvertedElements(data, methodName, null);
        }

        return true;
    }

    /// <summary>
    /// Writes a fixed value and copies one property with an empty-string default. Three values go
    /// under one shared second key: the original text, an empty string and a constant.
    /// </summary>
    public override bool Convert_t_operationpres(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(30456), StringTable.ResolveString(30453));
        data.New.SetProperty(StringTable.ResolveString(30442), data.Original.GetProperty(StringTable.ResolveString(30433), string.Empty, null));
        data.New.SetProperty(StringTable.ResolveString(30379), StringTable.ResolveString(30351), data.Original.GetProperty(StringTable.ResolveString(29016), string.Empty, null), null);
        data.New.SetProperty(StringTable.ResolveString(30364), StringTable.ResolveString(30351), string.Empty, null);
        data.New.SetProperty(StringTable.ResolveString(30342), StringTable.ResolveString(30351), StringTable.ResolveString(30377), null);
        return true;
    }

    /// <summary>
    /// Applies the diagram type before any property writes. It then copies tags and properties,
    /// converts two dates to UTC text under one namespace key, passes several names through
    /// NormalizeLinkName, and adds the original object's converted elements to the return set as
    /// the last step.
    /// </summary>
    public override bool Convert_t_diagram(ToUmlConversionData data)
    {
        converter.ApplyDiagramType(data);
        data.New.SetProperty(StringTable.ResolveString(29530), StringTable.ResolveString(29557));
        data.New.SetTag(StringTable.ResolveString(29540), data.Original.GetProperty(StringTable.ResolveString(31896), "", null), null);
        // Both date tags use the same namespace key. A missing source date reaches ToUtcDateText
        // as an empty string.
        data.New.SetTagNs(StringTable.ResolveString(28985), StringTable.ResolveString(29147), UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(28985), string.Empty, null)), null);
        data.New.SetTagNs(StringTable.ResolveString(28860), StringTable.ResolveString(29147), UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(28860), string.Empty, null)), null);
        data.New.SetTag(StringTable.ResolveString(28870), data.Original.GetProperty(StringTable.ResolveString(28870), null, null), null);
        data.New.SetTag(StringTable.ResolveString(31225), data.Original.GetProperty(StringTable.ResolveString(31225), null, null), null);
        data.New.SetTag(StringTable.ResolveString(29055), data.Original.GetProperty(StringTable.ResolveString(29055), null, null), null);
        data.New.SetTag(StringTable.ResolveString(31048), data.Original.GetProperty(StringTable.ResolveString(31048), null, null), null);
        data.New.SetProperty(StringTable.ResolveString(28843), data.Original.GetProperty(StringTable.ResolveString(28844), null, null));
        data.New.SetProperty(StringTable.ResolveString(28740), data.Original.GetProperty(StringTable.ResolveString(28699), null, null));
        data.New.SetProperty(StringTable.ResolveString(31171), data.Original.GetProperty(StringTable.ResolveString(31171), null, null));
        // MapSideName is applied to this one value only; the names on the lines that follow go
        // through NormalizeLinkName instead.
        data.New.SetProperty(StringTable.ResolveString(28800), UmlTextMapper.MapSideName(data.Original.GetProperty(StringTable.ResolveString(28800), null, null)));
        data.New.SetProperty(StringTable.ResolveString(29178), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(29178), null, null)));
        data.New.SetProperty(StringTable.ResolveString(30985), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(31033), null, null)));
        data.New.SetProperty(StringTable.ResolveString(32443), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(31064), null, null)));
        data.New.SetProperty(StringTable.ResolveString(29156), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(29066), null, null)));
        data.New.SetProperty(StringTable.ResolveString(31009), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(31189), null, null)));
        data.New.SetProperty(StringTable.ResolveString(28909), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(28909), null, null)));
        data.New.SetProperty(StringTable.ResolveString(29039), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(28951), null, null)));
        // Runs after every write to data.New in this method, then returns true rather than
        // WithYieldBreak.
        data.AddToReturn(converter.EnumerateConvertedElements(data.Original.Object));
        return true;
    }

    /// <summary>
    /// Links this row to each item that points at the target of start's first matching out
    /// reference and whose owner is end. Example: start has out references to T1 and T2 in the
    /// pattern group. Only T1 is used, and each in-reference source S of T1 whose owner equals end
    /// yields a reference from data.Identifier to S.
    /// </summary>
    private void CreateOwnerEdge(ToUmlConversionData data, Identifier start, Identifier end, string pattern)
    {
        // Only the first out reference counts; any others in the same group are ignored.
        IntermediateReference? outreference = ModelReader.GetOutReferences(start, pattern).FirstOrDefault();
        if (outreference == null)
        {
            // With no matching out reference, nothing is added.
            return;
        }

        foreach (var item in ModelReader.GetInReferences(outreference.Target, StringTable.ResolveString(1597)))
        {
            var identifier = ModelReader.GetOwner(item.Source);
            // Several sources can share the same owner, so more than one reference may be added.
            if (identifier == end)
            {
                data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, item.Source, StringTable.ResolveString(1590)));
            }
        }
    }

    /// <summary>
    /// Copies a fixed set of properties and selected tags, and re-emits the owner reference and
    /// some out references. It then works out a subject for this diagram object and stores a group
    /// id built from that subject. The search follows the first target in one out-reference group
    /// and branches on that object's EA type. Types not listed in the switch leave the group id
    /// empty.
    /// </summary>
    public override bool Convert_t_diagramobjects(ToUmlConversionData data)
    {
        // The owner relation is first re-emitted under a new group name. This happens only
        // when an owner reference exists, as in the block below.
        if (data.OwnerReference != null)
        {
            // Source and target stay as they are in the owner reference; only the group name
            // changes.
            data.ConvertedReferences.Add(new IntermediateReference(data.OwnerReference.Source, data.OwnerReference.Target, StringTable.ResolveString(1758)));
        }
        data.New.SetProperty(StringTable.ResolveString(1691), StringTable.ResolveString(1684));
        data.New.SetProperty(StringTable.ResolveString(1774), data.Original.GetProperty(StringTable.ResolveString(1774), string.Empty, null));
        data.New.SetProperty(StringTable.ResolveString(1735), data.Original.GetProperty(StringTable.ResolveString(1735), string.Empty, null));
        data.New.SetProperty(StringTable.ResolveString(1677), data.Original.GetProperty(StringTable.ResolveString(1677), string.Empty, null));
        data.New.SetProperty(StringTable.ResolveString(1671), data.Original.GetProperty(StringTable.ResolveString(1671), string.Empty, null));
        data.New.SetProperty(StringTable.ResolveString(1790), data.Original.GetProperty(StringTable.ResolveString(1783), string.Empty, null));
        // Any property whose name contains the resolved substring becomes a tag with the same
        // name. Its value is read again through GetProperty.
        foreach (string propertyName in data.Original.Object.PropertyBag.Where(property => property.Name.Contains(StringTable.ResolveString(24816))).Select(property => property.Name))
        {
            data.New.SetTag(propertyName, data.Original.GetProperty(propertyName, null, null), null);
        }

        // Out references in one group are passed through unchanged.
        data.ConvertedReferences.AddRange(data.OutReferences.Where(reference => reference.GroupName == StringTable.ResolveString(24814)));
        if (data.OwnerReference != null)
        {
            // A second edge, this time from this row to the owner's target, under a different
            // group name from the re-emitted owner reference above.
            data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, data.OwnerReference.Target, StringTable.ResolveString(1727)));
        }

        // Fixed first argument for the group id format at the end of the method.
        string guidChild = StringTable.ResolveString(1698);
        Identifier? subjectIdentifier = null;
        // Only the first target in the group is considered. If there is none, subjectIdentifier
        // stays null and the group id stays empty.
        Identifier? objectIdentifier = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, StringTable.ResolveString(345)).FirstOrDefault();
        if (objectIdentifier != null)
        {
            IIntermediateObject? subject = ModelReader.GetObject(objectIdentifier);
            if (subject != null)
            {
                // Three groups of types. The first links to a sibling under the same container.
                // The second takes the object's own first out reference. Requirement goes one step
                // further, to a diagram owned by that target.
                switch (subject.GetEaType())
                {
                    case AllEaTypes.Abstraction:
                    case AllEaTypes.Realization:
                    case AllEaTypes.Substitution:
                    case AllEaTypes.Port:
                    case AllEaTypes.ConnectionPointReference:
                    case AllEaTypes.State:
                    case AllEaTypes.Lifeline:
                    case AllEaTypes.Interaction:
                        {
                            // owner is the target object's owner. The search below looks for an
                            // item owned by this diagram object's container that points at that
                            // owner.
                            Identifier owner = ModelReader.GetOwner(objectIdentifier);
                            Identifier? container = data.OwnerReference?.Target;
                            if (container == null)
                            {
                                // Without an owner reference there is no container to search, so
                                // no reference is added.
                                break;
                            }

                            // Flattens the out references of every item the container owns and
                            // takes the first one that targets owner. Example: container C owns A
                            // and B, and only B has a matching reference to owner, so a reference
                            // from this row to B is added.
                            IntermediateReference? other = ModelReader.GetOwned(container)
                                .SelectMany(identifier => ModelReader.GetOutReferences(identifier, StringTable.ResolveString(13333)))
                                .Where(reference => reference.Target == owner)
                                .FirstOrDefault();
                            if (other == null)
                            {
                                break;
                            }

                            // This branch adds a reference but leaves subjectIdentifier null, so
                            // for these types the group id stays empty.
                            data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, other.Source, StringTable.ResolveString(338)));
                            break;
                        }
                    case AllEaTypes.UMLObject:
                    case AllEaTypes.Feature:
                    case AllEaTypes.Function:
                        {
                            // The subject's first out reference in the group becomes the subject
                            // identifier. If there is none, the identifier stays null.
                            Identifier? innerSubjectIdentifier = ModelReaderExtensions.GetOutReferences(ModelReader, subject, StringTable.ResolveString(378)).FirstOrDefault();
                            if (innerSubjectIdentifier != null)
                            {
                                subjectIdentifier = innerSubjectIdentifier;
                            }

                            break;
                        }
                    // Uses the same out reference, then the first diagram owned by its target.
                    // Example: the requirement points to X, and X owns diagram D, so the subject
                    // becomes D's identifier. If any step is missing, the subject stays null.
                    case AllEaTypes.Requirement:
                        {
                            Identifier? innerSubjectIdentifier = ModelReaderExtensions.GetOutReferences(ModelReader, subject, StringTable.ResolveString(378)).FirstOrDefault();
                            if (innerSubjectIdentifier == null)
                            {
                                break;
                            }

                            IIntermediateObject? innerSubject = ModelReader.GetObject(innerSubjectIdentifier);
                            if (innerSubject == null)
                            {
                                break;
                            }

                            var firstOwnedDiagram = innerSubject.GetFirstOwnedDiagram(ModelReader);
                            if (firstOwnedDiagram == null)
                            {
                                break;
                            }

                            subjectIdentifier = firstOwnedDiagram.Identifier;
                            break;
                        }
                }
            }
        }

        // Stays empty unless one of the branches above found a subject.
        var groupId = string.Empty;
        if (subjectIdentifier != null)
        {
            // string.Format fills the resolved template with guidChild and the subject
            // identifier's ToString text.
            groupId = string.Format(StringTable.ResolveString(365), guidChild, subjectIdentifier);
        }

        // Always written, so a diagram object without a subject gets an empty group id rather than
        // no entry at all.
        data.New.SetProperty(StringTable.ResolveString(359), StringTable.ResolveString(273), groupId, null);
        return true;
    }

    /// <summary>
    /// Copies many original properties to tags, some with a resolved constant as the default, and
    /// converts two dates to UTC text. It also uses up data.Pdata5, a value carried on the
    /// conversion data. Finally it adds one tag and one reference for each non-empty target in one
    /// out-reference group.
    /// </summary>
    public override bool Convert_t_object(ToUmlConversionData data)
    {
        string pdata5;
        string owner;
        data.New.SetProperty(StringTable.ResolveString(803), UmlTextMapper.NormalizeVisibility(data.Original.GetProperty(StringTable.ResolveString(988), null, null)));
        data.New.SetTag(StringTable.ResolveString(633), data.Original.GetProperty(StringTable.ResolveString(633), "", null), null);
        data.New.SetTag(StringTable.ResolveString(959), data.Original.GetProperty(StringTable.ResolveString(959), "", null), "");
        data.New.SetTag(StringTable.ResolveString(978), data.Original.GetProperty(StringTable.ResolveString(978), null, null), null);
        data.New.SetTag(StringTable.ResolveString(576), data.Original.GetProperty(StringTable.ResolveString(576), "", null), null);
        data.New.SetTag(StringTable.ResolveString(626), data.Original.GetProperty(StringTable.ResolveString(630), "", null), null);
        data.New.SetTag(StringTable.ResolveString(953), data.Original.GetProperty(StringTable.ResolveString(953), null, null), null);
        data.New.SetTag(StringTable.ResolveString(606), data.Original.GetProperty(StringTable.ResolveString(606), null, null), null);
        // This tag and three later ones in this block pass the same constant as their default
        // argument.
        data.New.SetTag(StringTable.ResolveString(598), data.Original.GetProperty(StringTable.ResolveString(598), StringTable.ResolveString(1001), null), null);
        data.New.SetTag(StringTable.ResolveString(968), data.Original.GetProperty(StringTable.ResolveString(968), null, null), null);
        data.New.SetTag(StringTable.ResolveString(909), data.Original.GetProperty(StringTable.ResolveString(909), StringTable.ResolveString(1001), null), null);
        data.New.SetTag(StringTable.ResolveString(1023), data.Original.GetProperty(StringTable.ResolveString(1023), StringTable.ResolveString(1001), null), null);
        data.New.SetTag(StringTable.ResolveString(951), data.Original.GetProperty(StringTable.ResolveString(951), StringTable.ResolveString(1001), null), null);
        data.New.SetTagNs(StringTable.ResolveString(1002), StringTable.ResolveString(998), UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(1002), string.Empty, null)), null);
        data.New.SetTagNs(StringTable.ResolveString(931), StringTable.ResolveString(998), UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(931), string.Empty, null)), null);
        // This local comes from the row's own property; data.Pdata5 further down is a separate
        // value stored on the conversion data.
        pdata5 = data.Original.GetProperty(StringTable.ResolveString(966), string.Empty, null);
        // The tag is skipped only when the value equals the resolved comparison value.
        if (pdata5 != StringTable.ResolveString(964))
        {
            data.New.SetTag(StringTable.ResolveString(621), pdata5, null);
        }

        // Written once and then cleared, so a later read of data.Pdata5 finds null and the tag is
        // not written again from the same value.
        if (!string.IsNullOrEmpty(data.Pdata5))
        {
            data.New.SetTag(StringTable.ResolveString(614), data.Pdata5, null);
            data.Pdata5 = null;
        }

        owner = data.Original.GetProperty(StringTable.ResolveString(529), "", null);
        // An empty or missing owner produces no tag.
        if (!string.IsNullOrEmpty(owner))
        {
            data.New.SetTag(StringTable.ResolveString(521), owner, null);
        }

        data.New.SetTag(StringTable.ResolveString(512), data.Original.GetProperty(StringTable.ResolveString(512), null, null), null);
        data.New.SetTag(StringTable.ResolveString(573), data.Original.GetProperty(StringTable.ResolveString(564), null, null), null);
        // Rows of type Note skip this tag.
        if (data.Type != AllEaTypes.Note)
        {
            data.New.SetTag(StringTable.ResolveString(556), data.Original.GetProperty(StringTable.ResolveString(556), "", null), null);
        }

        // Only the first out reference in the group is used. Its target identifier is cast to
        // string for the tag value.
        var reference = data.OutReferences.FirstOrDefault(item => item.GroupName == StringTable.ResolveString(24731));
        if (reference != null)
        {
            data.New.SetTag(StringTable.ResolveString(549), (string)reference.Target, null);
        }

        string path = data.Original.GetProperty(StringTable.ResolveString(723), "", null);
        // Here, and for the tag two lines down, the third SetTag argument is an empty string where
        // most calls pass null.
        data.New.SetTag(StringTable.ResolveString(723), path, "");
        string tag = data.Original.GetProperty(StringTable.ResolveString(715), "", null);
        data.New.SetTag(StringTable.ResolveString(715), tag, "");
        // ConvertRunState runs between the plain tag copies and the GUID-tagged reference step.
        converter.ConvertRunState(data);
        // Picks one of two constants, depending on whether a meta info entry equals a given value.
        data.New.SetProperty(StringTable.ResolveString(707), StringTable.ResolveString(759), data.Original.GetMetaInfo(StringTable.ResolveString(750)) == StringTable.ResolveString(740) ? StringTable.ResolveString(668) : StringTable.ResolveString(742), null);
        converter.ApplyGuidTaggedReference(data);
        // Each non-empty target gets a tag and a reference; Identifier.Empty entries are skipped.
        foreach (Identifier item2 in MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, StringTable.ResolveString(659)))
        {
            if (item2 != Identifier.Empty)
            {
                // The tag name is the same on every pass; only the value and the GUID differ.
                string tagName = DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(644), StringTable.ResolveString(702), StringTable.ResolveString(673));
                // The GUID is requested from the tag name paired with the target's string form, so
                // each target supplies a different input.
                data.New.AddTag(IntermediateTagExt.Create(tagName, item2.Id, GuidGenerator.GetGuid(new[] { tagName, (string)item2 }), null, null));
                data.ConvertedReferences.AddReference(data.Identifier, item2, StringTable.ResolveString(674));
            }
        }

        return true;
    }

    /// <summary>
    /// Copies package properties and tags, converts two dates to UTC text, normalizes the
    /// stereotype, and picks a value from a meta info test, in the same style as t_object.
    /// </summary>
    public override bool Convert_t_package(ToUmlConversionData data)
    {
        string stereotype;
        string parentGuid;
        data.New.SetProperty(StringTable.ResolveString(3245), data.Original.GetProperty(StringTable.ResolveString(3924), null, null));
        data.New.SetProperty(StringTable.ResolveString(4051), UmlTextMapper.NormalizeVisibility(data.Original.GetProperty(StringTable.ResolveString(4072), null, null)));
        data.New.SetTag(StringTable.ResolveString(3848), data.Original.GetProperty(StringTable.ResolveString(3890), "", null), null);
        data.New.SetTag(StringTable.ResolveString(3911), data.Original.GetProperty(StringTable.ResolveString(3911), StringTable.ResolveString(3950), null), null);
        // Chooses between two constants depending on whether a meta info entry equals a resolved
        // value.
        data.New.SetProperty(StringTable.ResolveString(3974), StringTable.ResolveString(3820), data.Original.GetMetaInfo(StringTable.ResolveString(3742)) == StringTable.ResolveString(3713) ? StringTable.ResolveString(2318) : StringTable.ResolveString(2334), null);
        data.New.SetTag(StringTable.ResolveString(3000), data.Original.GetProperty(StringTable.ResolveString(2979), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(5521), data.Original.GetProperty(StringTable.ResolveString(5521), null, null), null);
        data.New.SetTag(StringTable.ResolveString(2630), data.Original.GetProperty(StringTable.ResolveString(2731), "", null), null);
        data.New.SetTag(StringTable.ResolveString(5508), data.Original.GetProperty(StringTable.ResolveString(5508), "", null), null);
        data.New.SetTag(StringTable.ResolveString(2164), data.Original.GetProperty(StringTable.ResolveString(2164), "", null), null);
        data.New.SetTag(StringTable.ResolveString(2358), data.Original.GetProperty(StringTable.ResolveString(2358), null, null), null);
        data.New.SetTag(StringTable.ResolveString(2645), data.Original.GetProperty(StringTable.ResolveString(2645), null, null), null);
        data.New.SetTagNs(StringTable.ResolveString(2076), StringTable.ResolveString(2545), UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(2076), string.Empty, null)), null);
        data.New.SetTagNs(StringTable.ResolveString(2512), StringTable.ResolveString(2545), UmlTextMapper.ToUtcDateText(data.Original.GetProperty(StringTable.ResolveString(2512), string.Empty, null)), null);
        // The stereotype goes through NormalizeLinkName before it is written, and SetTag gets a
        // resolved constant as its third argument.
        stereotype = UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(2050), "", null));
        data.New.SetTag(StringTable.ResolveString(5464), stereotype, StringTable.ResolveString(2334));
        parentGuid = data.Original.GetProperty(StringTable.ResolveString(2114), "", null);
        data.New.SetTag(StringTable.ResolveString(2475), parentGuid, "");
        return true;
    }

    /// <summary>
    /// Copies type-related tags and adds three property elements unless the type contains a marker.
    /// It writes a boolean derived from the type, normalizes several names, and applies the
    /// reference tag.
    /// </summary>
    public override bool Convert_t_attribute(ToUmlConversionData data)
    {
        data.New.SetTag(StringTable.ResolveString(5344), data.Original.GetProperty(StringTable.ResolveString(5344), null, null), null);
        data.New.SetTag(StringTable.ResolveString(5285), data.Original.GetProperty(StringTable.ResolveString(5285), null, null), null);
        string type = data.Original.GetProperty(StringTable.ResolveString(5270), null, null);
        data.New.SetTag(StringTable.ResolveString(5270), type, null);
        data.New.SetTag(StringTable.ResolveString(5297), data.Original.GetProperty(StringTable.ResolveString(5297), null, null), null);
        // Case-insensitive check under the current culture. Example: a null or empty type adds all
        // three elements, and so does any type that lacks the marker.
        if (string.IsNullOrEmpty(type) || !type.Contains(StringTable.ResolveString(5987), StringComparison.CurrentCultureIgnoreCase))
        {
            converter.AddPropertyElement(data, StringTable.ResolveString(5919), StringTable.ResolveString(5889), true);
            converter.AddPropertyElement(data, StringTable.ResolveString(5930), StringTable.ResolveString(6094), true);
            converter.AddPropertyElement(data, StringTable.ResolveString(6033), StringTable.ResolveString(6064), true);
        }

        // A null type writes null. Otherwise the ordinal, case-insensitive containment result is
        // written as invariant text. This test uses a different marker from the check above.
        data.New.SetProperty(StringTable.ResolveString(4397), type != null ? type.Contains(StringTable.ResolveString(4556), StringComparison.OrdinalIgnoreCase).ToInvariantString() : null);
        data.New.SetProperty(StringTable.ResolveString(10035), UmlTextMapper.NormalizeVisibility(data.Original.GetProperty(StringTable.ResolveString(10028), null, null)));
        data.New.SetProperty(StringTable.ResolveString(9702), StringTable.ResolveString(10056), data.Original.GetProperty(StringTable.ResolveString(10051), null, null), null);
        data.New.SetProperty(StringTable.ResolveString(9669), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(9718), null, null)));
        data.New.SetProperty(StringTable.ResolveString(9507), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(9507), null, null)));
        // NormalizeKeyword runs first, then NormalizeLinkName on its result.
        data.New.SetProperty(StringTable.ResolveString(4507), UmlTextMapper.NormalizeLinkName(UmlTextMapper.NormalizeKeyword(data.Original.GetProperty(StringTable.ResolveString(9570), null, null))));
        // The third argument is true here and false in t_operation and t_operationparams.
        converter.ApplyReferenceTag(data, null, true);
        // The value read, with its constant default argument, is passed through DefaultIfEmpty
        // before being written as a tag.
        data.New.SetTag(StringTable.ResolveString(10105), UmlTextMapper.DefaultIfEmpty(data.Original.GetProperty(StringTable.ResolveString(10105), StringTable.ResolveString(10109), null)), null);
        string path = data.Original.GetProperty(StringTable.ResolveString(9474), "", null);
        data.New.SetTag(StringTable.ResolveString(9992), path, "");
        string tag = UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(10013), "", null));
        data.New.SetTag(StringTable.ResolveString(10111), tag, StringTable.ResolveString(10087));
        data.New.SetTag(StringTable.ResolveString(5270), data.Original.GetProperty(StringTable.ResolveString(5270), null, null), null);
        return true;
    }

    /// <summary>
    /// Copies visibility, names and tags for an operation. ApplyReferenceTag runs with false, as in
    /// t_operationparams.
    /// </summary>
    public override bool Convert_t_operation(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(10231), data.Original.GetProperty(StringTable.ResolveString(10231), null, null));
        data.New.SetProperty(StringTable.ResolveString(9955), UmlTextMapper.NormalizeVisibility(data.Original.GetProperty(StringTable.ResolveString(9860), null, null)));
        data.New.SetProperty(StringTable.ResolveString(9836), StringTable.ResolveString(9808), data.Original.GetProperty(StringTable.ResolveString(9976), null, null), null);
        converter.ApplyReferenceTag(data, null, false);
        // The value read, with its constant default argument, passes through DefaultIfEmpty before
        // it is written.
        data.New.SetTag(StringTable.ResolveString(9893), UmlTextMapper.DefaultIfEmpty(data.Original.GetProperty(StringTable.ResolveString(9893), StringTable.ResolveString(8537), null)), null);
        data.New.SetTag(StringTable.ResolveString(9914), data.Original.GetProperty(StringTable.ResolveString(9914), null, null), null);
        data.New.SetProperty(StringTable.ResolveString(9898), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(9898), null, null)));
        data.New.SetProperty(StringTable.ResolveString(9906), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(9906), null, null)));
        data.New.SetProperty(StringTable.ResolveString(10114), StringTable.ResolveString(9808), data.Original.GetProperty(StringTable.ResolveString(10114), string.Empty, null), null);
        data.New.SetProperty(StringTable.ResolveString(8539), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(8532), null, null)));
        return true;
    }

    /// <summary>
    /// Writes a fixed value and stores the first capture group of a pattern match on one property.
    /// The raw property text is also kept as a tag.
    /// </summary>
    public override bool Convert_t_operationparams(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(8527), StringTable.ResolveString(8568));
        string prop = data.Original.GetProperty(StringTable.ResolveString(8561), string.Empty, null);
        // EaConstants.ValidationPattern is matched against the raw text; a missing property is
        // read as string.Empty and matched as well.
        System.Text.RegularExpressions.Match type = EaConstants.ValidationPattern.Match(prop);
        if (type.Success)
        {
            // Only a successful match writes this property; otherwise the key is left unset here.
            data.New.SetProperty(StringTable.ResolveString(8553), StringTable.ResolveString(8559), type.Groups[1].Value, null);
        }

        // The raw text is kept as a tag whether or not the pattern matched.
        data.New.SetTag(StringTable.ResolveString(8561), prop, null);
        converter.ApplyReferenceTag(data, null, false);
        data.New.SetTag(StringTable.ResolveString(8550), UmlTextMapper.DefaultIfEmpty(data.Original.GetProperty(StringTable.ResolveString(8550), StringTable.ResolveString(8474), null)), null);
        data.New.SetTag(StringTable.ResolveString(8476), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(8468), StringTable.ResolveString(8458), null)), null);
        return true;
    }

    /// <summary>
    /// First tags and links the items referenced from one group. It stops early if either end is
    /// itself a connector. Otherwise it copies prefixed properties as tags, except an excluded set,
    /// and splits the source and target references. It then builds both connector ends and writes a
    /// multiplicity tag when the value differs from the one expected for the end cardinalities.
    /// Transitions whose two ends both have kind None get a Shared target end.
    /// </summary>
    public override bool Convert_t_connector(ToUmlConversionData data)
    {
        // Takes the first target of each end group; either one can be null.
        Identifier? subjectEndIdentifier = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, StringTable.ResolveString(8448)).FirstOrDefault();
        Identifier? targetEndIdentifier = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, StringTable.ResolveString(8505)).FirstOrDefault();
        foreach (Identifier item in MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, StringTable.ResolveString(8510)))
        {
            if (item == Identifier.Empty)
            {
                continue;
            }

            string tagName = DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(8483), StringTable.ResolveString(8665), StringTable.ResolveString(8648));
            data.New.AddTag(IntermediateTagExt.Create(tagName, item.Id, GuidGenerator.GetGuid(new[] { tagName, (string)item }), null, null));
            data.ConvertedReferences.AddReference(data.Identifier, item, StringTable.ResolveString(8653));
        }

        // Set when either end resolves to a t_connector row of type Connector; one such end is
        // enough.
        bool isEndAggregate = false;
        if (subjectEndIdentifier != null)
        {
            var otherObject = ModelReader.GetObject(subjectEndIdentifier);
            if (otherObject != null && otherObject.GetEaTable() == EaTable.t_connector && otherObject.GetEaType() == AllEaTypes.Connector)
            {
                isEndAggregate = true;
            }
        }

        if (targetEndIdentifier != null)
        {
            var otherObject = ModelReader.GetObject(targetEndIdentifier);
            if (otherObject != null && otherObject.GetEaTable() == EaTable.t_connector && otherObject.GetEaType() == AllEaTypes.Connector)
            {
                isEndAggregate = true;
            }
        }

        // The early return comes after the tag loop above, so the tags and references added there
        // stay on the row.
        if (isEndAggregate)
        {
            return data.WithYieldBreak();
        }

        // Visibility is taken from data.Context.ResolveValue, not from data.Original.
        data.New.SetProperty(StringTable.ResolveString(8694), UmlTextMapper.NormalizeVisibility(data.Context.ResolveValue(StringTable.ResolveString(8675), null)));
        data.New.SetProperty(StringTable.ResolveString(8632), StringTable.ResolveString(8638), data.Original.GetProperty(StringTable.ResolveString(8617), null, null), null);
        // Suffixes of properties that the copy below leaves out; InformationFlow connectors leave
        // out two more.
        List<string> toManyEntries = new List<string>(new string[] { StringTable.ResolveString(8604), StringTable.ResolveString(8594), StringTable.ResolveString(8585) });
        if (data.Type == AllEaTypes.InformationFlow)
        {
            toManyEntries.Add(StringTable.ResolveString(8588));
            toManyEntries.Add(StringTable.ResolveString(8614));
        }

        // Each property with the prefix becomes a tag unless its name equals the exclusion prefix
        // plus one of the listed suffixes. Example: with suffix E in the list, a property named
        // exclusion prefix + E is skipped. The test is exact, case-sensitive equality.
        foreach (IntermediateProperty property in data.Original.Object.PropertyBag.Where(item => item.Name.StartsWith(StringTable.ResolveString(24726), StringComparison.Ordinal)))
        {
            if (!toManyEntries.Any(entry => property.Name == StringTable.ResolveString(25458) + entry))
            {
                data.New.SetTag(property.Name, property.Value, null);
            }
        }

        string sourceReference = data.Original.GetProperty(StringTable.ResolveString(8276), null, null);
        string targetReference = data.Original.GetProperty(StringTable.ResolveString(8258), null, null);
        // One AddConvertedElements call covers both ends, and it runs when either reference is
        // non-empty.
        if (!string.IsNullOrEmpty(sourceReference) || !string.IsNullOrEmpty(targetReference))
        {
            converter.AddConvertedElements(data, StringTable.ResolveString(8304), null);
        }

        if (!string.IsNullOrEmpty(sourceReference))
        {
            // Splits off the last character. Example: "abc3" gives "abc" and "3"; a one-character
            // value gives an empty body plus that character.
            data.New.SetTag(StringTable.ResolveString(8289), sourceReference.Substring(0, sourceReference.Length - 1), null);
            data.New.SetTag(StringTable.ResolveString(8203), sourceReference.Substring(sourceReference.Length - 1, 1), null);
        }

        // Splits the target reference the same way as the source reference above.
        if (!string.IsNullOrEmpty(targetReference))
        {
            data.New.SetTag(StringTable.ResolveString(8234), targetReference.Substring(0, targetReference.Length - 1), null);
            data.New.SetTag(StringTable.ResolveString(8402), targetReference.Substring(targetReference.Length - 1, 1), null);
        }

        data.New.SetTag(StringTable.ResolveString(8435), data.Original.GetProperty(StringTable.ResolveString(8435), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8341), data.Original.GetProperty(StringTable.ResolveString(8341), StringTable.ResolveString(8346), null), null);
        data.New.SetTag(StringTable.ResolveString(9031), data.Original.GetProperty(StringTable.ResolveString(9031), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8381), data.Original.GetProperty(StringTable.ResolveString(8381), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(9062), data.Original.GetProperty(StringTable.ResolveString(9062), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(9069), data.Original.GetProperty(StringTable.ResolveString(9069), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8322), data.Original.GetProperty(StringTable.ResolveString(8322), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8331), data.Original.GetProperty(StringTable.ResolveString(8331), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8358), data.Original.GetProperty(StringTable.ResolveString(8358), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8348), data.Original.GetProperty(StringTable.ResolveString(8348), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8427), data.Original.GetProperty(StringTable.ResolveString(8427), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(9072), data.Original.GetProperty(StringTable.ResolveString(9072), string.Empty, null), null);
        data.New.SetTag(StringTable.ResolveString(8416), data.Original.GetProperty(StringTable.ResolveString(8416), string.Empty, null), StringTable.ResolveString(8346));
        // Another value taken from the context rather than from the original row.
        data.New.SetProperty(StringTable.ResolveString(9041), UmlTextMapper.NormalizeLinkName(data.Context.ResolveValue(StringTable.ResolveString(9034), null)));
        Identifier? signalIdentifier = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, StringTable.ResolveString(8375)).FirstOrDefault();
        // With no signal target, an empty string is written, not null.
        data.New.SetTag(StringTable.ResolveString(8991), signalIdentifier == null ? string.Empty : signalIdentifier.Id, null);

        Identifier connectorIdentifier = data.Identifier;
        string multiplicity = data.Original.GetProperty(StringTable.ResolveString(9181), "", null);
        // Each end counts as many when this three-argument read equals the resolved value; both
        // ends use the same read with different keys.
        bool sourceCardinalityReferenceIsMany = data.Original.GetProperty(StringTable.ResolveString(9003), StringTable.ResolveString(9021), StringTable.ResolveString(9011)) == StringTable.ResolveString(9012);
        bool targetCardinalityReferenceIsMany = data.Original.GetProperty(StringTable.ResolveString(8973), StringTable.ResolveString(9021), StringTable.ResolveString(9011)) == StringTable.ResolveString(9012);
        // The join reference is re-emitted only when data.New already carries this tag.
        if (data.New.GetTagAsIs(StringTable.ResolveString(9175), null) != null)
        {
            var joinReference = data.OutReferences.FirstOrDefault(item => item.GroupName == StringTable.ResolveString(24704));
            if (joinReference != null)
            {
                data.ConvertedReferences.AddReference(joinReference.Source, joinReference.Target, StringTable.ResolveString(9204));
            }
        }

        // The source end is built first (true) and the target end second (false). Both results are
        // stored on data and used by the checks below.
        data.SourceEndObject = converter.CreateConnectorEnd(data, true, sourceCardinalityReferenceIsMany, subjectEndIdentifier, connectorIdentifier);
        data.TargetEndObject = converter.CreateConnectorEnd(data, false, targetCardinalityReferenceIsMany, targetEndIdentifier, connectorIdentifier);

        // Looks for a reference from this row in one group. It runs after both CreateConnectorEnd
        // calls, so any references they add are included.
        var otherSource = data.ConvertedReferences.FirstOrDefault(item => item.Source == data.Identifier && item.GroupName == StringTable.ResolveString(25419));
        if (otherSource != null)
        {
            var otherObject = ModelReader.GetObject(otherSource.Target);
            if (otherObject != null && otherObject.MetaInfo.GetInfoTag(StringTable.ResolveString(9194)) == StringTable.ResolveString(9187))
            {
                data.New.SetTag(StringTable.ResolveString(9119), (string)otherSource.Target, null);
            }

            // The reference is removed whether or not the tag was written.
            data.ConvertedReferences.Remove(otherSource);
        }

        // The four clauses cover every combination of the two flags, so exactly one expected value
        // applies. Example: source many and target single uses the third clause, and the tag is
        // written only if multiplicity differs from that clause's resolved value.
        if ((sourceCardinalityReferenceIsMany && targetCardinalityReferenceIsMany && multiplicity != StringTable.ResolveString(9094))
            || (!sourceCardinalityReferenceIsMany && targetCardinalityReferenceIsMany && multiplicity != StringTable.ResolveString(9143))
            || (sourceCardinalityReferenceIsMany && !targetCardinalityReferenceIsMany && multiplicity != StringTable.ResolveString(8797))
            || (!sourceCardinalityReferenceIsMany && !targetCardinalityReferenceIsMany && multiplicity != StringTable.ResolveString(8771)))
        {
            data.New.SetTag(StringTable.ResolveString(8831), multiplicity, null);
        }

        string sourceKind = data.SourceEndObject.GetProperty(StringTable.ResolveString(8732), null, null);
        string targetKind = data.TargetEndObject.GetProperty(StringTable.ResolveString(8732), null, null);
        // Only for transitions whose two ends both have aggregation kind None. The target end is
        // switched to Shared, and a warning is logged with the row identifier.
        if (data.Type == AllEaTypes.Transition && sourceKind == targetKind && targetKind == AggregationKinds.None.ToInvariantString())
        {
            data.TargetEndObject.SetProperty(StringTable.ResolveString(8732), AggregationKinds.Shared.ToInvariantString());
            EaDbToUmlConverter.Logger.LogWarning(StringTable.ResolveString(8716), data.Identifier);
        }

        return true;
    }

    /// <summary>
    /// Splits the description on a delimiter and keeps the second part, or the whole text if the
    /// delimiter is absent. The full text is also stored unsplit under a second key.
    /// </summary>
    public override bool Convert_t_stereotypes(ToUmlConversionData data)
    {
        string property = data.Original.GetProperty(StringTable.ResolveString(11149), string.Empty, null);
        // StringSplitOptions.None keeps empty parts. Example, with delimiter D: "aDbDc" gives "b",
        // "abc" gives "abc", "Dx" gives "x", and an empty property gives an empty description.
        string[] stereotypeDescriptionParts = property.Split(new string[] { StringTable.ResolveString(11142) }, StringSplitOptions.None);
        string hackedDescription = (stereotypeDescriptionParts.Length > 1) ? stereotypeDescriptionParts[1] : stereotypeDescriptionParts[0];
        data.New.SetProperty(StringTable.ResolveString(10873), hackedDescription);
        data.New.SetProperty(StringTable.ResolveString(11170), StringTable.ResolveString(10830), property, null);
        data.New.SetTagNs(StringTable.ResolveString(11195), StringTable.ResolveString(11187), data.Original.GetProperty(StringTable.ResolveString(11195), "", null), null);
        converter.AddConvertedElements(data, StringTable.ResolveString(11188), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable17, Array.Empty<DeferredPropertySpec>()));
        return true;
    }

    /// <summary>
    /// Copies one property to a new key, then blanks that same source key on data.New along with
    /// another one. Elements are mapped through MappingTable18.
    /// </summary>
    public override bool Convert_t_objectfiles(ToUmlConversionData data)
    {
        data.New.SetProperty(StringTable.ResolveString(10801), data.Original.GetProperty(StringTable.ResolveString(10798), null, null));
        data.New.SetProperty(StringTable.ResolveString(10976), StringTable.ResolveString(10892));
        data.New.SetProperty(StringTable.ResolveString(11003), string.Empty);
        data.New.SetProperty(StringTable.ResolveString(10798), string.Empty);
        converter.AddConvertedElements(data, StringTable.ResolveString(10952), new TagMapping(new TagMapping.TemplateFormatter(data.Original.GetProperty), TagMapping.MappingTable18, Array.Empty<DeferredPropertySpec>()));
        return true;
    }
}
