/*
 * Converts UML model objects for Polarion. It builds its Map from the Polarion mapping options and
 * a table of value converters keyed by property name. Objects are skipped when the base rule says
 * so or when they carry a virtual tag. Its date converter is the inverse of the one in
 * ToUmlConverter, so date values survive a round trip.
 */
using System;
using System.Collections.Generic;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Mapping.Converter;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Converter.Polarion
{
    public class FromUmlConverter : FromUmlMappingConverter
    {
        private static readonly IDictionary<string, Func<string, string>> ValueConverters = new Dictionary<string, Func<string, string>>
        {
            { "Element Metadata 1.0::CreatedDate", ConvertNoFeedbackDate },
            { "Element Metadata 1.0::ModifiedDate", ConvertNoFeedbackDate },
            { "Documentation", ConvertDocumentation }
        };

        public FromUmlConverter(
                IModelReader sourceRepository,
                string mappingString,
                EALinkGenerator eaLinkGenerator,
                System.Threading.CancellationToken cancellationToken = default)
            : base(
                sourceRepository,
                new Map(new PolarionMappingOptions(mappingString), ValueConverters),
                "Project",
                eaLinkGenerator,
                cancellationToken)
        { }

        protected override bool IgnoreObjectOnConvert(IIntermediateObject objectToBeConverted)
        {
            if (base.IgnoreObjectOnConvert(objectToBeConverted))
            {
                return true;
            }

            // Only the exact string "true" marks an object as virtual; any other tag value leaves
            // it to be converted.
            if (objectToBeConverted.MetaInfo.GetInfoTag("IsVirtual") == "true")
            {
                return true;
            }

            return false;
        }

        public static IDictionary<string, Func<string, string>> GetValueConverters()
        {
            return ValueConverters;
        }

        static string ConvertNoFeedbackDate(string input)
        {
            // ToUmlConverter.ConvertDate emits this exact value for the minimum date and for
            // unparsable input, so it is turned back into the minimum-date string instead of being
            // localized.
            if (input == "2001-01-01T00:00:00Z")
            {
                return "0001-01-01T00:00:00.0000000";
            }
            return input.ToLocalDateString();
        }
        
        static string ConvertDocumentation(string input)
        {
            // The calls run inside out: the documentation becomes HTML, carriage returns are
            // removed so line breaks are bare newlines, then web links and finally element links
            // are rewritten.
            return ConvertElementLinksToEaLink(
                ConvertInetLinks(
                DocumentationToHtml(input).Replace("\r", "")));
        }
    }
}
