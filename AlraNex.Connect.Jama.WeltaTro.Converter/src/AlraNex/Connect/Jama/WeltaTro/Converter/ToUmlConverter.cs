/*
 * Maps Jama values back into UML elements: a static table of converters for each tag goes with
 * Jama mapping options to the base converter, which calls the overrides here to read an element's
 * external id and to name any placeholder it creates. GetExternalIdString feeds
 * CreatePlaceholderIfNecessary, so both depend on the source repository being an int-keyed adapter
 * reader.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Common.Mapping.Converter;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;

namespace AlraNex.Connect.Jama.WeltaTro.Converter;

public class ToUmlConverter : ToUmlMappingConverter
{
    static readonly IDictionary<string, Func<string, string>> valueConverters =
        new Dictionary<string, Func<string, string>>
        {
            { "Element Metadata 1.0::CreatedDate", ConvertEaToMeta },
            { "Element Metadata 1.0::ModifiedDate", ConvertEaToMeta },
            { "Documentation", ConvertDocumentation },
            { "Name", ConvertName }
        };

    public ToUmlConverter(IModelReader sourceRepository, string mappingString, bool isExportMapping,
        IDictionary<string, MatchingRule> usedMatchingRules, EALinkGenerator eaLinkGenerator,
        bool ignorePlaceholders = false, CancellationToken cancellationToken = default)
        : base(sourceRepository, new Map(new JamaMappingOptions(mappingString), valueConverters), isExportMapping,
            "name",
            usedMatchingRules, eaLinkGenerator, ignorePlaceholders: ignorePlaceholders, cancellationToken: cancellationToken)
    {
    }

    protected override string GetExternalIdString(Identifier objectIdentifier)
    {
        // Any other repository type yields null, so there is no external id for the placeholder
        // name.
        if (SourceRepository is not IAdapterReader<int> repo)
        {
            return null;
        }

        // The element's Id is looked up in the repository and the result is turned into an
        // invariant-culture string.
        return repo.GetExternalId(objectIdentifier.Id).ToInvariantString();
    }

    protected override IEnumerable<IIntermediateElement> CreatePlaceholderIfNecessary(Identifier objectIdentifier, string proposedName)
    {
        var externalId = GetExternalIdString(objectIdentifier);
        // A given name wins, and only without one is a placeholder name built from the external
        // id, which may be null.
        var addonName = proposedName ?? Placeholders.GetPlaceholderObjectName(externalId);
        return base.CreatePlaceholderIfNecessary(objectIdentifier, externalId, addonName);
    }

    public static IDictionary<string, Func<string, string>> GetValueConverters()
    {
        return valueConverters;
    }

    static string ConvertEaToMeta(string value)
    {
        if (value == "0001-01-01T00:00:00.000+0000") return "2001-01-01T00:00:00Z";
        // An offset in the input is applied, and a value without one is read as local time before
        // the conversion to UTC, so T12:00:00.000+0200 becomes T10:00:00Z.
        if (DateTime.TryParse(value, out DateTime parsedDate))
        {
            return parsedDate.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssK");
        }
        else
        {
            return "2001-01-01T00:00:00Z";
        }
    }
    static string ConvertDocumentation(string value)
    {
        return ConvertEaLinksToElementLinks(ConvertInetLinks(value));
    }
    static string ConvertName(string value)
    {
        // Only the exact "--" becomes empty, and other values, null included, pass through
        // unchanged.
        if (value == "--") return string.Empty;

        return value;
    }
}
