/*
 * Converts several kinds of repository records into UML conversion objects, each override
 * receiving a ToUmlConversionData that carries the original record, its context fields, its
 * references and a list of results. Overrides either change data.New in place or build extra
 * objects with ConversionObjectBuilder, hand them to data.AddToReturn and record links between
 * identifiers in data.ConvertedReferences. Triggers become separate event objects chosen by
 * stereotype, use cases yield one extension point per parsed row, diagrams split their package
 * list, and stereotypes already present in a loaded profile are skipped.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
{
  protected override bool Convert_Trigger(ToUmlConversionData data)
  {
    var eventType = string.Empty;
    var eventID = string.Empty;
    var rx = KeyValuePattern;

    // Matches are scanned in order, so if a key appears more than once the last match decides
    // eventType or eventID.
    foreach (Match match in rx.Matches(data.MofPropEntries.FirstOrDefault(x => x.Meta.StereotypeId.HasValue())
      .GetPropertyValueEx("value", "EventID", string.Empty)))
    {
      var typeName = match.Groups[StringTable.ResolveString(4580)].Value;
      var operation = match.Groups["name"].Value;
      if (typeName == "openingEvent")
      {
        eventType = operation;
      }
      else if (typeName == StringTable.ResolveString(4498))
      {
        eventID = operation;
      }
    }

    var name = data.Context.srf("stereotype", null);
    string trimmedName;
    // A missing stereotype stays null rather than becoming an empty string; both count as empty
    // for the check below.
    if (name == null)
    {
      trimmedName = null;
    }
    else
    {
      trimmedName = name.Trim();
    }
    var myStereotype = trimmedName;
    // An empty stereotype with a parsed opening event is treated as "ChangeEvent", which the
    // switch maps to SignalEvent; for example, no stereotype and openingEvent=X gives a
    // SignalEvent referencing X.
    if (string.IsNullOrEmpty(myStereotype))
    {
      if (!string.IsNullOrEmpty(eventType))
      {
        myStereotype = "ChangeEvent";
      }
    }

    // Only stereotypes listed in IgnoredElementNames produce an event object; any other trigger
    // returns true with nothing added.
    if (IgnoredElementNames.Contains(myStereotype))
    {
      var identifier = new MetaInfoBuilder();
      // The GUID is built from the stereotype and the trigger's identifier, and
      // GetExternalIdFromXRef turns it into the identifier of the new event object.
      var guid = GuidGenerator.GetGuid(StringTable.ResolveString(4525), myStereotype, (string)data.Identifier);
      var externalId = GetExternalIdFromXRef(data, guid, StringTable.ResolveString(4525));
      var builder = new ConversionObjectBuilder(externalId, identifier, Options);
      // The trigger and the new event are linked in both directions.
      data.ConvertedReferences.AddReference(builder.Identifier, data.Identifier, StringTable.ResolveString(4168));
      data.ConvertedReferences.AddReference(data.Identifier, builder.Identifier, StringTable.ResolveString(4174));
      builder.SetProperty(StringTable.ResolveString(4580), string.Empty);
      builder.SetProperty("operationId", string.Empty);
      builder.SetProperty(StringTable.ResolveString(4518), StringTable.ResolveString(4179));
      identifier.AddOrUpdateInfoTag(StringTable.ResolveString(4486), AllEaTypes.Trigger.ToInvariantString());
      identifier.SetTableTypeTag(EaTable.t_object);
      // A stereotype outside these four cases leaves the UML type unset, yet the object is still
      // returned below.
      switch (myStereotype)
      {
        case "CallTrigger":
        {
          identifier.SetUmlType(AllUmlTypes.CallEvent);
          if (!string.IsNullOrEmpty(eventType))
          {
            data.ConvertedReferences.AddReference(builder.Identifier, (Identifier)eventType, StringTable.ResolveString(4201));
          }
          break;
        }
        case "Change":
        {
          identifier.SetUmlType(AllUmlTypes.ChangeEvent);
          // Change events add a GUID object built from the parsed eventID before their
          // tagged-value and event-type references are recorded.
          data.AddToReturn(CreateGuidObjectWithReference(builder.Identifier, eventID, new IndexedName(StringTable.ResolveString(4108), 0), false));
          var taggedValue = data.Identifier.GetTaggedValueByUnqualifiedName(SourceRepository, StringTable.ResolveString(4122), StringComparison.Ordinal);
          if (!string.IsNullOrEmpty(taggedValue))
          {
            data.ConvertedReferences.AddReference(data.Identifier, (Identifier)taggedValue, StringTable.ResolveString(4159));
          }
          if (!string.IsNullOrEmpty(eventType))
          {
            data.ConvertedReferences.AddReference(builder.Identifier, (Identifier)eventType, StringTable.ResolveString(4141));
          }
          break;
        }
        case "ChangeEvent":
        {
          identifier.SetUmlType(AllUmlTypes.SignalEvent);
          if (!string.IsNullOrEmpty(eventType))
          {
            data.ConvertedReferences.AddReference(builder.Identifier, (Identifier)eventType, StringTable.ResolveString(4304));
          }
          break;
        }
        case "TimeTrigger":
        {
          identifier.SetUmlType(AllUmlTypes.TimeEvent);
          // Time triggers also use the parsed eventID, here passed to CreateSpecializedElement.
          data.AddToReturn(CreateSpecializedElement(builder.Identifier, eventID, StringTable.ResolveString(4330), false));
          var taggedValue = data.Identifier.GetTaggedValueByUnqualifiedName(SourceRepository, StringTable.ResolveString(4295), StringComparison.Ordinal);
          if (!string.IsNullOrEmpty(taggedValue))
          {
            data.ConvertedReferences.AddReference(data.Identifier, (Identifier)taggedValue, StringTable.ResolveString(4159));
          }
          if (!string.IsNullOrEmpty(eventType))
          {
            data.ConvertedReferences.AddReference(builder.Identifier, (Identifier)eventType, StringTable.ResolveString(4321));
          }
          break;
        }
      }
      data.AddToReturn(builder.Object);
    }

    return true;
  }

  protected override bool Convert_ValueSpecificationAction(ToUmlConversionData data)
  {
    // The action's FQType context value becomes the reference of a new GUID object added to the
    // results.
    data.AddToReturn(CreateGuidObjectWithReference(data.Identifier, data.Context.srf("FQType", null), new IndexedName(StringTable.ResolveString(8031), 0), true));
    return true;
  }

  protected override bool Convert_UseCase(ToUmlConversionData data)
	{
		if (!string.IsNullOrEmpty(data.Pdata1))
		{
			var matchCollection = RowPattern.Matches(data.Pdata1);
			// Pdata1 is cleared once parsed, so the converted use case no longer carries the raw
			// row text.
			data.Pdata1 = null;
			// Row numbers start at 1 and advance for every match, including empty ones and rows
			// without point1; with matches "", "a", "b" the points are named "2" and "3".
			var no = 1;
			foreach (var match in matchCollection.Cast<Match>())
			{
				if (match.Length <= 0)
				{
					no++;
					continue;
				}

				var match1 = match.Groups["point1"].Value;
				if (!string.IsNullOrEmpty(match1))
				{
					// The GUID combines the row number and the use case's id, so each row gets its
					// own extension point identifier.
					var guid = GuidGenerator.GetGuid(no.ToString(), data.Identifier.Id, "ExtensionPoint");

					// Add the extension points to the use case
					Identifier extensionPointExternalId;
					extensionPointExternalId = GetExternalIdFromXRef(data, guid, "ExtensionPoint");
					ConversionObjectBuilder conversionObjectBuilder;
					conversionObjectBuilder = CreateConversionObject(extensionPointExternalId, MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.ExtensionPoint);
					data.ConvertedReferences.AddReference(conversionObjectBuilder.Identifier, data.Identifier, Repository.References.InUseCase);
					conversionObjectBuilder.SetTag(Tags.EaName, no.ToString(), null);
					conversionObjectBuilder.SetProperty("location", match1);
					data.AddToReturn(conversionObjectBuilder.Object);
				}
				no++;
			}
		}

		return true;
	}

	protected override bool Convert_Diagram(ToUmlConversionData data)
  {
    var property1 = data.Original.GetProperty(Tags.DiagramPackages, string.Empty);
    var strArray = property1.Split(';');
    // The first entry without "::" is used for the note elements; if every entry has "::", null is
    // passed.
    var uml2DataExchangeId = strArray.FirstOrDefault<string>(x => !x.Contains("::"));
    data.AddToReturn(CreateNoteElements(data.Identifier, uml2DataExchangeId));
    // Only qualified entries are written back; "Pkg;A::B" leaves the tag as "A::B".
    data.New.SetTag(Tags.DiagramPackages, string.Join(";", strArray.Where<string>(x => x.Contains("::"))));
    return true;
  }

  protected override bool Convert_Component(ToUmlConversionData data)
  {
    // The location URI from the context is normalized by UmlTextMapper before being stored.
    data.New.SetProperty(StringTable.ResolveString(7954), UmlTextMapper.NormalizeLinkName(data.Context.srf("locationURI", null)));
    return true;
  }

  protected override bool Convert_Comment(ToUmlConversionData data)
  {
    // Picks the first outgoing ShowsText reference whose target is not the one fixed identifier;
    // null entries are skipped by the null-conditional check.
    var bibRef1 = data.OutReferences.FirstOrDefault<IntermediateReference>((x =>
    {
      if (!(x?.Type == "ShowsText"))
        return false;
      return x.Target != "_7fbdd3f5_1242_4c77_9cf7_879e77774c6d";
    }));
    if (bibRef1 != null)
    {
      data.New.SetTag(Tags.Note, (string)bibRef1.Target);
      data.ConvertedReferences.AddReference(bibRef1.Source, bibRef1.Target, "AssociatedDocument");
    }
    return true;
  }

  protected override bool Convert_Stereotype(ToUmlConversionData data)
  {
    // A stereotype found in any loaded profile ends conversion through WithYieldBreak, so none of
    // the properties below are set.
    foreach (var modelView in this.Profiles)
    {
      if (modelView.GetObject(data.Identifier) != null)
      {
        return data.WithYieldBreak();
      }
    }
    // The target metaclass is copied as is, appliesToMetaclass takes the original stereotype
    // value, and the remaining properties are set to fixed values.
    data.New.SetProperty(PropertyName.PROP_TARGETMETACLASS, "targetMetaclass", data.Original.GetProperty(PropertyName.PROP_TARGETMETACLASS, string.Empty, null), null);
    data.New.SetProperty("appliesToMetaclass", data.Original.GetProperty("stereotype", string.Empty, null));
    data.New.SetProperty(StringTable.ResolveString(8066), "");
    data.New.SetProperty("baseClassStereotype", "");
    data.New.SetProperty("etype", "EA.Stereotype");
    return true;
  }
}
