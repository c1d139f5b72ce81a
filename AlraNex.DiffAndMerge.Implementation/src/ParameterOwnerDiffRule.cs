/*
 * Diff rule for IParameterOwner elements that makes no comparisons. Diff returns the entry it
 * receives and never reads the two compared elements.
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

   internal class ParameterOwnerDiffRule : AbstractDiffRule<IParameterOwner>
   {
       /// <summary>
       /// Passes the logger factory to AbstractDiffRule; nothing else is set up.
       /// </summary>
       public ParameterOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IParameterOwner base1, IParameterOwner base2, ICollection<InformationEntry> information)
       {
           return diffItem;
       }
  }
