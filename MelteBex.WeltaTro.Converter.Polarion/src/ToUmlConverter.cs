/*
 * Converts Polarion-side data into UML intermediate objects, using the same Polarion mapping
 * options as FromUmlConverter and its own value converters for dates and documentation. External
 * ids come from the source repository when it is an adapter reader, and they feed both placeholder
 * naming and placeholder creation. Created objects get a UML type and a Name property, and
 * optionally the mapping's created-by-conversion tag.
 */
using System;
using System.Collections.Generic;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Mapping.Converter;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.Polarion
{
    public class ToUmlConverter : ToUmlMappingConverter
    {
        private static readonly IDictionary<string, Func<string, string>> ValueConverters = new Dictionary<string, Func<string, string>>
        {
            { "Element Metadata 1.0::CreatedDate", ConvertDate },
            { "Element Metadata 1.0::ModifiedDate", ConvertDate },
            { "Documentation", ConvertDocumentation }
        };

        public ToUmlConverter(
            IModelReader sourceRepository,
            string mappingString,
            bool isExportMapping,
            IDictionary<string, MatchingRule> usedMatchingRules,
            EALinkGenerator eaLinkGenerator,
            bool ignorePlaceholders = false,
            System.Threading.CancellationToken cancellationToken = default)
            : base(
                sourceRepository,
                new Map(new PolarionMappingOptions(mappingString), ValueConverters),
                isExportMapping,
                "name",
                usedMatchingRules,
                eaLinkGenerator,
                ignorePlaceholders,
                cancellationToken)
        { }

        protected override string GetExternalIdString(Identifier objectIdentifier)
        {
            var adapterReader = SourceRepository as IAdapterReader<string>;
            // Falls back to the internal id when the repository is not an IAdapterReader<string>
            // or when it returns null for this id.
            return adapterReader?.GetExternalId(objectIdentifier.Id) ?? objectIdentifier.Id;
        }

        protected override IEnumerable<IIntermediateElement> CreatePlaceholderIfNecessary(Identifier objectIdentifier, string proposedName)
        {
            var externalId = GetExternalIdString(objectIdentifier.Id);
            // For ids starting with "subterra:", only the text after the last "}" names the
            // placeholder, e.g. "subterra:x{y}AB-7" gives "AB-7"; with no "}", LastIndexOf yields
            // -1 and the whole id is kept.
            var claimedId = externalId.StartsWith("subterra:")
                            ? externalId.Substring(externalId.LastIndexOf("}") + 1)
                            : externalId;

            var objectName = proposedName ?? Placeholders.GetPlaceholderObjectName(claimedId);
            // The base receives the full external id; the shortened form only influences the
            // generated name.
            return base.CreatePlaceholderIfNecessary(objectIdentifier, externalId, objectName);
        }

        protected override IntermediateObjectBuilder CreateObject(Identifier id, string name, AllUmlTypes umlType, bool setCreatedByConversion)
        {
            var newObject = new IntermediateObjectBuilder(id);
            newObject.ConvertToMyUmlInstanceOf(umlType);
            newObject.AddOrUpdateProperty("Name", MappingConverterBase.UmlNamespace, name, null);
            // Only objects flagged by the caller are marked as conversion-created; all others get
            // no such tag at all.
            if (setCreatedByConversion)
            {
                newObject.MetaInfo.AddOrUpdateInfoTag(_map.MappingOptions.CreatedByIdentifier, "true");
            }
            return newObject;
        }

        public static IDictionary<string, Func<string, string>> GetValueConverters()
        {
            return ValueConverters;
        }

        static string ConvertDate(string input)
        {
            // The minimum-date string maps to a fixed 2001 UTC value, which
            // FromUmlConverter.ConvertNoFeedbackDate maps back, keeping the pair reversible.
            if (input == "0001-01-01T00:00:00.0000000")
            {
                return "2001-01-01T00:00:00Z";
            }
            if (DateTime.TryParse(input, out DateTime date))
            {
                // Parsing uses the current culture; ToUniversalTime treats an unzoned value as
                // local, and the K specifier then writes "Z" for the UTC result.
                return date.ToUniversalTime()
                           .ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssK");
            }
            // Unparsable input collapses to the same 2001 value, so on the way back it becomes the
            // minimum date, not the original text.
            return "2001-01-01T00:00:00Z";
        }

        static string ConvertDocumentation(string input)
        {
            // Unlike FromUmlConverter there is no HTML conversion or carriage-return stripping
            // here; web links are handled first, then EA links become element links.
            return ConvertEaLinksToElementLinks(
                   ConvertInetLinks(input));
        }
    }
}
