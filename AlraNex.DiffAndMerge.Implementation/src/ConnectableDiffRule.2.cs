/*
 * Diff rule for IConnectable elements with no comparisons of its own. Diff passes the given entry
 * straight back and leaves base1, base2 and information unread.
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

   internal sealed class ConnectableDiffRule : AbstractDiffRule<IConnectable>
   {
       /// <summary>
       /// Hands the logger factory to AbstractDiffRule and sets up nothing else.
       /// </summary>
       public ConnectableDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IConnectable base1, IConnectable base2, ICollection<InformationEntry> information)
       {
           return diffItem;
       }
  }
