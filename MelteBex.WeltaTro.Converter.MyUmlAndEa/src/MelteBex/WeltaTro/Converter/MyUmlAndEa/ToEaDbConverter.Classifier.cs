/*
 * Fills the converted classifier from the original's properties and tags: the generalization FQN,
 * the classifier UML type, one combined stereotype string, and the parent and realized FQNs.
 * Packages return at once, unchanged.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Properties;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Extensions;
using UmlTypes = MelteBex.DataModels.MyUml.Uml2.AllUmlTypes;
using Dprop = MelteBex.DataModels.EaDb.AllEaTypes;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
   public partial class ToEaDbConverter
   {
      protected override bool Convert_Classifier(ToEaDBConversionData data)
      {
         if (data.UmlType == UmlTypes.Package)
         {
            return true;
         }

         data.New.SetProperty(EaAttributeGentype, data.Original.GetProperty(AttributeName, UmlConstants.AttributeBase).ToValidFqn());
         data.SetUmlType(EaDbConstants.Classifier, data.Original.GetProperty(EaDbConstants.Classifier).TrimPrefixes(new[] { EaDbConstants.IdPrefix }));

         var umlTags = string.Empty;
         var extPlus = data.Original.GetTag(EaAttributeSysExtPlus, "");
         // Each non-empty entry of the semicolon list becomes <<entry>>. For example "a;b;" gives
         // "<<a>><<b>>", and empty entries from doubled separators are skipped.
         foreach (var umlTag in extPlus.TrimEnd(';').Split(';'))
         {
            if (!string.IsNullOrEmpty(umlTag))
            {
               umlTags += ("<<" + umlTag + ">>");
            }
         }

         var keywords = data.Original.GetTag(TagNameEaKeywords, "");
         foreach (var keyword in keywords.TrimEnd(';').Split(';'))
         {
            if (!string.IsNullOrEmpty(keyword))
            {
               umlTags += (KeywordPrefix + keyword + ">>");
            }
         }

         // The null default tells a missing tag from an empty one: an empty tagged values tag
         // still appends TaggedValuesPrefix followed by >>.
         var taggedValues = data.Original.GetTag(TagNameEaTaggedValues, null);
         if (taggedValues != null)
         {
            umlTags += (TaggedValuesPrefix + taggedValues + ">>");
         }

         data.New.SetProperty(EaAttributeStereotypes, umlTags);

         var parentFqn = data.Original.GetTag(EaAttributeParentFqn, "");
         // An empty parent FQN falls back to AttributeBase instead of being normalized. The
         // realized FQN below follows the same rule.
         parentFqn = string.IsNullOrEmpty(parentFqn) ? UmlConstants.AttributeBase : parentFqn.ToValidFqn();
         data.New.SetProperty(EaAttributeParentFqn, parentFqn);

         var realizedFqn = data.Original.GetTag(TagNameRealizedFqn, "");
         realizedFqn = string.IsNullOrEmpty(realizedFqn) ? UmlConstants.AttributeBase : realizedFqn.ToValidFqn();
         data.New.SetProperty(EaAttributeRealizedFqn, realizedFqn);

         return true;
      }
   }
}
