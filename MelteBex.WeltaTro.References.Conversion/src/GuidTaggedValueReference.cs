/*
 * Relates an owner element (the source) to a referenced element (the target). It finds the tagged
 * value on the owner that stores the target's identifier.
 */
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.References.DataModels;
using Contracts = MelteBex.WeltaTro.Contracts;
using Facade = MelteBex.WeltaTro.Facade;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsProfilesApplication = MelteBex.DataModels.MyUml.ProfilesApplication;
using Uml = MelteBex.DataModels.MyUml;

[ReferenceName(DisplayName = "GUID Tagged Value Reference")]
internal class GuidTaggedValueReference : ReferenceBase, IGuidTaggedValueReference
{
   public GuidTaggedValueReference(Contracts.IntermediateReference npl, Facade.IWeltaTroFacade npm) : base(npl, npm)
   {
   }
   public DataModelsClasses.IMyNamedElement Owner => SourceElement;
   public DataModelsClasses.IMyNamedElement ReferencedElement => TargetElement;
   /// <summary>
   /// Scans the owner's tagged values for one whose Value equals the target identifier. Returns
   /// null when none matches; when several match, only the first in enumeration order is returned.
   /// </summary>
   public DataModelsProfilesApplication.ITaggedValue TaggedValue => Owner.OwnedTaggedValues.Where(taggedValue => taggedValue.Value == ReferencedElement.Identifier).FirstOrDefault();
}
