/*
 * Shared base for the reference views. It takes an intermediate reference and the facade, resolves
 * the source and target identifiers to model objects once, and keeps them for later reads. Derived
 * types cast these two elements or walk their owners. The grouping properties search each
 * element's ownership chain.
 */
using System;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using Uml = MelteBex.DataModels.MyUml;

internal abstract class ReferenceBase : IReference
{
   private readonly Facade.IWeltaTroFacade facade;
   private readonly Contracts.IntermediateReference reference;
   private readonly DataModelsClasses.IMyNamedElement sourceElement;
   private readonly DataModelsClasses.IMyNamedElement targetElement;
   /// <summary>
   /// Leaves every field null, so the source, the target and both grouping lookups start from null.
   /// </summary>
   internal ReferenceBase()
   {
   }
   internal ReferenceBase(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm)
   {
      // The facade is checked before the reference, so when both are null the facade's exception
      // is the one thrown.
      if (npm == null)
      {
         throw new ArgumentNullException(StringResources.GetString(6382));
      }

      if (npl == null)
      {
         throw new ArgumentNullException(StringResources.GetString(6398));
      }

      reference = npl;
      facade = npm;
      // A resolved object that is not a named element is stored as null rather than failing
      // construction. Subclasses that need a specific type check it themselves.
      sourceElement = npm.GetModelObject(npl.Source) as DataModelsClasses.IMyNamedElement;
      targetElement = npm.GetModelObject(npl.Target) as DataModelsClasses.IMyNamedElement;
   }
   protected Facade.IWeltaTroFacade Facade => facade;
   protected Contracts.IntermediateReference ReferenceContract => reference;
   public DataModelsClasses.IMyNamedElement SourceElement => sourceElement;
   public DataModelsClasses.IMyNamedElement TargetElement => targetElement;
   /// <summary>
   /// Takes the first element from GetAncestorsAndSelf that Grouping.IsGroup accepts, or null when
   /// none does. The search is recomputed on every read.
   /// </summary>
   public DataModelsClasses.IMyNamedElement SourceGroupingElement => OwnershipQueries.GetAncestorsAndSelf<DataModelsClasses.IMyNamedElement>(SourceElement).Where(Grouping.IsGroup).FirstOrDefault();
   public DataModelsClasses.IMyNamedElement TargetGroupingElement => OwnershipQueries.GetAncestorsAndSelf<DataModelsClasses.IMyNamedElement>(TargetElement).Where(Grouping.IsGroup).FirstOrDefault();
}
