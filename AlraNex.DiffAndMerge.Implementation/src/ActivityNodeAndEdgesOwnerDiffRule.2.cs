/*
 * Diff rule for IActivityNodeAndEdgesOwner elements that makes no comparisons of its own. Diff
 * hands back the entry it was given, so anything already in that entry passes through unchanged.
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

   internal sealed class ActivityNodeAndEdgesOwnerDiffRule : AbstractDiffRule<IActivityNodeAndEdgesOwner>
   {
       /// <summary>
       /// Forwards the logger factory to AbstractDiffRule; the class declares no fields.
       /// </summary>
       public ActivityNodeAndEdgesOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IActivityNodeAndEdgesOwner base1, IActivityNodeAndEdgesOwner base2, ICollection<InformationEntry> information)
       {
           return diffItem;
       }
  }
