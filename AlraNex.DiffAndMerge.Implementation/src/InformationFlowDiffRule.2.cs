/*
 * Diff rule for IMyInformationFlow elements that compares three collection properties,
 * ConveyedClassifiers, Realizations and RealizingConnectors. It uses the enumerable helper from
 * the base class and passes one diff entry through all three calls.
 */
using AlraNex.DiffAndMerge.DataContracts.Cloning;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Helpers;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

   internal class InformationFlowDiffRule : AbstractDiffRule<IMyInformationFlow>
   {
       public InformationFlowDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IMyInformationFlow base1, IMyInformationFlow base2, ICollection<InformationEntry> information)
       {
		// Each call gets the entry returned by the call before it, so the order of these lines is
		// the order in which the three collections are checked against base1 and base2.
		diffItem = CheckPropertySaveEnumerableIMyNamedElement(diffItem, "ConveyedClassifiers", base1, base2, x => x.ConveyedClassifiers, information);
		diffItem = CheckPropertySaveEnumerableIMyNamedElement(diffItem, "Realizations", base1, base2, x => x.Realizations, information);
		diffItem = CheckPropertySaveEnumerableIMyNamedElement(diffItem, "RealizingConnectors", base1, base2, x => x.RealizingConnectors, information);
           return diffItem;
       }
  }
