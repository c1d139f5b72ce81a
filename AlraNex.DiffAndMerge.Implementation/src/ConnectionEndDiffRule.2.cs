/*
 * Diff rule for IConnectionEnd elements that checks which element each end is connected to, using
 * one call to the base class helper.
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

   internal sealed class ConnectionEndDiffRule : AbstractDiffRule<IConnectionEnd>
   {
       public ConnectionEndDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IConnectionEnd base1, IConnectionEnd base2, ICollection<InformationEntry> information)
       {
		// The as cast yields null when ConnectedElement does not implement IMyNamedElement, so
		// that side reaches the helper as null instead of throwing an InvalidCastException.
		diffItem = CheckPropertySave<IMyNamedElement>(diffItem, "ConnectedElement", base1, base2, x => x.ConnectedElement as IMyNamedElement, information);
           return diffItem;
       }
  }
