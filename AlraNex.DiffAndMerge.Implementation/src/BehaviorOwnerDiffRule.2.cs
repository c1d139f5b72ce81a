/*
 * Diff rule for IBehaviorOwner elements that compares nothing itself. Diff returns the incoming
 * entry as it is and reads neither base1, base2 nor the information collection.
 */
using AlraNex.DiffAndMerge.DataContracts.Cloning;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Helpers;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

   internal sealed class BehaviorOwnerDiffRule : AbstractDiffRule<IBehaviorOwner>
   {
       /// <summary>
       /// Passes the logger factory on to the base class and keeps no state here.
       /// </summary>
       public BehaviorOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IBehaviorOwner base1, IBehaviorOwner base2, ICollection<InformationEntry> information)
       {
           return diffItem;
       }
  }
