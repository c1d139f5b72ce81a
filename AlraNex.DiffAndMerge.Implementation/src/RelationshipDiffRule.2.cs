/*
 * Compares the RelatedElements of a relationship between base and modified objects. It uses the
 * enumerable check for named elements, since the property holds several elements rather than one
 * value.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class RelationshipDiffRule : AbstractDiffRule<IMyRelationship>
{
   public RelationshipDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyRelationship baseObj, IMyRelationship modObj, ICollection<InformationEntry> undetailedInformation)
   {
      compareResult = CheckPropertySaveEnumerableIMyNamedElement(compareResult, "RelatedElements", baseObj, modObj, o => o.RelatedElements, undetailedInformation); 
      return compareResult;
   }
}
