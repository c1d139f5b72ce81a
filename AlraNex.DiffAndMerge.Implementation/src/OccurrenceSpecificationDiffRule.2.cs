/*
 * Diff rule for IMyOccurrenceSpecification elements. It checks the covered lifeline as a single
 * reference and the ToBefores and ToAfters collections with the enumerable helper.
 */
using AlraNex.DiffAndMerge.DataContracts.Cloning;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Helpers;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

   internal class OccurrenceSpecificationDiffRule : AbstractDiffRule<IMyOccurrenceSpecification>
   {
       public OccurrenceSpecificationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IMyOccurrenceSpecification base1, IMyOccurrenceSpecification base2, ICollection<InformationEntry> information)
       {
		// Covered holds one IMyLifeline, so the single-value helper applies here; the next two
		// lines switch to the enumerable helper, and all three calls share the chained diffItem.
		diffItem = CheckPropertySave<IMyLifeline>(diffItem, "Covered", base1, base2, x => x.Covered, information);
		diffItem = CheckPropertySaveEnumerableIMyNamedElement(diffItem, "ToBefores", base1, base2, x => x.ToBefores, information);
		diffItem = CheckPropertySaveEnumerableIMyNamedElement(diffItem, "ToAfters", base1, base2, x => x.ToAfters, information);
           return diffItem;
       }
  }
