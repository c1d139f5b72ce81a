/*
 * Diff rule for IMyStateInvariant elements that checks two single references, the covered
 * IMyLifeline and the IMyConstraint held as Invariant. Both checks run one after the other on the
 * same diff entry.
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

   internal class StateInvariantDiffRule : AbstractDiffRule<IMyStateInvariant>
   {
       public StateInvariantDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IMyStateInvariant base1, IMyStateInvariant base2, ICollection<InformationEntry> information)
       {
		// Covered is checked first, and its resulting entry is passed into the Invariant check,
		// whose result is what Diff returns.
		diffItem = CheckPropertySave<IMyLifeline>(diffItem, "Covered", base1, base2, x => x.Covered, information);
		diffItem = CheckPropertySave<IMyConstraint>(diffItem, "Invariant", base1, base2, x => x.Invariant, information);
           return diffItem;
       }
  }
