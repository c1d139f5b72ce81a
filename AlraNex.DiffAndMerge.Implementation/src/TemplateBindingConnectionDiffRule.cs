/*
 * Diff rule for ITemplateBindingConnection elements that checks the bound IMyClassifier and then
 * the IMyTemplateSignature, each through the single-value helper of AbstractDiffRule.
 */
using AlraNex.DiffAndMerge.DataContracts.Cloning;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Helpers;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

   /// <summary>
   /// Unlike several of the other rules, this class is not sealed, so a subclass may override Diff
   /// again.
   /// </summary>
   internal class TemplateBindingConnectionDiffRule : AbstractDiffRule<ITemplateBindingConnection>
   {
       public TemplateBindingConnectionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, ITemplateBindingConnection base1, ITemplateBindingConnection base2, ICollection<InformationEntry> information)
       {
		// The entry from the BoundElement check is handed to the TemplateSignature check, and that
		// result is returned.
		diffItem = CheckPropertySave<IMyClassifier>(diffItem, "BoundElement", base1, base2, x => x.BoundElement, information);
		diffItem = CheckPropertySave<IMyTemplateSignature>(diffItem, "TemplateSignature", base1, base2, x => x.TemplateSignature, information);
           return diffItem;
       }
  }
