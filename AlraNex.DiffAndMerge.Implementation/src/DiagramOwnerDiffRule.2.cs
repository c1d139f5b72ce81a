/*
 * Diff rule for IDiagramOwner elements that checks two properties in turn, the HasCompositeDiagram
 * flag and then the CompositeDiagram reference. One diff entry is passed through both checks.
 */
using AlraNex.DiffAndMerge.DataContracts.Cloning;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Helpers;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

   internal sealed class DiagramOwnerDiffRule : AbstractDiffRule<IDiagramOwner>
   {
       public DiagramOwnerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IDiagramOwner base1, IDiagramOwner base2, ICollection<InformationEntry> information)
       {
		// The entry returned here is stored back in diffItem and fed to the CompositeDiagram
		// check, so the value returned below comes from the second call.
		diffItem = CheckPropertySave<bool>(diffItem, "HasCompositeDiagram", base1, base2, x => x.HasCompositeDiagram, information);
		diffItem = CheckPropertySave<IMyDiagram>(diffItem, "CompositeDiagram", base1, base2, x => x.CompositeDiagram, information);
           return diffItem;
       }
  }
