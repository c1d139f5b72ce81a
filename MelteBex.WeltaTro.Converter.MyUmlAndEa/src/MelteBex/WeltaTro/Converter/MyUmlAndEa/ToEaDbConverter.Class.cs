/*
 * Converts a UML class into an Ea object row, first as a plain object, then refined by what it
 * owns. Owned members that are not associations are checked in order. The first one that is an
 * association class or an association end decides the final type and returns early. Only when no
 * member matches is SkipPdata4 set and are the outgoing references carried over, except
 * ownedAttribute ones.
 */
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Properties;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Extensions;
using UmlTypes = MelteBex.DataModels.MyUml.Uml2.AllUmlTypes;
using Dprop = MelteBex.DataModels.EaDb.AllEaTypes;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_Class(ToEaDBConversionData data)
      {
         data.Table = EaTable.Object;
         data.Type = Dprop.atObject;
         data.ObjectType = EaStrings.DiagramObjectTag;
         data.New.SetProperty(EaDbConstants.SourceObjectAttributeName,
            data.Original.GetTag(EaDbConstants.SourceObjectAttributeName, EaDbConstants.TagValueStereotypes));

         foreach (var io in data.OutReferences
                                .GetTargets(UmlConstants.ReferenceTypeOwnedMember).Select(SourceRepository.GetObject)
                                .Where(io => io.MetaInfo.GetInfoTag(ContractsConstants.SourceObjectTypeAttributeName) != UmlConstants.UmlAssociation))
         {

            // Reads the member's type through GetPropertyFrom with an empty default. Any value
            // other than the two cases moves on to the next member.
            switch (data.GetPropertyFrom(io,EaDbConstants.AttributeType, string.Empty, ContractsConstants.SourceObjectTypeAttributeName))
            {
               case UmlConstants.UmlAssociationClass:
               {
                  data.Type = Dprop.atAssociationClass;
                  data.ObjectType = EaStrings.AssociationClassObjectType;
                  return true;
               }
               case UmlConstants.UmlAssociationEnd:
               {
                  // An association end member makes this a plain class and copies its Ea type,
                  // stereotype and style tags. The stereotype tag fills both the stereotype and
                  // Evstyle properties.
                  data.Type = Dprop.atClass;
                  data.ObjectType = EaStrings.ClassObjectType;
                  data.New.SetProperty(EaAttributePropertyname, data.Original.GetTag(TagNameEaType, ""));
                  data.New.SetProperty(EaAttributeStereotype, data.Original.GetTag(TagNameEaStereotype, ""));
                  data.New.SetProperty(EaAttributeEvstyle, data.Original.GetTag(TagNameEaStereotype, ""));
                  data.New.SetProperty(EaAttributeStyle, data.Original.GetTag(TagNameEaStyle, ""));
                  return true;
               }
            }
         }

         data.SkipPdata4 = true;
         data.ConvertedReferences.AddRange(data.OutReferences.Where(tr => tr.Type != "ownedAttribute"));

         return true;
      }
   }
}
