/*
 * Turns a conversion object into one cross-reference object for an EA table, plus two references
 * that point from that object back to the source object. ElementToIntermediateFull hands the
 * source object to CreateChildElements with a package name taken from the string table.
 * CreateChildElements picks the xref type, builds a GUID from all of its inputs, fills in metadata
 * tags and properties, and then yields three elements in a fixed order. Both methods are
 * iterators, so none of this work runs until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converters;

using DataModels = MelteBex.DataModels;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.ModelTyping;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class UmlToEaDbConverter
      : UmlTypeConverter<ToEaDBConversionData>
   {
      private IEnumerable<IIntermediateElement> ElementToIntermediateFull(IConversionObject conversionObject, EaTable table, string elementPath, string elementKind, string elementNote)
      {
         // Both xrefType and parentGuid are passed as null, so the type falls back to the table
         // default and the parentGuid branch is never taken on this path.
         var references = CreateChildElements(conversionObject.Object, table, StringTable.ResolveString(162), elementPath, elementKind, elementNote, null, null);
         // Yields each result again one by one, so the work still waits until the caller
         // enumerates.
         foreach (var reference in references)
         {
            yield return reference;
         }
      }

      private IEnumerable<IIntermediateElement> CreateChildElements(IIntermediateObject sourceObject, EaTable table, string packageName, string alias, string stereotype, string notes, string? xrefType, string? parentGuid)
      {
         // A null or empty xrefType is replaced here, before the id is built, because the resolved
         // value is part of the id's inputs.
         if (string.IsNullOrEmpty(xrefType))
         {
            xrefType = table.GetXrefType();
         }
         var id = GuidGenerator.GetGuid("QN: ", packageName, alias,
            stereotype, sourceObject.Identifier.Id, notes, table.ToInvariantString(), xrefType);
         var metaObject = new WeltaTro.Contracts.MetaInfoBuilder();
         metaObject.AddOrUpdateInfoTag("um:eademo#Xref_ref_type", global::MelteBex.WeltaTro.Contracts.Extensions.StringExtensions.ToInvariantString(DataModels.EaDb.EaTable.EaXref));
         metaObject.AddOrUpdateInfoTag("um:umlmodel#originalName", "originalName");
         // The dn tag is copied only when the source object carries one; otherwise it is left out
         // of the metadata.
         var dnType = sourceObject.MetaInfo.GetInfoTag("um:umlmodel#dn");
         if (dnType != null)
         {
            metaObject.AddOrUpdateInfoTag("um:umlmodel#dn", dnType);
         }
         var convObject = new ConversionObjectBuilder((Identifier)id, metaObject, Options);
         convObject.SetProperty("client_parent_cid", packageName);
         convObject.SetProperty("temp_id", string.Empty);
         convObject.SetProperty("type", xrefType);
         convObject.SetProperty("client_id", alias);
         convObject.SetProperty(StringTable.ResolveString(3752), stereotype);
         convObject.SetProperty("ref_id", (string)sourceObject.Identifier);
         convObject.SetProperty("image_file", string.Empty);
         convObject.SetProperty("edit_type", "Association");
         convObject.SetProperty(StringTable.ResolveString(2433), StringTable.ResolveString(2482));
         convObject.SetProperty("desc", string.Empty);
         convObject.SetProperty(StringTable.ResolveString(2426), notes);
         // Only callers that pass a parent GUID reach this second edit_type call.
         if (parentGuid != null)
         {
            convObject.SetProperty("edit_type", "Link", parentGuid, (string?)null);
         }

         // The built object comes first, then two references from the new id to the source
         // identifier.
         yield return convObject.Object;
         var onParentXref = new IntermediateReference((Identifier)id, ((IReadOnlyIntermediateObject)sourceObject).Identifier, "OnParentXref");
         yield return onParentXref;
         var secondReference = new IntermediateReference((Identifier)id, ((IReadOnlyIntermediateObject)sourceObject).Identifier, StringTable.ResolveString(2097));
         yield return secondReference;
         yield break;

      }
   }
}
