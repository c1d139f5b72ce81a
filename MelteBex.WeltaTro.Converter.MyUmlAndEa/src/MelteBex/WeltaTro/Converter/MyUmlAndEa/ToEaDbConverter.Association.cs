/*
 * Turns an association from the source repository into EaDb conversion data, either as a plain
 * connector or, when complex, as an object row of type Association. Convert_Association gathers
 * the association's owned ends and returns a role object for each. It then decides complexity from
 * the end count and the end tags. In the complex case, each end whose source association end id
 * resolves to nothing gets a ConversionObjectBuilder filled with default properties, a direction
 * and end tags, plus references that tie it to the association and its end type. Diagram
 * references of every end are then pointed at that end id.
 */
using System;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Extensions;
using DaTy = MelteBex.DataModels.EaDb.AllEaTypes;
using UmlTypes = MelteBex.DataModels.MyUml.Uml2.AllUmlTypes;
using Dprop = MelteBex.DataModels.EaDb.AllEaTypes;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      /// <summary>
      /// Always returns true. Results travel through data: its Type, Table and ConnectorType or
      /// ObjectType, objects passed to AddToReturn, and ConvertedReferences.
      /// </summary>
      protected override bool Convert_Association(ToEaDBConversionData data)
      {
         data.Type = DaTy.atConnector;
         // Ends are objects that reference the association through ownedEnd. Those whose
         // sysExtPropertyName tag equals sysMetalink are dropped, so they produce no role object
         // and do not count toward the end total.
         var outEnds = SourceRepository.GetInReferences(data.Original.Object, "ownedEnd").ToList().Select(id => SourceRepository.GetObject(id))
            .Where(io => io.GetTaggedValue(sysExtPropertyName) != sysMetalink).ToList();
         // Three or more ends make the association complex. With two ends it can still become
         // complex through the tag check in the loop.
         var isComplex = outEnds.Count() > 2;

         foreach (var pe in outEnds)
         {
            data.AddToReturn(CreateRoleObject(pe, EaTable.Connector));
            // A single end carrying the extPlus tag in sysScheme forces the complex form, whatever
            // the end count.
            isComplex |= pe.GetTags(TagNames.Build(sysExtPropertyName, extPlus, sysScheme)).Any();
         }

         if (!isComplex)
         {
            data.Table = data.Original.Object.GetEaTable();
            // A Default table means the original named none, so the connector table is used.
            if (data.Table == EaTable.Default)
            {
               data.Table = EaTable.Connector;
            }

            data.ConnectorType = "Association";
         }
         else
         {
            // The association becomes an object row, and its unresolved ends become separate
            // connectors below.
            data.Table = EaTable.Object;
            data.ObjectType = "Association";
            foreach (var pe in outEnds)
            {
               var srcEnd = pe.MetaInfo.GetInfoTag(ContractsConstants.SourceAssociationEndId);
               var member = SourceRepository.GetObject((Identifier)srcEnd);
               // A connector is built only when the end's source association end id finds no
               // object in the source repository.
               if (member == null)
               {
                  var builder = new MetaInfoBuilder();
                  builder.AddOrUpdateInfoTag(ContractsConstants.EaTypeAttributeName, AllEaTypes.atConnector.ToInvariantString());
                  builder.AddOrUpdateInfoTag(EaAttributes.AttributeEaObjectType, EaTable.Connector.ToInvariantString());
                  // Falls back to Association when the end carries no source object type, so the
                  // type checks below never compare against null.
                  builder.AddOrUpdateInfoTag(
                     ContractsConstants.SourceObjectTypeAttributeName,
                     pe.MetaInfo.GetInfoTag(ContractsConstants.SourceObjectTypeAttributeName) ?? "Association");
                  builder.AddOrUpdateInfoTag(EaAttributes.AttributeObjectType, string.Empty);

                  var conObj = new ConversionObjectBuilder((Identifier)srcEnd, builder, Options);
                  conObj.SetProperty(ContractsConstants.SourceObjectTypeAttributeName, builder.GetInfoTag(ContractsConstants.SourceObjectTypeAttributeName));
                  conObj.SetProperty(EaAttributes.AttributeObjectType, builder.GetInfoTag(EaAttributes.AttributeObjectType));
                  conObj.SetProperty("tagname", string.Empty);
                  conObj.SetProperty(EaAttributes.AttributeTaggedName, string.Empty);
                  conObj.SetProperty(EaAttributes.AttributeDatacontent, string.Empty);
                  conObj.SetProperty(EaAttributes.AttributeStyle, string.Empty);
                  conObj.SetProperty(EaAttributes.AttributeDatasubtype, EaStrings.DefaultDatasubtype);
                  conObj.SetProperty(EaAttributes.AttributeDirection, EaStrings.DefaultDirection);
                  if (pe.GetTagValue(TagNames.Build(sysExtPropertyName, extPlus, sysScheme), EaStrings.EAFalseValue) == EaStrings.EATrueValue)
                  {
                     conObj.SetProperty(EaAttributes.AttributeDirection, "");
                  }

                  // A missing navigable tag defaults to EATrueValue; a value bool.TryParse cannot
                  // read leaves isNavigable false. Navigable ends take the source role, others the
                  // target role.
                  bool.TryParse(pe.GetTagValue(TagNames.Build(sysNavigable, extPlus, sysScheme), EaStrings.EATrueValue), out var isNavigable);
                  var endTagPrefix = isNavigable ? EaStrings.SourceEnd : EaStrings.TargetEnd;
                  // Only end tags whose simple name starts with the chosen prefix are copied. The
                  // comparison is ordinal, so case matters.
                  foreach (var tag in pe.Tags.Where(IsEndTag))
                  {
                     if (tag.SimpleName.StartsWith(endTagPrefix, StringComparison.Ordinal))
                     {
                        conObj.SetProperty(tag.SimpleName, tag.Value);
                     }
                  }

                  var srcEndDirection = pe.GetTagValue(TagNames.Build(sysDirection, extPlus, sysScheme), "");
                  // For property, model property and association end sources the direction is
                  // mirrored: SourceModes becomes TargetModes and the reverse. Any other value,
                  // including the empty default, passes through unchanged.
                  if (conObj.GetMetaInfo(ContractsConstants.SourceObjectTypeAttributeName) == UmlConstants.UmlProperty ||
                      conObj.GetMetaInfo(ContractsConstants.SourceObjectTypeAttributeName) == UmlConstants.UmlModelProperty ||
                      conObj.GetMetaInfo(ContractsConstants.SourceObjectTypeAttributeName) == UmlConstants.UmlAssociationEnd)
                  {
                     if (srcEndDirection == EaStrings.SourceModes)
                     {
                        srcEndDirection = EaStrings.TargetModes;
                     }
                     else if (srcEndDirection == EaStrings.TargetModes)
                     {
                        srcEndDirection = EaStrings.SourceModes;
                     }
                  }

                  // This value overrides whichever direction was set earlier.
                  conObj.SetProperty(EaAttributes.AttributeDirection, srcEndDirection);
                  conObj.SetProperty(EaAttributes.AttributeConnectorKind, EaStrings.DefaultConnectorKind);

                  // FirstOrDefault takes the end's first type reference. With none, endType holds
                  // its default value.
                  var endType = SourceRepository.GetOutReferences(pe, UmlConstants.ReferenceTypeType).FirstOrDefault();
                  // A navigable end uses the association as owner and source and its end type as
                  // connector end. A non-navigable end swaps these roles.
                  if (isNavigable)
                  {
                     data.ConvertedReferences.AddReference((Identifier)srcEnd, data.Identifier, "ownedEnd");
                     data.ConvertedReferences.AddReference((Identifier)srcEnd, data.Identifier, EaStrings.SourceEnd);
                     data.ConvertedReferences.AddReference((Identifier)srcEnd, endType, EaStrings.ConnectorEnd);
                  }
                  else
                  {
                     data.ConvertedReferences.AddReference((Identifier)srcEnd, endType, "ownedEnd");
                     data.ConvertedReferences.AddReference((Identifier)srcEnd, endType, EaStrings.SourceEnd);
                     data.ConvertedReferences.AddReference((Identifier)srcEnd, data.Identifier, EaStrings.ConnectorEnd);
                  }

                  var handled = false;
                  // CreateValidConnectionEnd builds the end object for the chosen side. It is
                  // returned before the connector object itself.
                  data.AddToReturn(CreateValidConnectionEnd(data, conObj, pe, isNavigable ? EndKind.Source : EndKind.Target, ref handled));

                  data.AddToReturn(conObj.Object);
               }

               // Runs for every end in the complex branch, resolved or not. Each object that
               // references the end from a diagram gets a diagram reference to the end id.
               foreach (var obj in SourceRepository.GetInReferences(pe, ContractsConstants.ReferenceTypeDiagram).Select(SourceRepository.GetObject))
               {
                  data.ConvertedReferences.AddReference(obj.Identifier, (Identifier)srcEnd, ContractsConstants.ReferenceTypeDiagram);
               }
            }
         }

         return true;
      }
   }
}
