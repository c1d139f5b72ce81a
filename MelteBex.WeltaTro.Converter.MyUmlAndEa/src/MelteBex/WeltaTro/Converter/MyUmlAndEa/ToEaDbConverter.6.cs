/*
 * Builds target table rows for the EA database from intermediate UML objects, with one private
 * handler per target table, each tagged with a ConverterTypeRegistration attribute naming its
 * EaTable. Each handler reads properties and tags from original.Original and writes the matching
 * columns onto original.New. A handler may also hand extra references or objects back through
 * AddToReturn or ConvertedReferences. The connector handler has an ordering rule: LineMode and
 * SubType are stored as meta info first and copied into columns later, and the navigability of
 * both connector ends decides the Direction column. The package, diagram, diagram object, diagram
 * link, operation and operation parameter handlers set nothing here and only report success.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.EaDb;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Integration;
using NLog;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
{
    /// <summary>
    /// Fills a t_object row mostly by straight copies, where the second argument of each
    /// GetProperty or GetTag call is the value used when the source has none, such as "Proposed"
    /// for Status.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_object)]
    private bool ConvertObjectTypes(ToEaDBConversionData original)
    {
        // Information flow objects get no ea_guid column from this handler; every other object
        // type copies it from its ea_guid tag.
        if(original.Original.Object.GetUmlType() != AllUmlTypes.InformationFlow)
        {
            //properties for all but information flow 
            original.New.SetProperty("ea_guid",
                original.Original.GetTag("ea_guid", string.Empty, null));
        }
        original.New.SetProperty("Abstract",
            ValueConversion.Normalize(original.Original.GetProperty("Abstract", "0", null)));

        original.New.SetProperty("Note",
            original.Original.GetProperty("Note", string.Empty, null));
        original.New.SetProperty("GenType",
            original.Original.GetProperty("Language", string.Empty, null));
        original.New.SetProperty("Status",
            original.Original.GetProperty("State", "Proposed", null));
        original.New.SetProperty("Stereotype",
            GetStereotype(original.Original.Object));
        original.New.SetProperty("Visibility",
            original.Original.GetProperty("VisibilityKind", string.Empty, "1"));
        original.New.SetProperty("Classifier",
            original.Original.GetTag("Classifier", "0", null));
        original.New.SetProperty("Alias",
            original.Original.GetProperty("Alias",
                string.Empty, "1"));

        //Get package ea_guid and store in PDATA1
        var subp = original.OutReferences["ea_packageref"].SingleOrDefault();
        // PDATA1 takes the Id of the ea_packageref target when there is one, and otherwise the
        // ea_package_guid tag or an empty string; because SingleOrDefault is used, more than one
        // ea_packageref reference makes the call above throw.
        if (subp != null)
        {
            original.New.SetProperty("PDATA1", subp.Id);
        }
        else
        {
            original.New.SetProperty("PDATA1",
                original.Original.GetTag("ea_package_guid", "", null));
        }

        original.New.SetProperty("TPos",
            ValueConversion.Normalize(original.Original.GetProperty("ea_tree_order", null, null)));

        // StereotypeEx is built from the source object and its outgoing references rather than
        // copied from a single property.
        original.New.SetProperty("StereotypeEx",
            AdaptIncomingStereotypes(original.Original.Object, original.OutReferences, "", false));

        original.New.SetProperty("Version", original.Original.GetProperty("Version", "1", null));

        original.New.SetProperty("ParentID", original.Original.GetProperty("ParentID", "0", "1"));

        original.New.SetProperty("Multiplicity",
            ValueConversion.Normalize(original.Original.GetTag("Multiplicity", "0", null)));

        // Adds one "classifier" cross reference of kind "uses" to the result for each
        // ea_classifier target, so an object with two classifiers yields two references.
        foreach (var meta in original.OutReferences["ea_classifier"])
        {
            original.AddToReturn(CreateCrossReference(original.New, original.Table,
                "classifier",
                meta.Id, "uses"));
        }

        return true;
    }

    /// <summary>
    /// Fills a t_attribute row and merges the attribute's Type bounds into the LowerBound text
    /// taken from its LowerBound tag.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_attribute)]
    private bool ConvertAttributeTypes(ToEaDBConversionData original)
    {
        original.New.SetProperty("Classifier",
            original.Original.GetProperty("Classifier", string.Empty, null));
        original.New.SetProperty("Default",
            original.Original.GetProperty("DefaultValue", string.Empty, null));
        original.New.SetProperty("Length",
            original.Original.GetTag("Length", "0", null));
        original.New.SetProperty("UpperBound",
            original.Original.GetProperty("Type", string.Empty, "0..1"));


        // Matches a word ending in Length, Precision or Scale together with any parenthesised
        // bounds after it, e.g. "VarcharLength(0..1)"; only the first such match is rewritten.
        var regex = new Regex(@"\w+(Length|Precision|Scale)(\([^)]*\))?"); //used to replace specific parts of lowerBound
        string lowerBound = original.Original.GetTag("LowerBound", string.Empty, null)!; //hier Info oder leerer String, falls nicht vorhanden
        var type = original.Original.GetProperty("Type", string.Empty, "0..1"); //obere udn untere Grenze im MyUML-Attribut
        // The Type value is wrapped in brackets so it can be appended to or substituted into the
        // LowerBound text, e.g. "0..1" becomes "(0..1)".
        var bounds = "(" + type + ")";
        var match = regex.Match(lowerBound);

        // When a Length, Precision or Scale token is found, the whole matched text is replaced by
        // the bracketed Type value.
        if (match.Success)
        {
            if (match.Groups[0].Value != bounds)
            {
                lowerBound = lowerBound.Replace(match.Groups[0].Value, bounds);
            }
        }
        else if (!string.IsNullOrEmpty(type))
        {
            //wenn lowerBound existiert im Ziel und im Quellattribut upperbound vorhanden
            lowerBound += bounds;
        }

        original.New.SetProperty("LowerBound", lowerBound);

        original.New.SetProperty("Stereotype",
            ValueConversion.Normalize(original.Original.GetProperty("Stereotype", "0", null)));
        original.New.SetProperty("StereotypeEx",
            AdaptIncomingStereotypes(original.Original.Object, original.OutReferences, "", false));
        // This second write to Stereotype replaces the value set from the Stereotype property
        // above, so the column ends up holding the normalized SubType tag.
        original.New.SetProperty("Stereotype",
            ValueConversion.Normalize(original.Original.GetTag("SubType", "0", null)));

        return true;
    }

    /// <summary>
    /// Fills a t_connector row, adds its extra references, converts both association ends and
    /// derives the Direction column from their navigability.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_connector)]
    private bool ConvertConnectorTypes(ToEaDBConversionData original)
    {
        // Each display setting is passed to SetPropertyWithMetaInfo together with a fallback list,
        // "0" here and "1" for LineStyle.
        original.SetPropertyWithMetaInfo("RouteStyle",
            ValueConversion.FirstNonEmpty(original.Original.GetProperty("RouteStyle", null, null), new[] { "0" }));
        original.SetPropertyWithMetaInfo("LineJump",
            ValueConversion.FirstNonEmpty(original.Original.GetProperty("LineJump", null, null), new[] { "0" }));
        original.SetPropertyWithMetaInfo("PathMode",
            ValueConversion.FirstNonEmpty(original.Original.GetProperty("PathMode", null, null), new[] { "0" }));
        original.New.SetProperty("Hidden",
            ValueConversion.Normalize(original.Original.GetProperty("Hidden", "0", null)));
        original.SetPropertyWithMetaInfo("LineStyle",
            ValueConversion.FirstNonEmpty(original.Original.GetProperty("LineStyle", null, null), new[] { "1" }));

        // LineMode and SubType only reach meta info when ProcessMetaInfo is set; the column writes
        // further down read them back from meta info, so they must come first.
        if (original.ProcessMetaInfo)
        {
            original.New.SetMetaInfo("LineMode", original.ConnectorType);
            original.New.SetMetaInfo("SubType", original.SubType);
        }

        var updatePDataInReferences = false;
        // Only the first ea_reference tag with a non-empty value becomes a reference; the loop
        // then stops and records the result in the flag handed to ConvertConnectorTypesSkipTags.
        foreach (var reference in ((IReadOnlyIntermediateObject)original.Original.Object).GetTags("ea_reference"))
        {
            if (string.IsNullOrEmpty(reference.Value)) continue;
            original.AddToReturn(new IntermediateReference(original.Identifier, (Identifier)reference.Value, "ea_reference"));
            updatePDataInReferences = true;
            break;
        }

        var isAssociationClassConnectorRefsTag = original.Original.GetTag("association_class_connector_id", string.Empty, null);
        // The association class reference is only added when the tag names an object that
        // SourceRepository can find.
        if (!string.IsNullOrEmpty(isAssociationClassConnectorRefsTag))
        {
            var obj = SourceRepository.GetObject((Identifier)isAssociationClassConnectorRefsTag);
            if (obj is not null)
            {
                original.AddToReturn(new IntermediateReference(original.Identifier, (Identifier)isAssociationClassConnectorRefsTag, "association_class_connector_id"));
            }
        }
        ConvertConnectorTypesSkipTags(original, updatePDataInReferences, original.SkipPdata2, original.SkipPdata4);

        original.New.SetProperty("LineMode",
            original.New.GetMetaInfo("LineMode"));
        original.New.SetProperty("SubType",
            original.New.GetMetaInfo("SubType"));
        original.New.SetProperty("Name",
            original.Original.GetProperty("Name", string.Empty, null));
        original.New.SetProperty("Notes",
            original.Original.GetProperty("Documentation", string.Empty, null));
        original.New.SetProperty("Stereotype",
            GetStereotype(original.Original.Object));
        original.New.SetProperty("DiagramID",
            original.Original.GetProperty("DiagramId", string.Empty, "0"));
        original.New.SetProperty("SrcContainment",
            original.Original.GetTag("SrcContainment", "Unspecified", null));
        original.New.SetProperty("DstContainment",
            original.Original.GetTag("DstContainment", "Not Specified", null));
        original.New.SetProperty("SrcIsAggregate",
            original.Original.GetTag("SrcIsAggregate", "0", null));
        original.New.SetProperty("DstIsAggregate",
            original.Original.GetTag("DstIsAggregate", "0", null));
        original.New.SetProperty("IsBold",
            original.Original.GetTag("IsBold", "0", null));
        original.New.SetProperty("SrcIsNavigable",
            original.Original.GetTag("SrcIsNavigable", "0", null));

        original.New.SetProperty("Subject",
            original.Original.GetTag("Subject",
                string.Empty, null));


        // Color and PDATA3 are only taken from tags, defaulting to "0", when New has no value for
        // them yet.
        if (original.New.GetProperty("Color", null, null) is null)
        {
            original.New.SetProperty("Color",
                original.Original.GetTag("Color", "0", null));
        }

        if (original.New.GetProperty("PDATA3", null, null) is null)
        {
            original.New.SetProperty("PDATA3",
                original.Original.GetTag("PDATA3", "0", null));
        }


        AdaptIncomingRoles(original);

        original.New.SetProperty("DstIsNavigable",
            original.Original.GetTag("DstIsNavigable", "0", null));

        var isNavigableDestination = false;
        var isNavigableSource = false;

        // Each end is the source of the first incoming connector_source or connector_destination
        // reference; when there is none, an empty Identifier is looked up instead.
        var src = SourceRepository.GetInReferences(original.Identifier, "connector_source")
            .Select(x => x.Source).FirstOrDefault();
        var sourceConnection =
            SourceRepository.GetObject(src ?? (Identifier)"");
        var dst = SourceRepository.GetInReferences(original.Identifier, "connector_destination")
            .Select(x => x.Source).FirstOrDefault();
        var destinationConnection =
            SourceRepository.GetObject(dst ?? (Identifier)"");
        // Connectors typed as Association only log a warning, and the block below that converts
        // their ends and sets Direction is skipped.
        if (original.Type == AllEaTypes.Association)
        {
            uoz.Warn(
                "Connector {0} of type Association imported to wrong table t_object",
                original.Original);
        }
        if (original.Type != AllEaTypes.Association)
        {
            // ConvertAssociationEnd sets the navigability flags through ref, and those flags drive
            // the direction choice right after.
            original.AddToReturn(ConvertAssociationEnd(original, original.New, sourceConnection,
                EaAssociationEnd.SourceEnd, ref isNavigableSource));
            original.AddToReturn(ConvertAssociationEnd(original, original.New, destinationConnection,
                EaAssociationEnd.DestinationEnd, ref isNavigableDestination));

            // Both ends navigable gives "Bi-Directional", only the source gives "Source ->
            // Destination", only the destination gives "Destination -> Source", and neither leaves
            // "Unspecified".
            var direction = "Unspecified";
            if (isNavigableSource && isNavigableDestination)
            {
                direction = "Bi-Directional";
            }
            else switch (isNavigableSource)
            {
                case true when !isNavigableDestination:
                    direction = "Source -> Destination";
                    break;
                default:
                {
                    if (isNavigableDestination)
                    {
                        direction = "Destination -> Source";
                    }

                    break;
                }
            }

            // An EaDirection tag, when present, overrides the direction derived from navigability.
            var eaDirection = original.Original.GetTag("EaDirection", null, null);
            if (eaDirection is not null)
            {
                direction = eaDirection;
            }

            // For LineMode values "1", "2" and "128", the one-way directions are swapped after any
            // override, so a connector whose source end alone is navigable is stored as
            // "Destination -> Source".
            if (original.New.GetMetaInfo("LineMode") == "1"
                || original.New.GetMetaInfo("LineMode") == "2"
                || original.New.GetMetaInfo("LineMode") == "128")
            {
                if (direction == "Source -> Destination")
                {
                    direction = "Destination -> Source";
                }
                else if (direction == "Destination -> Source")
                {
                    direction = "Source -> Destination";
                }
            }

            original.New.SetProperty("Direction", direction);
            original.New.SetProperty("IsRoot", original.Original.GetTag("IsRoot", "0", null));
            original.New.SetProperty("EANotation",
                original.Original.GetTag("EANotation", "UML", null));
        }

        // All association end targets are joined with commas, e.g. ends a and b give "a,b", and
        // the cross reference is only created when this text is not empty.
        var allTargetIds = original.OutReferences["ea_association_end"];
        var concatValues = string.Join(",", allTargetIds);
        if (!String.IsNullOrEmpty(concatValues))
        {
            original.AddToReturn(CreateCrossReference(original.New, EaTable.t_connector, "alltargetsconnector",
            concatValues, "alltargestconnectors"));
        }

        // Without a ClassContainer tag the connector is finished; with one, a ClassContainer
        // reference to the named object is added to ConvertedReferences.
        var classContainer = original.Original.GetTag("ClassContainer", null, null);
        if (string.IsNullOrEmpty(classContainer)) return true;

        original.ConvertedReferences.Add(
            new IntermediateReference(original.Identifier,
                (Identifier)classContainer, "ClassContainer"));
        return true;
    }

    /// <summary>
    /// Fills a t_attributetag row. ElementId comes from the ea_element_id tag and falls back to the
    /// Owner property when that tag is missing.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_attributetag)]
    private bool ConvertAttributeTagTypes(ToEaDBConversionData original)
    {
        original.New.SetProperty("ElementId",
            original.Original.GetTag("ea_element_id", original.Original.GetProperty("Owner", string.Empty, null), null));
        original.New.SetProperty("Property", original.Original.GetProperty("Name", string.Empty, null));
        original.New.SetProperty("VALUE", original.Original.GetProperty("VALUE", null, "Attribute"));
        original.New.SetProperty("NOTES", ValueConversion.Normalize(original.Original.GetTag("Notes", "0", null)));
        original.New.SetProperty("TVType", original.Original.GetTag("tv_type", null, null));
        original.New.SetProperty("RefersTo",original.Original.GetTag("refers_to", null, null));
        original.New.SetProperty("ea_guid",original.Original.GetTag("tag_guid", null, null));
        original.New.SetProperty("NextTagValue", original.Original.GetTag("next_tag_value", null, null));
        original.New.SetProperty("PropertyID", original.Original.GetTag("PropertyID", null, "0"));
        original.New.SetProperty("ea_guid",original.Original.GetTag("tag_guid", null, null));
        // Clearing ConvertedReferences leaves this tag row without any references collected during
        // its conversion.
        original.ConvertedReferences.Clear();

        return true;
    }

    /// <summary>
    /// Fills a t_objectproperties row and returns the owner reference and the new object itself
    /// along with it.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_objectproperties)]
    private bool ConvertObjectPropertyTypes(ToEaDBConversionData original)
    {
        original.New.SetProperty("Property", original.Original.GetProperty("Name", null, null));
        // The Property column is mirrored into meta info, with an empty string when the source has
        // no Name.
        original.New.SetMetaInfo("Property", original.New.GetProperty("Property", "", null));
        original.New.SetProperty("Value", original.Original.GetProperty("PropertyValue", null, null));
        original.New.SetProperty("Notes", original.Original.GetTag("NOTES", "0", null));
        original.New.SetProperty("ea_guid", original.Original.GetTag("property_guid", null, null));
        original.New.SetProperty("Object_ID", original.Original.GetTag("ObjectId", null, null));
        // Single requires exactly one ea_owner out-reference and throws when there are none or
        // several.
        original.AddToReturn(SourceRepository.GetOutReferences(original.Identifier, "ea_owner").Single());
        original.AddToReturn(original.New.Object);

        // This handler ends through WithYieldBreak instead of returning true directly like the
        // others.
        return original.WithYieldBreak();
    }

    /// <summary>
    /// Package rows get no column mapping in this handler; it only reports success.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_package)]
    private bool ConvertPackageTypes(ToEaDBConversionData original)
    {
        return true;
    }

    /// <summary>
    /// Diagram rows, like the remaining handlers below, only report success here.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_diagram)]
    private bool ConvertDiagramTypes(ToEaDBConversionData original)
    {
        return true;
    }

    [ConverterTypeRegistration(EaTable.t_diagramobjects)]
    private bool ConvertDiagramObjectTypes(ToEaDBConversionData original)
    {
        return true;
    }

    [ConverterTypeRegistration(EaTable.t_diagramlinks)]
    private bool ConvertDiagramLinkTypes(ToEaDBConversionData original)
    {
        return true;
    }

    [ConverterTypeRegistration(EaTable.t_operation)]
    private bool ConvertOperationTypes(ToEaDBConversionData original)
    {
        return true;
    }

    [ConverterTypeRegistration(EaTable.t_operationparams)]
    private bool ConvertOperationParamTypes(ToEaDBConversionData original)
    {
        return true;
    }
}
