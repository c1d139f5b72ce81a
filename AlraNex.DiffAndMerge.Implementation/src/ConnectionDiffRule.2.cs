/*
 * Diff rule for IConnection elements that checks one collection property, Abstractions, and
 * returns the entry that check produces.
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

   internal class ConnectionDiffRule : AbstractDiffRule<IConnection>
   {
       public ConnectionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IConnection base1, IConnection base2, ICollection<InformationEntry> information)
       {
		// This line uses the enumerable form of the helper, where the other rules use
		// CheckPropertySave<T> for single values.
		diffItem = CheckPropertySaveEnumerableIMyNamedElement(diffItem, "Abstractions", base1, base2, x => x.Abstractions, information);
           return diffItem;
       }
  }
