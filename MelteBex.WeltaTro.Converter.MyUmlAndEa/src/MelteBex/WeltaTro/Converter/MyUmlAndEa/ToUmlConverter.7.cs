/*
 * Maps single rows of the t_object, t_diagram, t_connector, t_package and t_xref tables onto new
 * model elements. Each method carries a ConverterTypeRegistration attribute for one table, reads
 * columns from data.Original with a fallback value, and writes them to data.New as contract
 * properties or tags. Every method shown returns true. Shared state travels on the conversion
 * data: ConvertObject consumes and clears Pdata5 and records delete references in
 * ConvertedReferences. The helpers ConvertRunState, AddTaggedValues, ConvertRole and
 * ConvertReferences are called from here with the same data object.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
  public partial class ToUmlConverter : UmlTypeConverter<Conversion.ToUmlConversionData>
  {
    /// <summary>
    /// Object conversion. Numeric flags such as NType, Classifier, Abstract and IsLeaf fall back to
    /// "0" when the column is absent, and text columns fall back to null or "".
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_object)]
    private bool ConvertObject(Conversion.ToUmlConversionData data)
    {
      // The ea_guid column becomes the contract Guid property through ToContractGuid; the same
      // mapping is repeated for diagrams, connectors and packages.
      data.New.SetProperty("MelteBex.WeltaTro.Contracts.Guid", data.Original.GetProperty("ea_guid", null, null).ToContractGuid());
      data.New.SetTag("Complexity", data.Original.GetProperty("Complexity", "", null));
      data.New.SetTag("Status", data.Original.GetProperty("Status", "", null), "");
      data.New.SetTag("Object_ID", data.Original.GetProperty("Object_ID", null, null));
      data.New.SetTag("Alias", data.Original.GetProperty("Alias", "", null));
      data.New.SetTag("Version", data.Original.GetProperty("ea_version", "", null));
      data.New.SetTag("Stereotype", data.Original.GetProperty("Stereotype", null, null));
      data.New.SetTag("Cardinality", data.Original.GetProperty("Cardinality", null, null));
      data.New.SetTag("NType", data.Original.GetProperty("NType", "0", null));
      data.New.SetTag("Multiplicity", data.Original.GetProperty("Multiplicity", null, null));
      data.New.SetTag("Classifier", data.Original.GetProperty("Classifier", "0", null));
      data.New.SetTag("Abstract", data.Original.GetProperty("Abstract", "0", null));
      data.New.SetTag("IsLeaf", data.Original.GetProperty("IsLeaf", "0", null));
      // Raw TaggedValues and StyleEx text is passed through ToTagValue and stored under the "EA"
      // tag namespace rather than as a plain tag.
      data.New.SetTagNs("TaggedValues", "EA", data.Original.GetProperty("TaggedValues", string.Empty, null).ToTagValue(), null);
      data.New.SetTagNs("StyleEx", "EA", data.Original.GetProperty("StyleEx", string.Empty, null).ToTagValue(), null);

      string name = data.Original.GetProperty("Name", string.Empty, null);
      // An object whose name is exactly "Criteria" gets no Name tag. Every other name is written,
      // including the empty string the lookup falls back to.
      if ((name != "Criteria"))
      {
        data.New.SetTag("Name", name, null);
      }

      // Pdata5 is carried on the shared data and not read from the row. It is set to null after
      // use, so a later call with the same data object writes no PDATA5 tag unless the value is
      // set again.
      if (!string.IsNullOrEmpty(data.Pdata5))
      {
        data.New.SetTag("PDATA5", data.Pdata5);
        data.Pdata5 = null;
      }

      string note = data.Original.GetProperty("Note", "", null);
      if (!string.IsNullOrEmpty(note))
      {
        data.New.SetTag("Note", note);
      }
      data.New.SetTag("Person", data.Original.GetProperty("Person", null, null));
      data.New.SetTag("Parent", data.Original.GetProperty("ParentID", null, null));

      // Use_Case objects get no Author tag; every other type does.
      switch (data.Type)
      {
        case AllEaTypes.Use_Case:
          break;
        default:
          data.New.SetTag("Author", data.Original.GetProperty("Author", "", null));
          break;
      }

      // Takes the first outgoing reference whose target has a ParentReference property, and stores
      // that target's Id as the Package tag. If no reference matches, no Package tag is written.
      var out_ref =
        data.OutReferences.FirstOrDefault(r => r.Target.Properties.ContainsKey(UmlTypes.ParentReference));

      if (out_ref != null)
      {
        data.New.SetTag("Package", out_ref.Target.Id);
      }

      string cname = data.Original.GetProperty("Classname", string.Empty, null);
      data.New.SetTag("Classname", cname, "");

      string vobWhereSource = data.Original.GetProperty("VobWhereSource", "", null);
      data.New.SetTag("VobWhereSource", vobWhereSource, "");

      ConvertRunState(data);

      // Returns "Extension" only when the XrefProperties meta info equals "ea.stereo.extends"
      // exactly; any other value, including a missing one, gives "Stereotype".
      data.New.SetProperty("StereotypeDescriptor", "MelteBex.WeltaTro.Contracts",
        (data.Original.GetMetaInfo("XrefProperties") == "ea.stereo.extends") ? "Extension" : "Stereotype");
      AddTaggedValues(data);

      // For each outgoing intermediate reference of kind "Delete", adds a DeleteIncomingReference
      // tag. Its guid is built from the reference type and target id. The reference is also
      // recorded in ConvertedReferences from this element's identifier.
      foreach (var outDelete in SlimDataExtensions.GetOutIntermediateReferences(data.OutReferences, "Delete"))
      {
        // Empty identifiers in the delete list are skipped, so they produce neither a tag nor a
        // recorded reference.
        if (outDelete != Identifier.Empty)
        {
          data.New.AddTag(IntermediateTagExt.Create(UmlTypes.DeleteIncomingReference,
              outDelete.Id, GuidGenerator.GetGuid(UmlTypes.DeleteIncomingReference, outDelete.Id),
              defaultName: null,
              displayValueMapping: null));
          data.ConvertedReferences.AddReference(data.Identifier, outDelete, UmlTypes.DeleteIncomingReference);
        }
      }

      return true;
    }

    /// <summary>
    /// Diagram conversion copies layout, identity and notes columns; the Notes column is written
    /// under the tag name Note.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_diagram)]
    private bool ConvertDiagram(Conversion.ToUmlConversionData data)
    {
      data.New.SetProperty("MelteBex.WeltaTro.Contracts.Name", data.Original.GetProperty("Name", null, null));
      data.New.SetProperty("MelteBex.WeltaTro.Contracts.Guid", data.Original.GetProperty("ea_guid", null, null).ToContractGuid());
      data.New.SetTag("Type", data.Original.GetProperty("Diagram_Type", "", null));
      // A missing Orientation column falls back to "P".
      data.New.SetTag("Orientation", data.Original.GetProperty("Orientation", "P", null));
      // Uses the same stereo-extends test as objects but stores it as the string "true" or
      // "false".
      data.New.SetProperty("IsStereotypeExtension", "MelteBex.WeltaTro.Contracts",
        (data.Original.GetMetaInfo("XrefProperties") == "ea.stereo.extends") ? "true" : "false");
      data.New.SetTag("Version", data.Original.GetProperty("ea_version", string.Empty, null));
      data.New.SetTag("Diagram_ID", data.Original.GetProperty("Diagram_ID", null, null));
      data.New.SetTag("Note", data.Original.GetProperty("Notes", "", null));
      data.New.SetTag("Height", data.Original.GetProperty("Height", "", null));
      data.New.SetTag("Width", data.Original.GetProperty("Width", "", null));
      data.New.SetTag("Package_ID", data.Original.GetProperty("Package_ID", null, null));
      data.New.SetTag("ParentID", data.Original.GetProperty("ParentID", null, null));
      data.New.SetTagNs("StyleEx", "EA", data.Original.GetProperty("StyleEx", string.Empty, null).ToTagValue(), null);
      data.New.SetTagNs("PDATA", "EA", data.Original.GetProperty("PDATA", string.Empty, null).ToTagValue(), null);

      // Locked is lowercased before being written, with "false" passed as the third argument.
      string locked = data.Original.GetProperty("Locked", "", null).ToInvariantLower();
      data.New.SetTag("Locked", locked, "false");

      string scale = data.Original.GetProperty("Scale", "", null);
      data.New.SetTag("Scale", scale, "");

      return true;
    }

    /// <summary>
    /// Connector conversion copies cardinalities, roles, navigability and direction, then delegates
    /// reference handling to ConvertReferences.
    /// </summary>
    [ConverterTypeRegistration(EaTable.t_connector)]
    private bool ConvertConnector(Conversion.ToUmlConversionData data)
    {
      data.New.SetTag("Connector_ID", data.Original.GetProperty("Connector_ID", null, null));

      data.New.SetTag("SourceCard", data.Original.GetProperty("SourceCard", null, null));
      var sourceRole = data.Original.GetProperty("SourceRole", null, null);
      data.New.SetTag("SourceRole", sourceRole);
      data.New.SetTag("DestCard", data.Original.GetProperty("DestCard", null, null));
      const string sourceRoleNote = "SourceRoleNote";
      // Role conversion runs only when SourceRole is empty or has no "@". For example, "owner"
      // triggers all three ConvertRole calls, while "a@b" skips them.
      if (string.IsNullOrEmpty(sourceRole) || !sourceRole.Contains("@", StringComparison.CurrentCultureIgnoreCase))
      {
        ConvertRole(data, "SourceRole", sourceRoleNote, true);
        ConvertRole(data, "SourceRoleType", "SourceRoleTypeNote", true);
        ConvertRole(data, "SourceConstraint", "SourceConstraintNote", true);
      }

      // IsDerived is true only when SourceRole contains "/". For example, "/total" gives true, and
      // an empty role gives false.
      data.New.SetProperty("MelteBex.WeltaTro.Contracts.IsDerived",
        Contracts.Extensions.StringExtensions.ToInvariantString(!string.IsNullOrEmpty(sourceRole) && sourceRole.Contains("/", StringComparison.OrdinalIgnoreCase)));

      data.New.SetProperty("MelteBex.WeltaTro.Contracts.Guid", data.Original.GetProperty("ea_guid", null, null).ToContractGuid());
      data.New.SetProperty("Direction", "MelteBex.WeltaTro.Contracts", data.Original.GetProperty("Direction", null, null));
      data.New.SetProperty("MelteBex.WeltaTro.Contracts.SourceIsNavigable",
        data.Original.GetProperty("SourceIsNavigable", null, null).ToInvariantLower());
      data.New.SetProperty("DestIsNavigable", data.Original.GetProperty("DestIsNavigable", null, null).ToInvariantLower());
      // SourceIsOrdered is normalised through ToBooleanString before lowercasing, unlike the
      // navigability flags, which are only lowercased.
      data.New.SetProperty("MelteBex.WeltaTro.Contracts.SourceIsOrdered",
        data.Original.GetProperty("SourceIsOrdered", null, null).ToBooleanString().ToInvariantLower());
      // Connectors pass true as the last argument; packages and xrefs pass false.
      ConvertReferences(data, null, true);
      data.New.SetTag("StyleEx", data.Original.GetProperty("StyleEx", "", null).ToSingleLine());

      var destRole = data.Original.GetProperty("DestRole", "", null);
      // The DestRole column is stored under the tag name DestRoleNote.
      data.New.SetTag("DestRoleNote", destRole, "");

      var aggregation = data.Original.GetProperty("DestIsAggregate", "", null).ToInvariantLower();
      data.New.SetTag("Aggregation", aggregation, "0");

      // Writes the SourceRole tag a second time from the raw column, after the role conversions
      // and reference handling have run.
      data.New.SetTag("SourceRole", data.Original.GetProperty("SourceRole", null, null));

      return true;
    }

    /// <summary>
    /// Package conversion writes ParentID as the contract Parent_ID property and lowercases the
    /// boolean-like columns.
    /// </summary>
    [ConverterTypeRegistration(module: EaTable.t_package)]
    private bool ConvertPackage(Conversion.ToUmlConversionData data)
    {
      data.New.SetProperty("Name", data.Original.GetProperty("Name", null, null));
      data.New.SetProperty("MelteBex.WeltaTro.Contracts.Guid", data.Original.GetProperty("ea_guid", null, null).ToContractGuid());
      data.New.SetProperty("Parent_ID", "MelteBex.WeltaTro.Contracts", data.Original.GetProperty("ParentID", null, null));
      ConvertReferences(data, null, false);
      data.New.SetTag("Notes", data.Original.GetProperty("Notes", "", null).ToSingleLine());
      data.New.SetTag("Package_ID", data.Original.GetProperty("Package_ID", null, null));
      data.New.SetProperty("IsNamespace", data.Original.GetProperty("IsNamespace", null, null).ToInvariantLower());
      data.New.SetProperty("IsControlled", data.Original.GetProperty("IsControlled", null, null).ToInvariantLower());
      data.New.SetProperty("Version", "MelteBex.WeltaTro.Contracts", data.Original.GetProperty("Version", string.Empty, null));
      // The Protected column is stored as the IsProtected property.
      data.New.SetProperty("IsProtected", data.Original.GetProperty("Protected", null, null).ToInvariantLower());

      return true;
    }

    /// <summary>
    /// Xref conversion marks the element with the UmlRef path and pulls an extended stereotype out
    /// of the Properties text.
    /// </summary>
    [ConverterTypeRegistration(module: EaTable.t_xref)]
    private bool ConvertXref(Conversion.ToUmlConversionData data)
    {
      // Captures the Value of the first Property element named "stereotype". For `<Property
      // Name="stereotype" Value="myStereo"/>` the group is "myStereo". Because "." does not match
      // a newline here, Properties text that spans several lines does not match.
      Regex propertiesSnippetsEx =
        new Regex(@"^.*\<Property Name=""stereotype"" Value=""(?<ExtendedStereotype>.*?)""\/\>.*$");

      data.New.SetProperty("MelteBex.WeltaTro.Contracts.Path", UmlPaths.UmlRef);
      string propertySnippetEx = data.Original.GetProperty("Properties", string.Empty, null);
      Match propertiesSnippetMatchEx = propertiesSnippetsEx.Match(propertySnippetEx);
      if (propertiesSnippetMatchEx.Success)
      {
        data.New.SetProperty("Stereotype", "MelteBex.WeltaTro.Contracts", propertiesSnippetMatchEx.Groups["ExtendedStereotype"].Value);
      }

      // The full Properties text is kept as a tag whether or not the stereotype pattern matched.
      data.New.SetTag("Properties", propertySnippetEx);
      ConvertReferences(data, null, false);
      data.New.SetTag("Description", data.Original.GetProperty("Description", "", null).ToSingleLine());
      // The Behaviour column is lowercased and stored under the tag name Behavior.
      data.New.SetTag("Behavior", data.Original.GetProperty("Behaviour", "", null).ToInvariantLower());

      return true;
    }
  }
}
