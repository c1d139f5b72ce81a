/*
 * Converts a connector into an EA Association-table record, starting from the generic Association
 * type. For each owned object whose UML type is Association, it switches to AggregationByValue
 * with connector type "Dependency" and records a cross-reference entry. It then copies tag values
 * into properties and maps the "kind" property to a subtype, a direction and cardinalities. Tagged
 * values are joined into notes capped at 255 characters, and one result is added through xsr.
 * Finally the original record's Direction decides the EA_SourceClassifier meta info.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      /// <summary>
      /// Works only by mutating data (Table, Type, SubType, ConnectorType and the New record) and
      /// returns true on every path.
      /// </summary>
      protected override bool Convert_Connector(Conversion.ToEaDBConversionData data)
      {
         string guid;
         List<string> names;
         string baseCommentValue;
         // These defaults remain only when no owned object is a UML Association.
         data.Table = EaTable.Association;
         data.Type = AllEaTypes.Association;

         // The whole block runs once per owned association and writes into the same data.New, so a
         // later association's values replace an earlier one's. AddToReturn accumulates one entry
         // per association.
         foreach (var id in SourceRepository.GetOwned(data.Identifier))
         {
            var obj = SourceRepository.GetObject(id);
            if (obj.GetUmlType() == AllUmlTypes.Association)
            {
               data.Type = AllEaTypes.AggregationByValue;
               data.ConnectorType = "Dependency";
               // The GUID is built from the connector's own identifier plus "Dependency". The xref
               // entry pairs it with the owned association's identifier.
               guid = GuidGenerator.GetGuid(new[] { data.Identifier.Id, "Dependency" });
               StoreExternalIdInXrefEntry(data, obj.Identifier.Id, guid, "Dependency");
               names = new List<string>();
               // Collects the "name" of each template parameter element returned by xxv; an
               // element without a name adds "". For example, names "a" and "b" give Notes "a, b".
               foreach (IIntermediateObject connDestUmlOwnedElement in xxv(obj.Identifier, AllUmlTypes.ConnectableElementTemplateParameter))
               {
                  names.Add(connDestUmlOwnedElement.GetPropertyValue("name", "value", ""));
               }
               if (names.Any())
               {
                  data.New.SetProperty("Notes", string.Join(", ", names));
               }
               // Direction and SourceCard come from tags here, but the kind switch below
               // overwrites them for every listed kind.
               data.New.SetProperty("Direction", data.GetTagFrom(obj, "my_EA_direction"));
               data.New.SetProperty("SourceCard", data.GetTagFrom(obj, "my_EA_TaggedValue__SourceCard"));
               string memberEndOneName = xtp(obj, nvx.xvt("my_com_ea_memberend1_name", "MyUml__Profile", "MyUml"), "");
               // Each optional profile value is written only when non-empty, so a missing tag
               // leaves any existing property in place.
               if (!string.IsNullOrEmpty(memberEndOneName))
               {
                  data.New.SetProperty("DestRole", memberEndOneName);
               }
               string firstPropertyValue = xtp(obj, nvx.xvt("my_com_ea_property_a", "MyUml__Profile", "MyUml"), "");
               if (!string.IsNullOrEmpty(firstPropertyValue))
               {
                  data.New.SetProperty("PropertyA", firstPropertyValue);
               }
               string secondPropertyValue = xtp(obj, nvx.xvt("my_com_ea_property_b", "MyUml__Profile", "MyUml"), "");
               if (!string.IsNullOrEmpty(secondPropertyValue))
               {
                  data.New.SetProperty("PropertyB", secondPropertyValue);
               }

               // Every listed kind sets Direction to "Destination -> Source". Usage,
               // Generalization and Other clear both cardinalities. An unlisted kind keeps the
               // tag-derived Direction and SourceCard and leaves SubType unchanged.
               string connectorKind = obj.GetPropertyValueEx("kind", "value", "");
               switch (connectorKind)
               {
                  case "Usage":
                     data.SubType = "";
                     data.New.SetProperty("Direction", "Destination -> Source");
                     data.New.SetProperty("SourceCard", "");
                     data.New.SetProperty("DestCard", "");
                     break;
                  case "Generalization":
                     data.SubType = "Specialization";
                     data.New.SetProperty("Direction", "Destination -> Source");
                     data.New.SetProperty("SourceCard", "");
                     data.New.SetProperty("DestCard", "");
                     break;
                  case "Other":
                     data.SubType = "Other";
                     data.New.SetProperty("Direction", "Destination -> Source");
                     data.New.SetProperty("SourceCard", "");
                     data.New.SetProperty("DestCard", "");
                     break;
                  case "Dependency":
                     data.SubType = "";
                     data.New.SetProperty("Direction", "Destination -> Source");
                     data.New.SetProperty("SourceCard", "Unspecified");
                     data.New.SetProperty("DestCard", "Unspecified");
                     break;
                  case "Realization":
                     data.SubType = "";
                     data.New.SetProperty("Direction", "Destination -> Source");
                     data.New.SetProperty("SourceCard", "Source -> Destination");
                     data.New.SetProperty("DestCard", "Unspecified");
                     break;
                  case "Association":
                     data.SubType = "";
                     data.New.SetProperty("Direction", "Destination -> Source");
                     data.New.SetProperty("SourceCard", "Source -> Destination");
                     data.New.SetProperty("DestCard", "Destination -> Source");
                     break;
               }
               string connectorType = xsz(xsp(data.Original.Object), out _);
               // Applies only when no subtype was chosen and the original object resolves, via xsp
               // and xsz, to the Requirement type's invariant string. Direction is then cleared.
               if (data.SubType == "" && connectorType == AllEaTypes.Requirement.ToInvariantString())
               {
                  data.SubType = "Requirement";
                  data.New.SetProperty("Direction", "");
               }
               // EA_Type is written unless the subtype is empty and EA_Type is already
               // "EA_NoType". For example, SubType "" with EA_Type "X" sets EA_Type to "", while
               // SubType "" with "EA_NoType" keeps the marker.
               if (data.SubType != "" || data.New.GetMetaInfo("EA_Type") != "EA_NoType")
               {
                  data.New.SetMetaInfo("EA_Type", data.SubType);
               }

               string notes = string.Empty;
               // Each matching tag adds "suffix = value" with no separator between entries. For
               // example, tag "my_EA_TaggedValue__SourceCard" with value 1 adds "_SourceCard = 1",
               // because only the prefix up to its single trailing underscore is cut.
               var myUmlTags = obj.Tags.Where(x => x.Name.StartsWith("my_EA_TaggedValue_"));
               foreach (var tag in myUmlTags)
               {
                  notes = notes + $"{tag.Name.Substring("my_EA_TaggedValue_".Length)} = {tag.Value}";
               }
               baseCommentValue = xtp(obj, nvx.xvt("my_EA_TaggedValue__ModelElement__comment", "MyUml__Profile", "MyUml"), null);
               if (baseCommentValue != null)
               {
                  // nameof makes the label the literal text "baseCommentValue", not the tag name.
                  notes = notes + $"{nameof(baseCommentValue)} = {baseCommentValue}";
               }
               string ekModelDocumentationValue = xtp(obj, nvx.xvt("my_EA_Documentation_value", "MyUml__Profile", "MyUml"), null);
               if (ekModelDocumentationValue != null)
               {
                  notes = notes + $"{nameof(ekModelDocumentationValue)} = {ekModelDocumentationValue}";
               }
               // Keeps at most 255 characters. For example, a 300-character text is cut to its
               // first 255 and a warning with the connector identifier is logged through uoz.
               if (notes.Length > 255)
               {
                  uoz.Warn("Connector in WeltaTro is too verbose, cutting notes, maybe in the future it will be exported as Edig-Note. {id}", data.Identifier);
                  notes = notes.Substring(0, 255);
               }
               data.New.SetProperty("Notes", notes);
               data.AddToReturn(xsr(obj, EaTable.Association, null, null, data.Original));
            }
         }
         // Reads Direction from the original record, not from the values set above. Any other
         // value leaves EA_SourceClassifier unset.
         string direction = data.Original.GetProperty("Direction", string.Empty);
         switch (direction)
         {
            case "Source -> Destination":
               data.New.SetMetaInfo("EA_SourceClassifier", "EA_SourceRole");
               break;
            case "Destination -> Source":
               data.New.SetMetaInfo("EA_SourceClassifier", "EA_DestinationRole");
               break;
         }
         return true;
      }
   }
}
