/*
 * Compares eleven attributes of a UML property between a base and a modified object. Flags and
 * single references go through CheckPropertySave, while the two collection-valued properties go
 * through the enumerable variant for named elements. Each call receives the DiffEntryItem returned
 * by the previous call, and its result replaces compareResult, so the value returned is what the
 * last check produced after the earlier ones fed into it.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class PropertyDiffRule : AbstractDiffRule<IMyProperty>
{
   public PropertyDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

   /// <summary>
   /// The same undetailedInformation collection goes to every check, so anything the checks add to
   /// it builds up across all properties in one call.
   /// </summary>
   public override DiffEntryItem Diff(DiffEntryItem compareResult, IMyProperty baseObj, IMyProperty modObj, ICollection<InformationEntry> undetailedInformation)
   {
      compareResult = CheckPropertySave(compareResult, "IsDerivedUnion", baseObj, modObj, o => o.IsDerivedUnion, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "IsID", baseObj, modObj, o => o.IsID, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "DefaultValue", baseObj, modObj, o => o.DefaultValue, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "IsNavigable", baseObj, modObj, o => o.IsNavigable, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "AggregationKind", baseObj, modObj, o => o.AggregationKind, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "Class", baseObj, modObj, o => o.Class, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "Interface", baseObj, modObj, o => o.Interface, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "DataType", baseObj, modObj, o => o.DataType, undetailedInformation); 
      compareResult = CheckPropertySave(compareResult, "IsDerived", baseObj, modObj, o => o.IsDerived, undetailedInformation); 
      // The two collection properties use the enumerable named-element check rather than the
      // general one.
      compareResult = CheckPropertySaveEnumerableIMyNamedElement(compareResult, "RedefinedProperties", baseObj, modObj, o => o.RedefinedProperties, undetailedInformation); 
      compareResult = CheckPropertySaveEnumerableIMyNamedElement(compareResult, "SubsettedProperties", baseObj, modObj, o => o.SubsettedProperties, undetailedInformation); 
      return compareResult;
   }
}
