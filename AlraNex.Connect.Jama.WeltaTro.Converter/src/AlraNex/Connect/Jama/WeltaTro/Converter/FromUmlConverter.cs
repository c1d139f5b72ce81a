/*
 * Maps tag values from the UML side to Jama: a static table picks a converter for each tag name,
 * and the constructor hands that table with Jama mapping options to the base mapping converter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Mapping.Converter;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace AlraNex.Connect.Jama.WeltaTro.Converter;

public class FromUmlConverter : FromUmlMappingConverter
{
    /// <summary>
    /// Static, so every instance shares this one dictionary, and GetValueConverters returns it.
    /// </summary>
    static readonly IDictionary<string, Func<string, string>> valueConverters =
        new Dictionary<string, Func<string, string>>
        {
            { "Element Metadata 1.0::CreatedDate", ConvertMetaToEa },
            { "Element Metadata 1.0::ModifiedDate", ConvertMetaToEa },
            { "Documentation", ConvertDocumentation }
        };

    public FromUmlConverter(IModelReader sourceRepository, string mappingString, EALinkGenerator eaLinkGenerator,
        CancellationToken cancellationToken)
        : base(sourceRepository, new Map(new JamaMappingOptions(mappingString), valueConverters), "Project",
            eaLinkGenerator, cancellationToken)
    {
    }

    public static IDictionary<string, Func<string, string>> GetValueConverters()
    {
        return valueConverters;
    }

    static string ConvertMetaToEa(string value)
    {
        if (DateTime.TryParse(value, out DateTime parsedDate))
        {
            // "zz" prints the host's offset hours and the literal 00 adds zero minutes, so 04:05
            // on a UTC+2 host ends in T04:05:00.000+0200.
            return DateTime.SpecifyKind(parsedDate, DateTimeKind.Unspecified).ToString("yyyy-MM-dd'T'HH:mm:ss.fffzz00", CultureInfo.InvariantCulture);
        }
        else
        {
            // Unparsable input yields this sentinel, which ToUmlConverter.ConvertEaToMeta maps
            // back to its fixed 2001 date.
            return "0001-01-01T00:00:00.000+0000";
        }
    }
    static string ConvertDocumentation(string value)
    {
        // Carriage returns are stripped after the HTML conversion and before both link passes.
        return ConvertElementLinksToEaLink(ConvertInetLinks(DocumentationToHtml(value).Replace("\r", "")));
    }
}
