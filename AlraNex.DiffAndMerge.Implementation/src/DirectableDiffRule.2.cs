/*
 * Diff rule for IDirectable elements that checks the Target and Source references in that order,
 * each through the base class helper.
 */
using AlraNex.DiffAndMerge.DataContracts.Cloning;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Helpers;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

   internal class DirectableDiffRule : AbstractDiffRule<IDirectable>
   {
       public DirectableDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IDirectable base1, IDirectable base2, ICollection<InformationEntry> information)
       {
		// Target is checked before Source. Each call takes the entry returned by the previous one,
		// so the final diffItem has passed through both checks.
		diffItem = CheckPropertySave<IMyNamedElement>(diffItem, "Target", base1, base2, x => x.Target, information);
		diffItem = CheckPropertySave<IMyNamedElement>(diffItem, "Source", base1, base2, x => x.Source, information);
           return diffItem;
       }
  }
