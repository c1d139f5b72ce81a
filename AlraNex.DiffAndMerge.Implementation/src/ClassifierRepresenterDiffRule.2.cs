/*
 * Diff rule for IClassifierRepresenter elements that checks one reference, Represents, through the
 * base class helper. It returns whatever entry that helper hands back.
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

   internal class ClassifierRepresenterDiffRule : AbstractDiffRule<IClassifierRepresenter>
   {
       public ClassifierRepresenterDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
       {
	   }

       public override DiffEntryItem Diff(DiffEntryItem diffItem, IClassifierRepresenter base1, IClassifierRepresenter base2, ICollection<InformationEntry> information)
       {
		// The type argument IMyNamedElement is the type the selector yields; the label names the
		// property, and the lambda reads it from base1 and base2.
		diffItem = CheckPropertySave<IMyNamedElement>(diffItem, "Represents", base1, base2, x => x.Represents, information);
           return diffItem;
       }
  }
