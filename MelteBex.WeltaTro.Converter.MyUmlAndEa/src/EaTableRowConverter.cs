/*
 * Fills one repository table row from an intermediate model object, with one override per table.
 * The filled methods read properties and tags from conversionData.Original, using the second
 * argument as a fallback, and write them into conversionData.New with SetProperty or SetMetaInfo.
 * Several of them also add references or extra objects through AddToReturn, change
 * ConvertedReferences, or return through WithYieldBreak. Owners, objects and in- and
 * out-references come from the model reader, and shared work such as visibility, connector ends
 * and tagged elements comes from the UmlToEaDbConverter. Inside a method the order of steps
 * matters wherever a property is copied from meta info that an earlier step sets. Tables with no
 * mapping throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;
using AllUmlTypes = MelteBex.DataModels.MyUml.Uml2.AllUmlTypes;
using DiagramTypes = MelteBex.DataModels.MyUml.DiagramInterchange.DiagramTypes;

/// <summary>
/// Fills repository rows for each supported table from the intermediate model. Most methods copy
/// properties and tags with defaults and return true. Some also emit references or extra objects
/// through AddToReturn.
/// </summary>
internal class EaTableRowConverter : EaTableConverter<ToEaDBConversionData>
{
    /// <summary>
    /// Shared converter behind every helper call in this class, including visibility, bounds, owned
    /// objects, connector ends and tagged elements. It is stored once by the constructor and never
    /// replaced.
    /// </summary>
    readonly UmlToEaDbConverter _umlToEaDbConverter;
    /// <summary>
    /// Source of every model lookup made here: owners, objects, and in- and out-references filtered
    /// by group name. The methods reach it only through the ModelReader property below.
    /// </summary>
    readonly IModelReader _modelReader;

    /// <summary>
    /// Read-only accessor over the reader field. Every lookup in the methods goes through this
    /// property rather than the field itself.
    /// </summary>
    IModelReader ModelReader => _modelReader;

    /// <summary>
    /// Both collaborators are stored as given with no null check, so a missing one shows up only
    /// when a method first calls it.
    /// </summary>
    public EaTableRowConverter(UmlToEaDbConverter umlToEaDbConverter, IModelReader modelReader)
    {
        _umlToEaDbConverter = umlToEaDbConverter;
        _modelReader = modelReader;
    }

    /// <summary>
    /// Glossary rows take two properties and one tag. All three fall back to an empty string rather
    /// than null when the source value is missing.
    /// </summary>
    public override bool Convert_t_glossary(ToEaDBConversionData conversionData)
    {
        // The property on the source and the field on the row use different resolved names, so
        // renaming one side does not move the other.
        conversionData.New.SetProperty(StringTable.ResolveString(13364), conversionData.Original.GetProperty(StringTable.ResolveString(13357), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(13529), conversionData.Original.GetProperty(StringTable.ResolveString(12353), string.Empty, null));
        // The tag fallback is written as a literal empty string. It means the same as the
        // string.Empty used on the two lines above.
        conversionData.New.SetProperty(StringTable.ResolveString(12402), conversionData.Original.GetTag(StringTable.ResolveString(12387), "", null));
        return true;
    }

    /// <summary>
    /// Requirement rows copy two properties and five tags, then one date tag normalised to UTC
    /// text. Fallbacks differ from line to line: two tags fall back to null and three to fixed
    /// resolved strings.
    /// </summary>
    public override bool Convert_t_objectrequires(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(12320), conversionData.Original.GetProperty(StringTable.ResolveString(12503), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(13232), conversionData.Original.GetProperty(StringTable.ResolveString(13219), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(13288), conversionData.Original.GetTag(StringTable.ResolveString(13210), null, null));
        // This tag falls back to a fixed resolved string rather than null, so the field is filled
        // with that text when the tag is absent.
        conversionData.New.SetProperty(StringTable.ResolveString(13129), conversionData.Original.GetTag(StringTable.ResolveString(13134), StringTable.ResolveString(13161), null));
        conversionData.New.SetProperty(StringTable.ResolveString(12474), conversionData.Original.GetTag(StringTable.ResolveString(12468), null, null));
        // This tag and the next one share the same fallback string, so both fields show the same
        // text when their tags are missing.
        conversionData.New.SetProperty(StringTable.ResolveString(12487), conversionData.Original.GetTag(StringTable.ResolveString(12528), StringTable.ResolveString(12426), null));
        conversionData.New.SetProperty(StringTable.ResolveString(13152), conversionData.Original.GetTag(StringTable.ResolveString(13083), StringTable.ResolveString(12426), null));
        // The fallback timestamp is built on every call, even when the tag exists, because the
        // argument is evaluated before GetTag runs. ToUtcDateText then normalises whichever text
        // is returned.
        conversionData.New.SetProperty(StringTable.ResolveString(13060), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(13110), DateTime.Now.ToUniversalTime().ToString(StringTable.ResolveString(13269)), null)));
        return true;
    }

    /// <summary>
    /// Scenario rows copy two properties and then three tags whose names are composed with
    /// PrependWithDelimiter.
    /// </summary>
    public override bool Convert_t_objectscenarios(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(12859), conversionData.Original.GetProperty(StringTable.ResolveString(12845), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(13018), conversionData.Original.GetProperty(StringTable.ResolveString(12997), string.Empty, null));
        // The tag name is composed with PrependWithDelimiter from the same first string as the
        // target property, so the two must stay in step.
        conversionData.New.SetProperty(StringTable.ResolveString(13033), conversionData.Original.GetTag(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(13033), StringTable.ResolveString(12859), StringTable.ResolveString(12958)), null, null));
        // Like the line above, this tag name is composed from the target field's name plus the
        // same two strings, and it also falls back to null.
        conversionData.New.SetProperty(StringTable.ResolveString(12935), conversionData.Original.GetTag(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(12935), StringTable.ResolveString(12859), StringTable.ResolveString(12958)), null, null));
        // Unlike the two composed tags above, this one falls back to an empty string, so a missing
        // tag leaves an empty field rather than null.
        conversionData.New.SetProperty(StringTable.ResolveString(12975), conversionData.Original.GetTag(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(12975), StringTable.ResolveString(12859), StringTable.ResolveString(12958)), string.Empty, null));
        return true;
    }

    /// <summary>
    /// Image rows copy one property to a field of the same name and two tags to their own fields.
    /// Both tags fall back to null.
    /// </summary>
    public override bool Convert_t_image(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(15680), conversionData.Original.GetProperty(StringTable.ResolveString(15680), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15687), conversionData.Original.GetTag(StringTable.ResolveString(15738), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15720), conversionData.Original.GetTag(StringTable.ResolveString(15726), null, null));
        return true;
    }

    /// <summary>
    /// Status type rows take only two properties, both with an empty-string fallback. No tags are
    /// read.
    /// </summary>
    public override bool Convert_t_statustypes(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(15647), conversionData.Original.GetProperty(StringTable.ResolveString(15636), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15627), conversionData.Original.GetProperty(StringTable.ResolveString(15623), string.Empty, null));
        return true;
    }

    /// <summary>
    /// Script rows copy two properties and three tags. Only the last tag falls back to an empty
    /// string, and the other two fall back to null.
    /// </summary>
    public override bool Convert_t_script(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(15669), conversionData.Original.GetProperty(StringTable.ResolveString(15662), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15653), conversionData.Original.GetProperty(StringTable.ResolveString(15835), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15857), conversionData.Original.GetTag(StringTable.ResolveString(15854), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15753), conversionData.Original.GetTag(StringTable.ResolveString(15748), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15817), conversionData.Original.GetTag(StringTable.ResolveString(15822), "", null));
        return true;
    }

    /// <summary>
    /// Template rows copy two properties with empty fallbacks and three tags with null fallbacks.
    /// No value is transformed on the way.
    /// </summary>
    public override bool Convert_t_template(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(15789), conversionData.Original.GetProperty(StringTable.ResolveString(15448), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15461), conversionData.Original.GetProperty(StringTable.ResolveString(15387), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15455), conversionData.Original.GetTag(StringTable.ResolveString(15434), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15485), conversionData.Original.GetTag(StringTable.ResolveString(15475), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15369), conversionData.Original.GetTag(StringTable.ResolveString(15360), null, null));
        return true;
    }

    /// <summary>
    /// Scenario type rows follow the same pattern: two properties with empty fallbacks, then two
    /// tags with null fallbacks.
    /// </summary>
    public override bool Convert_t_scenariotypes(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(15415), conversionData.Original.GetProperty(StringTable.ResolveString(15394), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15577), conversionData.Original.GetProperty(StringTable.ResolveString(15573), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15555), conversionData.Original.GetTag(StringTable.ResolveString(15609), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15598), conversionData.Original.GetTag(StringTable.ResolveString(15516), null, null));
        return true;
    }

    /// <summary>
    /// List rows copy one property to a field of the same name and then three tags. Only the middle
    /// tag falls back to an empty string.
    /// </summary>
    public override bool Convert_t_lists(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(15549), conversionData.Original.GetProperty(StringTable.ResolveString(15549), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15536), conversionData.Original.GetTag(StringTable.ResolveString(15542), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(16200), conversionData.Original.GetTag(StringTable.ResolveString(16195), "", null));
        conversionData.New.SetProperty(StringTable.ResolveString(15527), conversionData.Original.GetTag(StringTable.ResolveString(16218), null, null));
        return true;
    }

    /// <summary>
    /// Test rows get eleven fields: two property copies, one value mapped back through
    /// NameTranslator, one date normalised by ToUtcDateText and seven plain tag copies with null
    /// fallbacks.
    /// </summary>
    public override bool Convert_t_objecttests(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(16245), conversionData.Original.GetProperty(StringTable.ResolveString(16232), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14400), conversionData.Original.GetProperty(StringTable.ResolveString(14406), string.Empty, null));
        // The stored tag value is mapped back to its key through NameTranslator.FindKeyByValue
        // before it is written.
        conversionData.New.SetProperty(StringTable.ResolveString(14651), NameTranslator.FindKeyByValue(conversionData.Original.GetTag(StringTable.ResolveString(14780), null, null)));
        conversionData.New.SetProperty(StringTable.ResolveString(16239), conversionData.Original.GetTag(StringTable.ResolveString(16158), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(16077), conversionData.Original.GetTag(StringTable.ResolveString(16116), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15902), conversionData.Original.GetTag(StringTable.ResolveString(15924), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(16289), conversionData.Original.GetTag(StringTable.ResolveString(15992), null, null));
        // Unlike Convert_t_objectrequires, this date tag falls back to null rather than a
        // generated timestamp, so ToUtcDateText receives null when the tag is missing.
        conversionData.New.SetProperty(StringTable.ResolveString(14685), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(14660), null, null)));
        conversionData.New.SetProperty(StringTable.ResolveString(16020), conversionData.Original.GetTag(StringTable.ResolveString(16063), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14759), conversionData.Original.GetTag(StringTable.ResolveString(14429), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14703), conversionData.Original.GetTag(StringTable.ResolveString(14695), null, null));
        return true;
    }

    /// <summary>
    /// Property type rows copy three properties. Only the third passes a resolved string as the
    /// third argument of GetProperty; the other two pass null there.
    /// </summary>
    public override bool Convert_t_propertytypes(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(14452), conversionData.Original.GetProperty(StringTable.ResolveString(14447), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14351), conversionData.Original.GetProperty(StringTable.ResolveString(14341), string.Empty, null));
        // Same fallback as the lines above, but with a non-null third argument. This is the only
        // difference from a plain copy.
        conversionData.New.SetProperty(StringTable.ResolveString(14434), conversionData.Original.GetProperty(StringTable.ResolveString(14366), string.Empty, StringTable.ResolveString(14356)));
        return true;
    }

    /// <summary>
    /// Requirement type rows copy two properties with empty fallbacks and two tags with null
    /// fallbacks.
    /// </summary>
    public override bool Convert_t_requiretypes(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(14387), conversionData.Original.GetProperty(StringTable.ResolveString(14383), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14490), conversionData.Original.GetProperty(StringTable.ResolveString(14486), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14590), conversionData.Original.GetTag(StringTable.ResolveString(14580), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14370), conversionData.Original.GetTag(StringTable.ResolveString(14544), null, null));
        return true;
    }

    /// <summary>
    /// Constraint type rows copy two properties with empty fallbacks and one tag with a null
    /// fallback.
    /// </summary>
    public override bool Convert_t_constrainttypes(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(14468), conversionData.Original.GetProperty(StringTable.ResolveString(14513), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14516), conversionData.Original.GetProperty(StringTable.ResolveString(14496), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15198), conversionData.Original.GetTag(StringTable.ResolveString(15188), null, null));
        return true;
    }

    /// <summary>
    /// Generator option rows keep only the leading part of one property, up to a delimiter, and
    /// copy one tag unchanged.
    /// </summary>
    public override bool Convert_t_genopt(ToEaDBConversionData conversionData)
    {
        // The value is cut at the first occurrence of the delimiter. A null value gives index -1
        // and stays null, and a delimiter at position 0 leaves an empty string.
        var pdataLang = conversionData.Original.GetProperty(StringTable.ResolveString(15231), string.Empty, null);
        // The null-conditional makes IndexOf run only on a non-null value. The comparison uses
        // invariant culture rules rather than the ordinal tests used elsewhere in this class.
        var index     = pdataLang?.IndexOf(StringTable.ResolveString(15218), StringComparison.InvariantCulture) ?? -1;
        if (index >= 0)
        {
            // Substring keeps the characters before the delimiter. For example, a delimiter found
            // at index 3 keeps the first three characters and drops the delimiter and everything
            // after it.
            pdataLang = pdataLang.Substring(0, index);
        }

        // The shortened text, or the full value when no delimiter was found, goes to a field whose
        // name differs from the source property.
        conversionData.New.SetProperty(StringTable.ResolveString(15223), pdataLang);
        conversionData.New.SetProperty(StringTable.ResolveString(15201), conversionData.Original.GetTag(StringTable.ResolveString(15206), null, null));
        return true;
    }

    /// <summary>
    /// Each tag whose name starts with the prefix becomes a separate intermediate object with a
    /// name property and a value property. The row ends with WithYieldBreak instead of returning
    /// true.
    /// </summary>
    public override bool Convert_usys_system(ToEaDBConversionData conversionData)
    {
        // Tags are walked in the order the object holds them. Each matching tag adds one object,
        // so two matching tags give two new objects.
        foreach (var intermediateTag in conversionData.Original.Object.Tags)
        {
            // The prefix test is ordinal, so case and culture settings do not change which tags
            // match.
            if (intermediateTag.Name.StartsWith(StringTable.ResolveString(15113), StringComparison.Ordinal))
            {
                // Each new object gets one fixed meta info pair, an identifier from GuidGenerator
                // built from a fixed string and the full tag name, two properties in one namespace
                // (the tag's SimpleName and its Value), and an empty tag list.
                conversionData.AddToReturn(new IntermediateObject(new MetaInfo(
                                                                      new KeyValuePair<string, string>(StringTable.ResolveString(15162), StringTable.ResolveString(15154))),
                                                                  (Identifier)GuidGenerator.GetGuid(StringTable.ResolveString(15154), intermediateTag.Name),
                                                                  new[]
                                                                  {
                                                                      IntermediateProperty.Create(StringTable.ResolveString(15150), StringTable.ResolveString(15321), intermediateTag.SimpleName),
                                                                      IntermediateProperty.Create(StringTable.ResolveString(15324), StringTable.ResolveString(15321), intermediateTag.Value)
                                                                  },
                                                                  new IIntermediateTag[0]));
            }
        }

        // The New row gets no property from this method. The result comes from WithYieldBreak on
        // the conversion data, not from a literal.
        return conversionData.WithYieldBreak();
    }

    /// <summary>
    /// Transaction type rows copy two properties with empty fallbacks and three tags with null
    /// fallbacks.
    /// </summary>
    public override bool Convert_t_trxtypes(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(15314), conversionData.Original.GetProperty(StringTable.ResolveString(15310), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15341), conversionData.Original.GetProperty(StringTable.ResolveString(15331), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15237), conversionData.Original.GetTag(StringTable.ResolveString(15283), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15249), conversionData.Original.GetTag(StringTable.ResolveString(15253), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15301), conversionData.Original.GetTag(StringTable.ResolveString(15355), null, null));
        return true;
    }

    /// <summary>
    /// Document rows copy properties and tags and choose a parent id from the owner chain. Four of
    /// the tags are copied to fields of the same name.
    /// </summary>
    public override bool Convert_t_document(ToEaDBConversionData conversionData)
    {
        // The first two fields come from properties under different names. The two tags that
        // follow use the same name for source and target.
        conversionData.New.SetProperty(StringTable.ResolveString(14941), conversionData.Original.GetProperty(StringTable.ResolveString(14933), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14920), conversionData.Original.GetProperty(StringTable.ResolveString(14926), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14852), conversionData.Original.GetTag(StringTable.ResolveString(14852), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14860), conversionData.Original.GetTag(StringTable.ResolveString(14860), string.Empty, null));
        // When the tag is missing, the default is this document's own identifier as a string.
        conversionData.New.SetProperty(StringTable.ResolveString(14948), conversionData.Original.GetTag(StringTable.ResolveString(14874), (string)conversionData.Identifier, null));
        conversionData.New.SetProperty(StringTable.ResolveString(14972), conversionData.Original.GetTag(StringTable.ResolveString(14962), null, null));
        // The document's owner id is used as the parent only when that owner itself has an owner.
        // Otherwise the parent comes from the tag.
        var document = ModelReader.GetOwner(conversionData.Identifier);

        // Whatever the name suggests, the local holds the owner of this row's identifier. It is
        // passed to GetOwner a second time, and its Id is written only on the non-null branch.
        if (ModelReader.GetOwner(document) is not null) conversionData.New.SetProperty(StringTable.ResolveString(14909), document.Id);
        else conversionData.New.SetProperty(StringTable.ResolveString(14909), conversionData.Original.GetTag(StringTable.ResolveString(14903), "", null));

        conversionData.New.SetProperty(StringTable.ResolveString(15069), conversionData.Original.GetTag(StringTable.ResolveString(15049), "", null));
        conversionData.New.SetProperty(StringTable.ResolveString(15007), conversionData.Original.GetTag(StringTable.ResolveString(14984), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(15025), conversionData.Original.GetTag(StringTable.ResolveString(15018), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(50342), conversionData.Original.GetTag(StringTable.ResolveString(51012), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(50498), conversionData.Original.GetTag(StringTable.ResolveString(50365), null, null));
        // The date tag falls back to null before ToUtcDateText, as in the test rows, so no
        // timestamp is generated here.
        conversionData.New.SetProperty(StringTable.ResolveString(51178), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(51098), null, null)));
        conversionData.New.SetProperty(StringTable.ResolveString(15089), conversionData.Original.GetTag(StringTable.ResolveString(15080), null, null));
        return true;
    }

    /// <summary>
    /// Cross-reference system rows copy one property and eleven tags, all with an empty-string
    /// fallback, and then choose a parent from the owner.
    /// </summary>
    public override bool Convert_t_xrefsystem(ToEaDBConversionData conversionData)
    {
        // The source property and the target field share one resolved name.
        conversionData.New.SetProperty(StringTable.ResolveString(50745), conversionData.Original.GetProperty(StringTable.ResolveString(50745), string.Empty, null));
        // From here to the owner lookup, each tag falls back to an empty string, so a missing tag
        // gives an empty field rather than null.
        conversionData.New.SetProperty(StringTable.ResolveString(50851), conversionData.Original.GetTag(StringTable.ResolveString(49485), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(49176), conversionData.Original.GetTag(StringTable.ResolveString(49194), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(50832), conversionData.Original.GetTag(StringTable.ResolveString(50820), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(49560), conversionData.Original.GetTag(StringTable.ResolveString(49246), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(49381), conversionData.Original.GetTag(StringTable.ResolveString(49292), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(50729), conversionData.Original.GetTag(StringTable.ResolveString(50904), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(49364), conversionData.Original.GetTag(StringTable.ResolveString(49347), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(50030), conversionData.Original.GetTag(StringTable.ResolveString(49973), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(50124), conversionData.Original.GetTag(StringTable.ResolveString(50118), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(49514), conversionData.Original.GetTag(StringTable.ResolveString(49618), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(50939), conversionData.Original.GetTag(StringTable.ResolveString(50921), string.Empty, null));

        // Unlike Convert_t_document, which checks whether the owner has its own owner, this method
        // compares the owner with the shared root instance from ReferenceData.
        var owner = ModelReader.GetOwner(conversionData.Identifier);
        // The owner is compared by reference with the shared root instance. Only a non-root owner
        // supplies its id, and the root case falls back to the tag.
        if (!ReferenceEquals(owner, ReferenceData.Instance.Root))
            conversionData.New.SetProperty(StringTable.ResolveString(50158), owner.Id);
        else
            conversionData.New.SetProperty(StringTable.ResolveString(50158), conversionData.Original.GetTag(StringTable.ResolveString(50073), "", null));
        return true;
    }

    public override bool Convert_t_diagram(ToEaDBConversionData conversionData)
    {
        // Diagram rows combine plain copies, computed visibility, dates, shared diagram
        // properties, a meta-info-driven diagram type, normalised aliases, owned objects and child
        // elements, in that order.
        conversionData.New.SetProperty(StringTable.ResolveString(49919), conversionData.Original.GetProperty(StringTable.ResolveString(49919), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53001), conversionData.Original.GetProperty(StringTable.ResolveString(53007), string.Empty, null));
        // Visibility is computed from the original object rather than copied from a stored field.
        conversionData.New.SetProperty(StringTable.ResolveString(53053), _umlToEaDbConverter.GetVisibility(conversionData.Original.Object));
        // This fallback is the same resolved string used as the fallback for two type-alias
        // properties further down, so those fields fall back alike.
        conversionData.New.SetProperty(StringTable.ResolveString(49899), conversionData.Original.GetTag(StringTable.ResolveString(52548), StringTable.ResolveString(52606), null));
        // Both date tags fall back to an empty string, pass the same resolved third argument and
        // then go through ToUtcDateText, so they are normalised the same way.
        conversionData.New.SetProperty(StringTable.ResolveString(53116), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(53116), string.Empty, StringTable.ResolveString(52579))));
        conversionData.New.SetProperty(StringTable.ResolveString(52594), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(52594), string.Empty, StringTable.ResolveString(52579))));
        // The shared diagram properties are applied between the dated fields and the four plain
        // tag copies that follow, which come after them.
        _umlToEaDbConverter.ApplyDiagramProperties(conversionData);
        conversionData.New.SetProperty(StringTable.ResolveString(53096), conversionData.Original.GetTag(StringTable.ResolveString(53096), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53094), conversionData.Original.GetTag(StringTable.ResolveString(53094), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53008), conversionData.Original.GetTag(StringTable.ResolveString(53008), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53102), conversionData.Original.GetTag(StringTable.ResolveString(53102), string.Empty, null));

        // The diagram type is read from the new row's meta info before it is defaulted or
        // replaced. This local keeps that earlier value even after the changes below.
        var diagramType = conversionData.New.GetMetaInfo(StringTable.ResolveString(52502));
        // The null test runs on the local read above, so the default is written only when the new
        // row had no diagram type at all.
        if (diagramType == null)
        {
            // When no diagram type has been set, the meta info is set to Other so that the
            // property copied below is never null.
            conversionData.New.SetMetaInfo(StringTable.ResolveString(52502), DiagramTypes.Other.ToInvariantString());
        }
        else
        {
            // The match is against the enum's invariant text, so the meta info must hold that
            // exact text for the refinement to run. Any other diagram type is left as it is.
            if (diagramType == DiagramTypes.ClassDiagram.ToInvariantString())
            {
                // A class diagram may be refined by the tag value. When the tag is absent, the
                // meta info stays as ClassDiagram.
                conversionData.New.SetMetaInfo(StringTable.ResolveString(52502), conversionData.Original.GetTag(StringTable.ResolveString(53046), DiagramTypes.ClassDiagram.ToInvariantString(), null));
            }
        }
        // The property mirrors the meta info only after defaulting and refinement, so it must stay
        // after the branch above.
        conversionData.New.SetProperty(StringTable.ResolveString(52502), conversionData.New.GetMetaInfo(StringTable.ResolveString(52502)));

        // The remaining fields are property copies with fixed fallbacks. Several go through
        // MapAliasText or NormalizeTypeAlias before they are written.
        conversionData.New.SetProperty(StringTable.ResolveString(51693), conversionData.Original.GetProperty(StringTable.ResolveString(51694), StringTable.ResolveString(51606), null));
        conversionData.New.SetProperty(StringTable.ResolveString(53184), conversionData.Original.GetProperty(StringTable.ResolveString(53236), StringTable.ResolveString(53228), null));
        conversionData.New.SetProperty(StringTable.ResolveString(53209), conversionData.Original.GetProperty(StringTable.ResolveString(53209), StringTable.ResolveString(53193), null));
        conversionData.New.SetProperty(StringTable.ResolveString(51640), UmlTextMapper.MapAliasText(conversionData.Original.GetProperty(StringTable.ResolveString(51640), StringTable.ResolveString(51626), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(51573), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(51573), StringTable.ResolveString(52606), null)));
        // This line and the next four share one fallback string, and each result goes through
        // NormalizeTypeAlias before it is stored.
        conversionData.New.SetProperty(StringTable.ResolveString(52792), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(52973), StringTable.ResolveString(52742), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(51618), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(51292), StringTable.ResolveString(52742), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(51463), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(51671), StringTable.ResolveString(52742), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(52850), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(52846), StringTable.ResolveString(52742), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(52920), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(52920), StringTable.ResolveString(52742), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(53176), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(53169), StringTable.ResolveString(52606), null)));
        // Owned objects are converted after every row field above has been set and before child
        // elements are gathered for the output.
        _umlToEaDbConverter.ConvertOwnedObjects(conversionData);
        // Child elements receive the diagram type as first read, which may be null or
        // ClassDiagram, and not the value written to meta info above.
        conversionData.AddToReturn(_umlToEaDbConverter.GetChildElements(conversionData.Original.Object, diagramType));
        // The method still returns true after adding child elements, unlike the rows that end with
        // WithYieldBreak.
        return true;
    }

    public override bool Convert_t_diagramlinks(ToEaDBConversionData conversionData)
    {
        // This property falls back to null and passes a resolved third argument, so
        // NormalizeTypeAlias may receive null when the source is missing.
        conversionData.New.SetProperty(StringTable.ResolveString(52129), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(52134), null, StringTable.ResolveString(51793))));
        conversionData.New.SetProperty(StringTable.ResolveString(52150), conversionData.Original.GetTag(StringTable.ResolveString(52150), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(51784), conversionData.Original.GetTag(StringTable.ResolveString(51784), string.Empty, null));
        // The property starts out empty so that it stays defined when no linked object is found
        // below and no offset range list is written.
        conversionData.New.SetProperty(StringTable.ResolveString(51835), string.Empty);
        // SingleOrDefault throws when more than one reference of this group exists, so a link may
        // have at most one source reference.
        var sourceRefObj = MetaInfoExtensions.GetTargetIdentifiers(conversionData.OutReferences, StringTable.ResolveString(51790)).SingleOrDefault();
        // Without a source reference, no lookup is made and obj stays null. The whole block below
        // is then skipped and the offset field keeps its empty value.
        var obj          = sourceRefObj is null ? null : ModelReader.GetObject(sourceRefObj);
        if (obj != null)
        {
            // This check runs only when the source object carries tags under this composed name.
            if (obj.GetTags(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(51838), StringTable.ResolveString(51810), StringTable.ResolveString(51733))).Any())
            {
                // Incoming references of one group are resolved to objects and kept when a meta
                // info tag equals a fixed value. The query is lazy and first runs when Count is
                // called.
                var links = ModelReader.GetInReferences(obj, StringTable.ResolveString(51734))
                                       .Select(x => ModelReader.GetObject(x))
                                       .Where(x => x.MetaInfo.GetInfoTag(StringTable.ResolveString(59633)) == StringTable.ResolveString(59630));
                // The filtered incoming links are counted. Any count other than exactly two drops
                // every converted reference of the named group for this row.
                var count = links.Count();
                // For example, one or three matching links remove the group's references. Exactly
                // two leave ConvertedReferences unchanged.
                if (count != 2)
                {
                    // RemoveAll acts on the list gathered for this row, so any earlier reference
                    // of that group name is removed too, not only those tied to the links counted
                    // above.
                    conversionData.ConvertedReferences.RemoveAll(x => x.GroupName == StringTable.ResolveString(59621));
                }
            }

            // This owner is compared by reference in the filter below, so matches are found only
            // when the reader returns the same owner instance for the same owner.
            var owner = ModelReader.GetOwner(conversionData.Identifier);
            // The first group is tried first, and the second only when the first gives no
            // out-reference.
            var tref  = ModelReader.GetOutReferences(obj.Identifier, StringTable.ResolveString(51724)).FirstOrDefault() ??
                        ModelReader.GetOutReferences(obj.Identifier, StringTable.ResolveString(51717)).FirstOrDefault();

            // With no out-reference in either group, tref is null, nothing further is looked up
            // and the offset field stays empty.
            if (tref != null)
            {
                // Only in-references whose source has the same owner as this link are considered.
                // This keeps the match inside the same diagram owner.
                var linked    = ModelReader.GetInReferences(tref.Target, StringTable.ResolveString(51790))
                                           .Where(ir => ReferenceEquals(ModelReader.GetOwner(ir.Source), owner));
                // The first choice is a candidate that points back at the source object through
                // the first group. The fallback is a candidate with no out-references at all in
                // the second group. When neither exists, no offset is applied.
                var linkedRef = linked.FirstOrDefault(ir => ModelReader.GetOutReferences(ir.Source, StringTable.ResolveString(13900)).Any(outRef => ReferenceEquals(outRef.Target, obj.Identifier))) ??
                                linked.FirstOrDefault(ir => ModelReader.GetOutReferences(ir.Source, StringTable.ResolveString(13933)).Count() == 0);
                // When neither candidate search finds a match, linkedRef is null and the row keeps
                // the empty offset written earlier.
                if (linkedRef != null)
                {
                    // The linked object's coordinates are read through GetPropertyFrom on the
                    // conversion data, because they belong to that object and not to Original.
                    var linkedObj = ModelReader.GetObject(linkedRef.Source);
                    // TryParse leaves the out value at 0 when the text is missing or not a number,
                    // so a missing coordinate counts as 0 in the midpoint.
                    long.TryParse(conversionData.GetPropertyFrom(linkedObj, StringTable.ResolveString(51931), string.Empty, null), out long y1);
                    long.TryParse(conversionData.GetPropertyFrom(linkedObj, StringTable.ResolveString(51744), string.Empty, null), out long x1);
                    long.TryParse(conversionData.GetPropertyFrom(linkedObj, StringTable.ResolveString(51916), string.Empty, null), out long x2);
                    long.TryParse(conversionData.GetPropertyFrom(linkedObj, StringTable.ResolveString(51924), string.Empty, null), out long y2);
                    // The row is offset by the midpoint of the linked object's two corners. Long
                    // division truncates toward zero, so x1 = 100 and x2 = 301 give x = 200, and
                    // -3 with 0 gives -1, not -2.
                    var x = (x1 + x2) / 2L;
                    // The y pair is summed in the opposite order to the x pair. Addition gives the
                    // same result either way, and the same truncation applies.
                    var y = (y2 + y1) / 2L;
                    // OffsetRangeList gets the original tag text, or an empty string when it is
                    // missing, plus the computed midpoint. Its result replaces the empty value set
                    // before the lookup.
                    conversionData.New.SetProperty(StringTable.ResolveString(51835), _umlToEaDbConverter.OffsetRangeList(conversionData.Original.GetTag(StringTable.ResolveString(51835), "", null), x, y));
                }
            }
        }
        return true;
    }

    public override bool Convert_t_diagramobjects(ToEaDBConversionData conversionData)
    {
        // Every tag under the composed prefix adds one formatted entry to the style string. Tags
        // with a null value are skipped. The order follows the order of the tags on the object.
        var styles = string.Empty;
        // The prefix is rebuilt for every tag tested, because the call sits inside the Where
        // lambda. The query is lazy and runs as the foreach below enumerates it.
        var prefixedTags = conversionData.Original.Object.Tags
                                         .Where(t => t.Name.StartsWith(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(59550), StringTable.ResolveString(59532), StringTable.ResolveString(59583)), StringComparison.Ordinal));
        // Each pass appends to styles with string concatenation, so the result grows in tag order
        // with no separator beyond what the format string writes.
        foreach (var tag in prefixedTags)
        {
            // The format string has two slots. The first gets the tag name with as many leading
            // characters removed as the prefix built here is long, and the second gets the tag
            // value.
            if (tag.Value != null)
                styles += string.Format(StringTable.ResolveString(54690), tag.Name.Substring(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(54354), StringTable.ResolveString(54336), StringTable.ResolveString(54387)).Length), tag.Value);
        }

        // Styles is written even when no tag matched, so the field holds an empty string rather
        // than staying unset.
        conversionData.New.SetProperty(StringTable.ResolveString(54388), styles);
        // These four properties are copied to fields of the same name with empty-string fallbacks.
        conversionData.New.SetProperty(StringTable.ResolveString(54299), conversionData.Original.GetProperty(StringTable.ResolveString(54299), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54368), conversionData.Original.GetProperty(StringTable.ResolveString(54368), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54292), conversionData.Original.GetProperty(StringTable.ResolveString(54292), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54286), conversionData.Original.GetProperty(StringTable.ResolveString(54286), string.Empty, null));
        // Any exception from counting ordered siblings is swallowed. The property is then left
        // unset and the conversion still succeeds.
        try
        {
            // The sibling count is turned into text with ToInvariantString before it is stored. A
            // throw from counting skips only this one field.
            conversionData.New.SetProperty(StringTable.ResolveString(54278), _umlToEaDbConverter.CountOrderedSiblings(conversionData.Original.Object).ToInvariantString());
        }
        catch
        {
        }
        return true;
    }

    public override bool Convert_t_object(ToEaDBConversionData conversionData)
    {
        // Object rows set the object type, emit references from tags, run CopyConversionTags, copy
        // many fields, emit a classifier reference and classifier elements, and apply the run
        // state last.
        conversionData.New.SetProperty(StringTable.ResolveString(54321), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(54321), StringTable.ResolveString(54326), null)));
        // Object type meta info is written only when ProcessMetaInfo is on. The property set after
        // CopyConversionTags is read back from meta info either way.
        if (conversionData.ProcessMetaInfo)
            conversionData.New.SetMetaInfo(StringTable.ResolveString(54312), conversionData.ObjectType);

        // Each non-empty tag value under the composed name becomes an outgoing reference from this
        // object. Empty values are skipped.
        foreach (var reference in conversionData.Original.Object.GetTags(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(54308), StringTable.ResolveString(54494), StringTable.ResolveString(54465))))
        {
            // A null or empty tag value is skipped before the Identifier cast, so no reference is
            // made with an empty target.
            if (string.IsNullOrEmpty(reference.Value))
                continue;
            // Each reference runs from this row's identifier to the tag value cast to Identifier,
            // under one fixed group name. The target is not checked against the model.
            conversionData.AddToReturn(new IntermediateReference(conversionData.Identifier, (Identifier)reference.Value, StringTable.ResolveString(54466)));
        }

        // CopyConversionTags runs before the type and subtype properties are copied from meta
        // info, so those properties see any meta info it sets.
        UmlToEaDbConverter.CopyConversionTags(conversionData, false, conversionData.SkipPdata2, conversionData.SkipPdata4);

        // Type and subtype are read back from the new row's meta info after CopyConversionTags.
        // When ProcessMetaInfo is off, they reflect only the meta info the row already held.
        conversionData.New.SetProperty(StringTable.ResolveString(54312), conversionData.New.GetMetaInfo(StringTable.ResolveString(54312)));
        conversionData.New.SetProperty(StringTable.ResolveString(54506), conversionData.New.GetMetaInfo(StringTable.ResolveString(54506)));
        conversionData.New.SetProperty(StringTable.ResolveString(54519), conversionData.Original.GetProperty(StringTable.ResolveString(54519), string.Empty, null));
        // Notes do not receive this field.
        if (conversionData.Type != AllEaTypes.Note)
            conversionData.New.SetProperty(StringTable.ResolveString(54496), conversionData.Original.GetProperty(StringTable.ResolveString(54503), string.Empty, null));
        // This property falls back to a fixed resolved string instead of an empty one.
        conversionData.New.SetProperty(StringTable.ResolveString(54421), conversionData.Original.GetProperty(StringTable.ResolveString(54411), StringTable.ResolveString(54404), null));
        conversionData.New.SetProperty(StringTable.ResolveString(54461), conversionData.Original.GetTag(StringTable.ResolveString(54461), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54451), conversionData.Original.GetTag(StringTable.ResolveString(54451), string.Empty, null));
        // The archive root gets no visibility.
        if (conversionData.ModelObjectType != AllUmlTypes.ArchiveRoot)  conversionData.New.SetProperty(StringTable.ResolveString(54443), _umlToEaDbConverter.GetVisibility(conversionData.Original.Object));
        // Like several other copies, this one passes a resolved third argument to GetProperty with
        // an empty fallback.
        conversionData.New.SetProperty(StringTable.ResolveString(54436), conversionData.Original.GetProperty(StringTable.ResolveString(54436), string.Empty, StringTable.ResolveString(55130)));

        // From here on, most tag copies use the same name for source and target, with fallbacks of
        // null, empty string or one of a few resolved strings.
        conversionData.New.SetProperty(StringTable.ResolveString(55125), conversionData.Original.GetTag(StringTable.ResolveString(55125), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55201), conversionData.Original.GetTag(StringTable.ResolveString(55201), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54854), conversionData.Original.GetTag(StringTable.ResolveString(54854), StringTable.ResolveString(54908), null));
        conversionData.New.SetProperty(StringTable.ResolveString(54896), conversionData.Original.GetTag(StringTable.ResolveString(54896), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55271), conversionData.Original.GetTag(StringTable.ResolveString(55189), StringTable.ResolveString(54326), null));
        // Both date tags use an empty fallback and the same resolved third argument, then go
        // through ToUtcDateText for UTC text.
        conversionData.New.SetProperty(StringTable.ResolveString(54799), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(54799), string.Empty, StringTable.ResolveString(55042))));
        conversionData.New.SetProperty(StringTable.ResolveString(55063), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(55063), string.Empty, StringTable.ResolveString(55042))));
        conversionData.New.SetProperty(StringTable.ResolveString(55223), conversionData.Original.GetTag(StringTable.ResolveString(55223), StringTable.ResolveString(55294), null));
        conversionData.New.SetProperty(StringTable.ResolveString(54867), conversionData.Original.GetTag(StringTable.ResolveString(54867), StringTable.ResolveString(54326), null));
        conversionData.New.SetProperty(StringTable.ResolveString(55241), conversionData.Original.GetTag(StringTable.ResolveString(55241), StringTable.ResolveString(55294), null));
        conversionData.New.SetProperty(StringTable.ResolveString(54873), conversionData.Original.GetTag(StringTable.ResolveString(54873), StringTable.ResolveString(55294), null));
        conversionData.New.SetProperty(StringTable.ResolveString(54809), conversionData.Original.GetTag(StringTable.ResolveString(54809), StringTable.ResolveString(55294), null));
        // Unlike its neighbours, this line reads a tag under a different name from the field it
        // fills.
        conversionData.New.SetProperty(StringTable.ResolveString(55073), conversionData.Original.GetTag(StringTable.ResolveString(55260), StringTable.ResolveString(54326), null));
        conversionData.New.SetProperty(StringTable.ResolveString(54889), conversionData.Original.GetTag(StringTable.ResolveString(54894), "", null));
        conversionData.New.SetProperty(StringTable.ResolveString(54863), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(54863), StringTable.ResolveString(54326), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(55165), conversionData.Original.GetTag(StringTable.ResolveString(55157), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55182), conversionData.Original.GetTag(StringTable.ResolveString(55224), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55272), conversionData.Original.GetTag(StringTable.ResolveString(55272), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55066), conversionData.Original.GetTag(StringTable.ResolveString(55066), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55118), conversionData.Original.GetTag(StringTable.ResolveString(55118), null, null));
        // A classifier reference is emitted only for a non-empty tag. The identifier is not
        // checked against the model here.
        var classifier = conversionData.Original.GetTag(StringTable.ResolveString(55148), "", null);
        // An empty or missing classifier tag adds no reference. The tag's fallback is empty, so a
        // missing tag lands here.
        if (!string.IsNullOrEmpty(classifier))
            conversionData.AddToReturn(new IntermediateReference(conversionData.Identifier, (Identifier)classifier, StringTable.ResolveString(54833)));

        conversionData.New.SetProperty(StringTable.ResolveString(54822), conversionData.Original.GetTag(StringTable.ResolveString(54822), "", null));
        conversionData.New.SetProperty(StringTable.ResolveString(54996), conversionData.Original.GetTag(StringTable.ResolveString(54996), "", null));

        // Classifier elements are added to the output, and then the run state is applied as the
        // last step.
        conversionData.AddToReturn(_umlToEaDbConverter.CreateClassifierElements(conversionData.Original.Object));

        // The run state step receives the whole conversion data, so it can see every field and
        // reference set above.
        _umlToEaDbConverter.ApplyRunState(conversionData);
        return true;
    }

    public override bool Convert_t_package(ToEaDBConversionData conversionData)
    {
        // Package rows first copy a common set of fields, then add extra fields for packages and
        // models only, and finish with tag copies and two UTC dates.
        conversionData.New.SetProperty(StringTable.ResolveString(53492), conversionData.Original.GetProperty(StringTable.ResolveString(53492), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53396), conversionData.Original.GetProperty(StringTable.ResolveString(53386), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54104), conversionData.Original.GetTag(StringTable.ResolveString(54104), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53404), conversionData.Original.GetTag(StringTable.ResolveString(53404), string.Empty, null));
        // This and the next property pass the same fallback and third argument. The same fallback
        // is reused by two tags further down.
        conversionData.New.SetProperty(StringTable.ResolveString(54098), conversionData.Original.GetProperty(StringTable.ResolveString(54098), StringTable.ResolveString(53427), StringTable.ResolveString(53409)));
        conversionData.New.SetProperty(StringTable.ResolveString(54115), conversionData.Original.GetProperty(StringTable.ResolveString(54115), StringTable.ResolveString(53427), StringTable.ResolveString(53409)));
        conversionData.New.SetProperty(StringTable.ResolveString(53432), conversionData.Original.GetTag(StringTable.ResolveString(53439), StringTable.ResolveString(53427), null));
        conversionData.New.SetProperty(StringTable.ResolveString(53483), conversionData.Original.GetTag(StringTable.ResolveString(53478), "", null));
        conversionData.New.SetProperty(StringTable.ResolveString(54092), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetTag(StringTable.ResolveString(54139), StringTable.ResolveString(53427), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(54028), conversionData.Original.GetTag(StringTable.ResolveString(54020), "", null));

        // Packages and models also get the visibility and the extra fields in this block. All
        // other types that reach this table skip them.
        if (conversionData.ModelObjectType == AllUmlTypes.Package || conversionData.ModelObjectType == AllUmlTypes.Model)
        {
            // Reads the same property into the same field as the first line of the method, so this
            // write leaves the value as it was.
            conversionData.New.SetProperty(StringTable.ResolveString(53492), conversionData.Original.GetProperty(StringTable.ResolveString(53492), string.Empty, null));
            // Writes the property read at the second line of the method into a second field, so
            // both fields carry that value for packages and models.
            conversionData.New.SetProperty(StringTable.ResolveString(54050), conversionData.Original.GetProperty(StringTable.ResolveString(53386), string.Empty, null));
            conversionData.New.SetProperty(StringTable.ResolveString(53404), conversionData.Original.GetTag(StringTable.ResolveString(53404), string.Empty, null));
            conversionData.New.SetProperty(StringTable.ResolveString(54057), _umlToEaDbConverter.GetVisibility(conversionData.Original.Object));
            conversionData.New.SetProperty(StringTable.ResolveString(54045), conversionData.Original.GetTag(StringTable.ResolveString(54037), "", null));
            // Unlike the other property copies in this method, this one falls back to null and
            // relies on the third argument.
            conversionData.New.SetProperty(StringTable.ResolveString(53429), conversionData.Original.GetProperty(StringTable.ResolveString(53429), null, StringTable.ResolveString(53409)));
            // A fixed resolved string is written with no lookup on the source object.
            conversionData.New.SetProperty(StringTable.ResolveString(54233), StringTable.ResolveString(54229));
        }

        conversionData.New.SetProperty(StringTable.ResolveString(54221), conversionData.Original.GetTag(StringTable.ResolveString(54221), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54264), conversionData.Original.GetTag(StringTable.ResolveString(54264), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54147), conversionData.Original.GetTag(StringTable.ResolveString(54147), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54210), conversionData.Original.GetTag(StringTable.ResolveString(54210), string.Empty, null));
        // Both dates use an empty fallback and one shared third argument before UTC normalisation,
        // as in Convert_t_object.
        conversionData.New.SetProperty(StringTable.ResolveString(54167), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(54167), string.Empty, StringTable.ResolveString(54240))));
        conversionData.New.SetProperty(StringTable.ResolveString(54261), UmlTextMapper.ToUtcDateText(conversionData.Original.GetTag(StringTable.ResolveString(54261), string.Empty, StringTable.ResolveString(54240))));
        return true;
    }

    public override bool Convert_t_attribute(ToEaDBConversionData conversionData)
    {
        // Attribute rows mix plain copies with values computed by the shared converter and by
        // UmlTextMapper. The flag list field is built by BuildFlagList.
        conversionData.New.SetProperty(StringTable.ResolveString(54200), conversionData.Original.GetTag(StringTable.ResolveString(54200), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53849), conversionData.Original.GetTag(StringTable.ResolveString(53849), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53940), conversionData.Original.GetProperty(StringTable.ResolveString(53940), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(54000), conversionData.Original.GetProperty(StringTable.ResolveString(54006), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(53784), conversionData.Original.GetProperty(StringTable.ResolveString(53790), StringTable.ResolveString(53771), null));
        // Lower and upper bounds, value specification text and reference target come from helpers
        // working on the original object, not from copied fields.
        conversionData.New.SetProperty(StringTable.ResolveString(53988), _umlToEaDbConverter.GetVisibility(conversionData.Original.Object));
        // The fallback is empty, and a resolved third argument is passed, as in other rows that
        // copy this kind of field.
        conversionData.New.SetProperty(StringTable.ResolveString(54194), conversionData.Original.GetProperty(StringTable.ResolveString(54184), string.Empty, StringTable.ResolveString(54190)));
        conversionData.New.SetProperty(StringTable.ResolveString(53842), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(53832), StringTable.ResolveString(53829), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(53923), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(53923), StringTable.ResolveString(53829), null)));
        // Both bounds come from the original object through the converter, so they do not depend
        // on any copied field.
        conversionData.New.SetProperty(StringTable.ResolveString(56666), _umlToEaDbConverter.GetLowerBound(conversionData.Original.Object));
        conversionData.New.SetProperty(StringTable.ResolveString(56701), _umlToEaDbConverter.GetUpperBound(conversionData.Original.Object));
        conversionData.New.SetProperty(StringTable.ResolveString(53955), _umlToEaDbConverter.GetValueSpecificationText(conversionData));
        conversionData.New.SetProperty(StringTable.ResolveString(56697), conversionData.Original.GetTag(StringTable.ResolveString(56697), StringTable.ResolveString(53829), null));
        // The reference target uses the attribute variant of GetReferenceTargetValue. Operations
        // and parameters call it with false.
        conversionData.New.SetProperty(StringTable.ResolveString(53855), _umlToEaDbConverter.GetReferenceTargetValue(conversionData.Original.Object, conversionData.OutReferences, "", true));
        // The fallback is null, so NormalizeAggregationValue receives null when the property is
        // missing.
        conversionData.New.SetProperty(StringTable.ResolveString(53760), UmlTextMapper.NormalizeAggregationValue(conversionData.Original.GetProperty(StringTable.ResolveString(53820), null, null)));
        conversionData.New.SetProperty(StringTable.ResolveString(56663), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(56655), StringTable.ResolveString(53829), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(53804), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetTag(StringTable.ResolveString(53979), StringTable.ResolveString(53829), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(53831), conversionData.Original.GetTag(StringTable.ResolveString(53873), "", null));
        // BuildFlagList starts from a stored tag and sets two flags in it, so the field holds the
        // tag text with those two entries brought up to date.
        conversionData.New.SetProperty(StringTable.ResolveString(53931), BuildFlagList(conversionData));
        conversionData.New.SetProperty(StringTable.ResolveString(54011), conversionData.Original.GetTag(StringTable.ResolveString(54011), StringTable.ResolveString(53829), null));
        conversionData.New.SetProperty(StringTable.ResolveString(53905), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(53905), StringTable.ResolveString(53829), null)));
        // The type alias is normalised first and the result is then passed through keyword
        // normalisation. That order is kept here.
        conversionData.New.SetProperty(StringTable.ResolveString(53899), UmlTextMapper.NormalizeKeyword(UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(53947), StringTable.ResolveString(53938), null))));
        return true;
    }

    /// <summary>
    /// The flag list starts from the tag text and then applies two flags in a fixed order, so any
    /// flag already in the tag is overwritten rather than duplicated.
    /// </summary>
    private string BuildFlagList(ToEaDBConversionData conversionData)
    {
        // A missing tag gives an empty string, so SetFlag starts from an empty list rather than
        // null.
        var flags = conversionData.Original.GetTag(StringTable.ResolveString(56724), string.Empty, null);
        // The flag is true only when the source object is an enumeration literal; in every other
        // case it is forced to false.
        flags = SetFlag(flags, StringTable.ResolveString(56716), conversionData.ModelObjectType == AllUmlTypes.EnumerationLiteral);
        // The second flag is true only when the normalised link-name property equals one fixed
        // resolved string. A missing property passes null to NormalizeLinkName.
        flags = SetFlag(flags, StringTable.ResolveString(56761), UmlTextMapper.NormalizeLinkName(conversionData.Original.GetProperty(StringTable.ResolveString(56766), null, null)) == StringTable.ResolveString(56751));
        // Flags set by the first SetFlag call are kept when the second runs, since the second
        // works on its result.
        return flags;
    }

    /// <summary>
    /// Sets or adds one flag entry in a flag list string. An existing entry is changed in place by
    /// swapping only the single character that follows the key. A missing entry is appended only
    /// when the flag is true, so a false flag never adds text.
    /// </summary>
    private string SetFlag(string flags, string key, bool value)
    {
        // True and false are written as two different resolved strings. Each one replaces or
        // follows the key inside the list text.
        var flagValue = value ? StringTable.ResolveString(56740) : StringTable.ResolveString(56738);
        // IndexOf returns -1 for a missing key, so index becomes key.Length - 1. A key of length 4
        // at position 3 gives index 7, which is where the value character sits. A missing key of
        // the same length gives 3.
        var index     = flags.IndexOf(key) + key.Length;
        // The test is true only when the key was found, because a missing key always leaves index
        // one below key.Length. The value must be exactly one character, since Remove drops just
        // one before Insert.
        if (index >= key.Length)
            return flags.Remove(index, 1).Insert(index, flagValue);
        // A false flag that is absent adds nothing, so an empty list stays empty after two false
        // flags.
        if (!value)
            return flags;
        // A new entry is the key, then the value character, then a terminator, so that later calls
        // can find it and replace that one character.
        return flags + key + flagValue + StringTable.ResolveString(56742);
    }

    /// <summary>
    /// Operation rows copy fields, choose a return id from references or a tag, compute a reference
    /// target value and add tagged elements for each referenced identifier.
    /// </summary>
    public override bool Convert_t_operation(ToEaDBConversionData conversionData)
    {
        // Active methods do not receive this field.
        if (conversionData.Original.Object.GetUmlType() != AllUmlTypes.ActiveMethod)
            conversionData.New.SetProperty(StringTable.ResolveString(56408), conversionData.Original.GetTag(StringTable.ResolveString(56408), string.Empty, null));
        // The type alias property is normalised with a fallback string that is also used by two
        // other lines in this method.
        conversionData.New.SetProperty(StringTable.ResolveString(56400), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(56400), StringTable.ResolveString(56393), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(56328), conversionData.Original.GetProperty(StringTable.ResolveString(56328), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(56335), conversionData.Original.GetProperty(StringTable.ResolveString(56325), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(56399), conversionData.Original.GetProperty(StringTable.ResolveString(56389), StringTable.ResolveString(56446), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56351), _umlToEaDbConverter.GetVisibility(conversionData.Original.Object));
        conversionData.New.SetProperty(StringTable.ResolveString(56371), conversionData.Original.GetProperty(StringTable.ResolveString(56361), string.Empty, StringTable.ResolveString(56367)));
        conversionData.New.SetProperty(StringTable.ResolveString(56395), conversionData.Original.GetTag(StringTable.ResolveString(56395), StringTable.ResolveString(56393), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56543), conversionData.Original.GetProperty(StringTable.ResolveString(56543), string.Empty, StringTable.ResolveString(56367)));

        // SingleOrDefault throws when an operation has more than one return reference. With none,
        // the value falls back to the tag.
        var returnId = MetaInfoExtensions.GetTargetIdentifiers(conversionData.OutReferences, StringTable.ResolveString(56439)).SingleOrDefault();
        // The identifier's Id text is written when a reference exists. Otherwise the tag fills the
        // same field, with an empty-string fallback.
        if (returnId is not null)
            conversionData.New.SetProperty(StringTable.ResolveString(56518), returnId.Id);
        else
            conversionData.New.SetProperty(StringTable.ResolveString(56518), conversionData.Original.GetTag(StringTable.ResolveString(56553), "", null));

        // This property falls back to null, so NormalizeTypeAlias may receive null.
        conversionData.New.SetProperty(StringTable.ResolveString(56458), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(56506), null, null)));
        // The reference target value is computed from the original object and its out-references,
        // with an empty string as the third argument.
        conversionData.New.SetProperty(StringTable.ResolveString(57168), _umlToEaDbConverter.GetReferenceTargetValue(conversionData.Original.Object, conversionData.OutReferences, "", false));
        conversionData.New.SetProperty(StringTable.ResolveString(57175), conversionData.Original.GetProperty(StringTable.ResolveString(57175), StringTable.ResolveString(57155), null));
        conversionData.New.SetProperty(StringTable.ResolveString(57212), conversionData.Original.GetProperty(StringTable.ResolveString(57212), StringTable.ResolveString(56393), StringTable.ResolveString(56367)));
        conversionData.New.SetProperty(StringTable.ResolveString(56494), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetTag(StringTable.ResolveString(56494), StringTable.ResolveString(56393), null)));

        // One set of tagged elements is created for each referenced identifier in this group, all
        // tied to the new row and its table.
        foreach (var reference in MetaInfoExtensions.GetTargetIdentifiers(conversionData.OutReferences, StringTable.ResolveString(57184)))
            conversionData.AddToReturn(_umlToEaDbConverter.CreateTaggedElements(conversionData.New, conversionData.Table, StringTable.ResolveString(57097), reference.Id, StringTable.ResolveString(57145)));

        return true;
    }

    public override bool Convert_t_operationparams(ToEaDBConversionData conversionData)
    {
        conversionData.New.SetProperty(StringTable.ResolveString(56968), conversionData.Original.GetProperty(StringTable.ResolveString(56968), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55677), conversionData.Original.GetProperty(StringTable.ResolveString(55657), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(55572), conversionData.Original.GetTag(StringTable.ResolveString(55572), StringTable.ResolveString(55555), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56997), conversionData.Original.GetProperty(StringTable.ResolveString(57012), string.Empty, StringTable.ResolveString(57002)));
        // A missing tag gives an empty type name, so Match runs on an empty string rather than
        // null.
        var typeName      = conversionData.Original.GetTag(StringTable.ResolveString(55632), string.Empty, null);
        // Reads the same property with the same arguments as the line above that wrote a field, so
        // dv is the default value just stored.
        var dv            = conversionData.Original.GetProperty(StringTable.ResolveString(57012), string.Empty, StringTable.ResolveString(57002));
        // The addon is the default value wrapped in a fixed prefix and suffix. It is also what a
        // match is compared against, so both must stay built the same way.
        var typeNameAddon = StringTable.ResolveString(56964) + dv + StringTable.ResolveString(57010);
        // Any default value the pattern finds in the stored type name is kept in step with the
        // current default value. A match that already equals the addon is left as it is.
        var m             = EaConstants.ValidationPattern.Match(typeName);
        // On a match the addon is brought up to date in place. Without a match it may be appended
        // instead, and the two cases never both apply.
        if (m.Success)
        {
            // For example, if the match already equals the addon built from dv, typeName is left
            // unchanged.
            if (m.Groups[0].Value != typeNameAddon)
            {
                // Every occurrence of the matched text is replaced, not only the match itself,
                // because String.Replace replaces all occurrences.
                typeName = typeName.Replace(m.Groups[0].Value, typeNameAddon);
            }
        }
        else if (!string.IsNullOrEmpty(dv))
        {
            // For type name T and a non-empty default, the result is T followed by the prefix, the
            // default and the suffix. An empty default leaves T unchanged.
            typeName += typeNameAddon;
        }

        // The adjusted type name is stored under the same resolved name as the tag it was read
        // from.
        conversionData.New.SetProperty(StringTable.ResolveString(55632), typeName);
        conversionData.New.SetProperty(StringTable.ResolveString(55557), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(55603), StringTable.ResolveString(55555), null)));
        // Parameters use the same reference target helper as operations, with false as the last
        // argument.
        conversionData.New.SetProperty(StringTable.ResolveString(55596), _umlToEaDbConverter.GetReferenceTargetValue(conversionData.Original.Object, conversionData.OutReferences, "", false));
        conversionData.New.SetProperty(StringTable.ResolveString(55611), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetTag(StringTable.ResolveString(55611), StringTable.ResolveString(55555), null)));
        return true;
    }

    /// <summary>
    /// Connector rows fill pdata entries, set type meta info, emit references, run
    /// CopyConversionTags, copy fields, build connector ends and direction, add tagged elements and
    /// record a linked reference.
    /// </summary>
    public override bool Convert_t_connector(ToEaDBConversionData conversionData)
    {
        // NullIfContainedIn turns the listed marker value into null before it reaches the pdata
        // entry, so the marker is never stored.
        conversionData.SetPdataEntry(StringTable.ResolveString(55305), StringExtensions2.NullIfContainedIn(conversionData.Original.GetProperty(StringTable.ResolveString(55305), null, null), new[] { StringTable.ResolveString(55344) }));
        // This entry and the next use the same marker as the first, so the marker is dropped from
        // all three alike.
        conversionData.SetPdataEntry(StringTable.ResolveString(55493), StringExtensions2.NullIfContainedIn(conversionData.Original.GetProperty(StringTable.ResolveString(55493), null, null), new[] { StringTable.ResolveString(55344) }));
        conversionData.SetPdataEntry(StringTable.ResolveString(55496), StringExtensions2.NullIfContainedIn(conversionData.Original.GetProperty(StringTable.ResolveString(55496), null, null), new[] { StringTable.ResolveString(55344) }));
        conversionData.New.SetProperty(StringTable.ResolveString(55350), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetProperty(StringTable.ResolveString(55350), StringTable.ResolveString(55343), null)));
        // This entry is filtered against a different marker string from the three above.
        conversionData.SetPdataEntry(StringTable.ResolveString(55329), StringExtensions2.NullIfContainedIn(conversionData.Original.GetProperty(StringTable.ResolveString(55329), null, null), new[] { StringTable.ResolveString(55507) }));
        // Connector type and subtype meta info is set only when ProcessMetaInfo is on. The
        // properties copied from it after CopyConversionTags then reflect whatever meta info the
        // row holds.
        if (conversionData.ProcessMetaInfo)
        {
            conversionData.New.SetMetaInfo(StringTable.ResolveString(55530), conversionData.ConnectorType);
            conversionData.New.SetMetaInfo(StringTable.ResolveString(55440), conversionData.SubType);
        }

        // Only the first default-source tag with a non-empty value is turned into a reference. The
        // loop stops there, and hiddenRef records that one was made for CopyConversionTags.
        var hiddenRef = false;
        // The tag name is composed from three resolved strings. GetTags returns every tag under
        // it, but the break below keeps at most one reference.
        foreach (var defaultSource in conversionData.Original.Object.GetTags(DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(55432), StringTable.ResolveString(55485), StringTable.ResolveString(56154))))
        {
            if (string.IsNullOrEmpty(defaultSource.Value))
                continue;
            // The reference runs from this connector's identifier to the tag value, under a fixed
            // group name.
            conversionData.AddToReturn(new IntermediateReference(conversionData.Identifier, (Identifier)defaultSource.Value, StringTable.ResolveString(56145)));
            hiddenRef = true;
            break;
        }

        // A missing tag gives an empty string, which the next test rejects, so no lookup is made.
        var classifierSource = conversionData.Original.GetTag(StringTable.ResolveString(56184), string.Empty, null);
        if (!string.IsNullOrEmpty(classifierSource))
        {
            // The classifier reference is added only when the identifier resolves to an object in
            // the model, so dangling tag values are dropped.
            if (ModelReader.GetObject((Identifier)classifierSource) != null)
            {
                conversionData.AddToReturn(new IntermediateReference(conversionData.Identifier, (Identifier)classifierSource, StringTable.ResolveString(56175)));
            }
        }

        // Runs after the references above are emitted and before type and subtype are copied from
        // meta info, so those copies see anything it sets.
        UmlToEaDbConverter.CopyConversionTags(conversionData, hiddenRef, conversionData.SkipPdata2, conversionData.SkipPdata4);
        // Type and subtype are read back from meta info, and the direction logic further down
        // tests the same type key again.
        conversionData.New.SetProperty(StringTable.ResolveString(55530), conversionData.New.GetMetaInfo(StringTable.ResolveString(55530)));
        conversionData.New.SetProperty(StringTable.ResolveString(55440), conversionData.New.GetMetaInfo(StringTable.ResolveString(55440)));
        conversionData.New.SetProperty(StringTable.ResolveString(56230), conversionData.Original.GetProperty(StringTable.ResolveString(56230), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(56223), conversionData.Original.GetProperty(StringTable.ResolveString(56213), string.Empty, null));
        // Visibility is computed from the original object, as in the other row types.
        conversionData.New.SetProperty(StringTable.ResolveString(55929), _umlToEaDbConverter.GetVisibility(conversionData.Original.Object));
        conversionData.New.SetProperty(StringTable.ResolveString(56084), conversionData.Original.GetProperty(StringTable.ResolveString(56069), string.Empty, StringTable.ResolveString(56123)));
        // The fields from here to the first conditional copy are tags copied to fields of the same
        // name, most with the same resolved fallback.
        conversionData.New.SetProperty(StringTable.ResolveString(56269), conversionData.Original.GetTag(StringTable.ResolveString(56269), StringTable.ResolveString(56260), null));
        conversionData.New.SetProperty(StringTable.ResolveString(55917), conversionData.Original.GetTag(StringTable.ResolveString(55917), StringTable.ResolveString(55911), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56098), conversionData.Original.GetTag(StringTable.ResolveString(56098), StringTable.ResolveString(55343), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56107), conversionData.Original.GetTag(StringTable.ResolveString(56107), StringTable.ResolveString(55343), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56114), conversionData.Original.GetTag(StringTable.ResolveString(56114), StringTable.ResolveString(55343), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56254), conversionData.Original.GetTag(StringTable.ResolveString(56254), StringTable.ResolveString(55343), null));
        conversionData.New.SetProperty(StringTable.ResolveString(56297), conversionData.Original.GetTag(StringTable.ResolveString(56297), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(56285), conversionData.Original.GetTag(StringTable.ResolveString(56285), StringTable.ResolveString(55343), null));
        // This and the next field are filled from tags only when nothing has set them on the new
        // row before this point.
        if (conversionData.New.GetProperty(StringTable.ResolveString(56290), null, null) == null)
            conversionData.New.SetProperty(StringTable.ResolveString(56290), conversionData.Original.GetTag(StringTable.ResolveString(56290), StringTable.ResolveString(55343), null));
        if (conversionData.New.GetProperty(StringTable.ResolveString(55832), null, null) == null)
            conversionData.New.SetProperty(StringTable.ResolveString(55832), conversionData.Original.GetTag(StringTable.ResolveString(55832), StringTable.ResolveString(55343), null));
        // The tag property is written before the field below, which comes after it.
        _umlToEaDbConverter.WriteTagProperty(conversionData);
        conversionData.New.SetProperty(StringTable.ResolveString(55827), conversionData.Original.GetTag(StringTable.ResolveString(55827), StringTable.ResolveString(55343), null));

        // Both flags start false and change only through the ref arguments of CreateConnectorEnd.
        // For note links they stay false.
        var targetIsSet = false;
        var sourceIsSet = false;

        // The source and target ends come from the first in-reference of each group. With no
        // in-reference, an empty identifier is looked up instead of passing null.
        var fromId  = ModelReader.GetInReferences(conversionData.Identifier, StringTable.ResolveString(55856)).Select(ir => ir.Source).FirstOrDefault();
        // An empty identifier stands in when there is no in-reference. What GetObject returns for
        // it then decides what the end receives.
        var fromObj = ModelReader.GetObject(fromId ?? (Identifier)"");
        var toId    = ModelReader.GetInReferences(conversionData.Identifier, StringTable.ResolveString(56020)).Select(ir => ir.Source).FirstOrDefault();
        // The target end is found the same way as the source end, but from a second reference
        // group.
        var toObj   = ModelReader.GetObject(toId ?? (Identifier)"");

        // Note links get only a logged warning. They get no connector ends, direction or the two
        // end properties below.
        if (conversionData.Type == AllEaTypes.NoteLink)
        {
            // The original object is passed as the single argument of the log message template.
            UmlToEaDbConverter.Logger2.LogWarning(StringTable.ResolveString(56060), conversionData.Original);
        }

        // This is the negation of the test above, so exactly one of the two blocks runs for any
        // row.
        if (conversionData.Type != AllEaTypes.NoteLink)
        {
            // CreateConnectorEnd reports through the ref flags whether each end was filled in, and
            // the direction below depends on those flags.
            conversionData.AddToReturn(_umlToEaDbConverter.CreateConnectorEnd(conversionData, conversionData.New, fromObj, UmlToEaDbConverter.ConversionMode.Standard, ref sourceIsSet));
            // The target end uses Extended mode, while the source end above uses Standard mode.
            conversionData.AddToReturn(_umlToEaDbConverter.CreateConnectorEnd(conversionData, conversionData.New, toObj, UmlToEaDbConverter.ConversionMode.Extended, ref targetIsSet));

            // The direction starts at the default value. It becomes the both-ends value when both
            // ends were set, and the single-end value when only one end was set.
            var direction = StringTable.ResolveString(55977);
            if (sourceIsSet && targetIsSet)
                direction = StringTable.ResolveString(55973);
            else if (sourceIsSet)
                direction = StringTable.ResolveString(58696);
            else if (targetIsSet)
                direction = StringTable.ResolveString(58743);

            // An explicit direction tag replaces the computed direction whatever the ends
            // reported.
            var originalDirection = conversionData.Original.GetTag(StringTable.ResolveString(58653), null, null);
            if (originalDirection != null)
                direction = originalDirection;

            // For these three connector types the two single-end directions are swapped. The
            // default and both-ends values stay unchanged. This runs after the tag override, so a
            // tag direction is swapped as well.
            if (conversionData.New.GetMetaInfo(StringTable.ResolveString(55530)) == StringTable.ResolveString(58684)
                || conversionData.New.GetMetaInfo(StringTable.ResolveString(55530)) == StringTable.ResolveString(58671)
                || conversionData.New.GetMetaInfo(StringTable.ResolveString(55530)) == StringTable.ResolveString(58833))
            {
                // For example, a computed single-source value becomes the single-target value for
                // these three types, and the reverse.
                if (direction == StringTable.ResolveString(58696))
                    direction = StringTable.ResolveString(58743);
                else if (direction == StringTable.ResolveString(58743))
                    direction = StringTable.ResolveString(58696);
            }

            // The direction is written after any swap, so the field holds the final value.
            conversionData.New.SetProperty(StringTable.ResolveString(58826), direction);
            conversionData.New.SetProperty(StringTable.ResolveString(58820), conversionData.Original.GetTag(StringTable.ResolveString(58820), StringTable.ResolveString(55343), null));
            conversionData.New.SetProperty(StringTable.ResolveString(58874), conversionData.Original.GetTag(StringTable.ResolveString(58874), StringTable.ResolveString(58871), null));
        }

        // All connection identifiers are joined into one string. Tagged elements are created only
        // when at least one identifier exists.
        var connectionIds = MetaInfoExtensions.GetTargetIdentifiers(conversionData.OutReferences, StringTable.ResolveString(58857));
        // string.Join uses one resolved separator. With no identifiers it returns an empty string,
        // which skips the tagged elements.
        var connections   = string.Join(StringTable.ResolveString(58770), connectionIds);
        // The table is passed as t_connector directly, while Convert_t_operation passes the row's
        // own table.
        if (!string.IsNullOrEmpty(connections))
            conversionData.AddToReturn(_umlToEaDbConverter.CreateTaggedElements(conversionData.New, EaTable.t_connector, StringTable.ResolveString(58772), connections, StringTable.ResolveString(58752)));

        // The tag is read with a null fallback, so a missing tag leads to no reference below.
        var linkedReference = conversionData.Original.GetTag(StringTable.ResolveString(58809), null, null);
        // The linked reference goes straight into ConvertedReferences instead of through
        // AddToReturn, and only when the tag is non-empty.
        if (!string.IsNullOrEmpty(linkedReference))
            conversionData.ConvertedReferences.Add(new IntermediateReference(conversionData.Identifier, (Identifier)linkedReference, StringTable.ResolveString(58809)));

        return true;
    }

    public override bool Convert_t_stereotypes(ToEaDBConversionData conversionData)
    {
        // When the tag is missing, the first field falls back to a property of the original, not
        // to a fixed default.
        conversionData.New.SetProperty(StringTable.ResolveString(57803), conversionData.Original.GetTag(StringTable.ResolveString(57796), conversionData.Original.GetProperty(StringTable.ResolveString(57836), string.Empty, null), null));
        // The remaining fields are plain copies of properties and tags, with one type alias
        // normalised on the way.
        conversionData.New.SetProperty(StringTable.ResolveString(57351), conversionData.Original.GetProperty(StringTable.ResolveString(57395), string.Empty, null));
        conversionData.New.SetProperty(StringTable.ResolveString(57763), conversionData.Original.GetProperty(StringTable.ResolveString(57763), null, StringTable.ResolveString(57437)));
        conversionData.New.SetProperty(StringTable.ResolveString(57440), UmlTextMapper.NormalizeTypeAlias(conversionData.Original.GetTag(StringTable.ResolveString(57370), StringTable.ResolveString(57349), null)));
        conversionData.New.SetProperty(StringTable.ResolveString(57377), conversionData.Original.GetTag(StringTable.ResolveString(57382), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(57409), conversionData.Original.GetTag(StringTable.ResolveString(57464), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(57827), conversionData.Original.GetTag(StringTable.ResolveString(57753), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(57740), conversionData.Original.GetTag(StringTable.ResolveString(57785), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(57428), conversionData.Original.GetTag(StringTable.ResolveString(57428), null, StringTable.ResolveString(57420)));
        conversionData.New.SetProperty(StringTable.ResolveString(57827), conversionData.Original.GetTag(StringTable.ResolveString(57753), null, null));
        // Stereotype rows keep no converted references, so every reference gathered so far for
        // this row is cleared.
        conversionData.ConvertedReferences.Clear();
        // Returns true after the clear, so the row is still converted, with no references.
        return true;
    }

    public override bool Convert_t_objectfiles(ToEaDBConversionData conversionData)
    {
        // The property falls back to null, so this field may stay null even though the meta info
        // below holds an empty string.
        conversionData.New.SetProperty(StringTable.ResolveString(57548), conversionData.Original.GetProperty(StringTable.ResolveString(57543), null, null));
        // The meta info mirrors the property just written. When that property is null, an empty
        // string is stored in the meta info instead.
        conversionData.New.SetMetaInfo(StringTable.ResolveString(57548), conversionData.New.GetProperty(StringTable.ResolveString(57548), "", null));
        // The remaining fields copy one property and three tags. Only the first tag has a non-null
        // fallback.
        conversionData.New.SetProperty(StringTable.ResolveString(57516), conversionData.Original.GetProperty(StringTable.ResolveString(57507), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(57482), conversionData.Original.GetTag(StringTable.ResolveString(57473), StringTable.ResolveString(57533), null));
        conversionData.New.SetProperty(StringTable.ResolveString(57594), conversionData.Original.GetTag(StringTable.ResolveString(57589), null, null));
        conversionData.New.SetProperty(StringTable.ResolveString(57575), conversionData.Original.GetTag(StringTable.ResolveString(57502), null, null));
        // Single throws unless exactly one out-reference of this group exists. That reference is
        // emitted before the new object, and the row ends with WithYieldBreak.
        conversionData.AddToReturn(ModelReader.GetOutReferences(conversionData.Identifier, StringTable.ResolveString(57526)).Single());
        // New.Object itself goes into the output after the reference. No field is set on the row
        // after this point.
        conversionData.AddToReturn(conversionData.New.Object);
        return conversionData.WithYieldBreak();
    }

    /// <summary>
    /// Tables from here on are not converted. Each one throws NotImplementedException with a
    /// message that starts with the table name.
    /// </summary>
    public override bool Convert_t_authors(ToEaDBConversionData conversionData)
    {
        // The throw comes before conversionData is read, so nothing is added to New, the output or
        // the converted references.
        throw new NotImplementedException($"{EaTable.t_authors}{StringTable.ResolveString(58193)}");
    }

    public override bool Convert_t_cardinality(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_cardinality}{StringTable.ResolveString(58225)}");
    }

    public override bool Convert_t_category(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_category}{StringTable.ResolveString(58129)}");
    }

    public override bool Convert_t_clients(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_clients}{StringTable.ResolveString(58161)}");
    }

    public override bool Convert_t_complexitytypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_complexitytypes}{StringTable.ResolveString(58321)}");
    }

    public override bool Convert_t_connectortag(ToEaDBConversionData conversionData)
    {
        // Connector rows are filled by Convert_t_connector. This connector tag table throws
        // instead.
        throw new NotImplementedException($"{EaTable.t_connectortag}{StringTable.ResolveString(58353)}");
    }

    public override bool Convert_t_connectortypes(ToEaDBConversionData conversionData)
    {
        // Connector type and subtype are set on connector rows through meta info, while this
        // lookup table throws.
        throw new NotImplementedException($"{EaTable.t_connectortypes}{StringTable.ResolveString(58257)}");
    }

    public override bool Convert_t_constants(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_constants}{StringTable.ResolveString(58289)}");
    }

    public override bool Convert_t_datatypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_datatypes}{StringTable.ResolveString(57937)}");
    }

    public override bool Convert_t_diagramtypes(ToEaDBConversionData conversionData)
    {
        // Diagram types reach diagram rows through meta info in Convert_t_diagram. This lookup
        // table has no mapping and throws.
        throw new NotImplementedException($"{EaTable.t_diagramtypes}{StringTable.ResolveString(57969)}");
    }

    public override bool Convert_t_ecf(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_ecf}{StringTable.ResolveString(57873)}");
    }

    public override bool Convert_t_efforttypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_efforttypes}{StringTable.ResolveString(57905)}");
    }

    public override bool Convert_t_files(ToEaDBConversionData conversionData)
    {
        // File attachments are filled by Convert_t_objectfiles. This table throws instead.
        throw new NotImplementedException($"{EaTable.t_files}{StringTable.ResolveString(58065)}");
    }

    public override bool Convert_t_html(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_html}{StringTable.ResolveString(58097)}");
    }

    public override bool Convert_t_implement(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_implement}{StringTable.ResolveString(58001)}");
    }

    public override bool Convert_t_issues(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_issues}{StringTable.ResolveString(58033)}");
    }

    public override bool Convert_t_mainttypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_mainttypes}{StringTable.ResolveString(60753)}");
    }

    public override bool Convert_t_method(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_method}{StringTable.ResolveString(60785)}");
    }

    public override bool Convert_t_metrictypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_metrictypes}{StringTable.ResolveString(60689)}");
    }

    public override bool Convert_t_objecteffort(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_objecteffort}{StringTable.ResolveString(60721)}");
    }

    public override bool Convert_t_objectmetrics(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_objectmetrics}{StringTable.ResolveString(60881)}");
    }

    public override bool Convert_t_objectproblems(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_objectproblems}{StringTable.ResolveString(60913)}");
    }

    public override bool Convert_t_objectproperties(ToEaDBConversionData conversionData)
    {
        // Object rows are filled by Convert_t_object. This properties table throws when it is
        // reached.
        throw new NotImplementedException($"{EaTable.t_objectproperties}{StringTable.ResolveString(60817)}");
    }

    public override bool Convert_t_objectresource(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_objectresource}{StringTable.ResolveString(60849)}");
    }

    public override bool Convert_t_objectrisks(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_objectrisks}{StringTable.ResolveString(60497)}");
    }

    public override bool Convert_t_objecttrx(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_objecttrx}{StringTable.ResolveString(60529)}");
    }

    public override bool Convert_t_objecttypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_objecttypes}{StringTable.ResolveString(60433)}");
    }

    public override bool Convert_t_ocf(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_ocf}{StringTable.ResolveString(60465)}");
    }

    public override bool Convert_t_operationposts(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_operationposts}{StringTable.ResolveString(60625)}");
    }

    public override bool Convert_t_operationtag(ToEaDBConversionData conversionData)
    {
        // Operation rows are filled by Convert_t_operation. This operation tag table throws
        // instead.
        throw new NotImplementedException($"{EaTable.t_operationtag}{StringTable.ResolveString(60657)}");
    }

    public override bool Convert_t_palette(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_palette}{StringTable.ResolveString(60561)}");
    }

    public override bool Convert_t_paletteitem(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_paletteitem}{StringTable.ResolveString(60593)}");
    }

    public override bool Convert_t_phase(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_phase}{StringTable.ResolveString(61265)}");
    }

    public override bool Convert_t_primitives(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_primitives}{StringTable.ResolveString(61297)}");
    }

    public override bool Convert_t_problemtypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_problemtypes}{StringTable.ResolveString(61201)}");
    }

    public override bool Convert_t_projectroles(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_projectroles}{StringTable.ResolveString(61233)}");
    }

    public override bool Convert_t_resources(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_resources}{StringTable.ResolveString(61393)}");
    }

    public override bool Convert_t_risktypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_risktypes}{StringTable.ResolveString(61425)}");
    }

    public override bool Convert_t_roleconstraint(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_roleconstraint}{StringTable.ResolveString(61329)}");
    }

    public override bool Convert_t_rtf(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_rtf}{StringTable.ResolveString(61361)}");
    }

    public override bool Convert_t_rtfreport(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_rtfreport}{StringTable.ResolveString(61009)}");
    }

    public override bool Convert_t_rules(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_rules}{StringTable.ResolveString(61041)}");
    }

    public override bool Convert_t_secgroup(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_secgroup}{StringTable.ResolveString(60945)}");
    }

    public override bool Convert_t_secgrouppermission(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_secgrouppermission}{StringTable.ResolveString(60977)}");
    }

    public override bool Convert_t_seclocks(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_seclocks}{StringTable.ResolveString(61137)}");
    }

    public override bool Convert_t_secpermission(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_secpermission}{StringTable.ResolveString(61169)}");
    }

    public override bool Convert_t_secpolicies(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_secpolicies}{StringTable.ResolveString(61073)}");
    }

    public override bool Convert_t_secuser(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_secuser}{StringTable.ResolveString(61105)}");
    }

    public override bool Convert_t_secusergroup(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_secusergroup}{StringTable.ResolveString(59729)}");
    }

    public override bool Convert_t_secuserpermission(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_secuserpermission}{StringTable.ResolveString(59761)}");
    }

    public override bool Convert_t_snapshot(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_snapshot}{StringTable.ResolveString(59665)}");
    }

    public override bool Convert_t_taggedvalue(ToEaDBConversionData conversionData)
    {
        // Tags are copied into other rows' fields by the filled methods. This tagged value table
        // throws when reached.
        throw new NotImplementedException($"{EaTable.t_taggedvalue}{StringTable.ResolveString(59697)}");
    }

    public override bool Convert_t_tasks(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_tasks}{StringTable.ResolveString(59857)}");
    }

    public override bool Convert_t_tcf(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_tcf}{StringTable.ResolveString(59889)}");
    }

    public override bool Convert_t_testclass(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_testclass}{StringTable.ResolveString(59793)}");
    }

    public override bool Convert_t_testplans(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_testplans}{StringTable.ResolveString(59825)}");
    }

    public override bool Convert_t_testtypes(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_testtypes}{StringTable.ResolveString(59473)}");
    }

    public override bool Convert_t_umlpattern(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_umlpattern}{StringTable.ResolveString(59505)}");
    }

    public override bool Convert_t_version(ToEaDBConversionData conversionData)
    {
        throw new NotImplementedException($"{EaTable.t_version}{StringTable.ResolveString(59409)}");
    }

    public override bool Convert_t_xref(ToEaDBConversionData conversionData)
    {
        // Convert_t_xrefsystem fills the related system table, while this table throws.
        throw new NotImplementedException($"{EaTable.t_xref}{StringTable.ResolveString(59441)}");
    }

    public override bool Convert_t_xrefuser(ToEaDBConversionData conversionData)
    {
        // Like the other unmapped tables, the message is the table name followed by a resolved
        // suffix.
        throw new NotImplementedException($"{EaTable.t_xrefuser}{StringTable.ResolveString(59601)}");
    }
}
