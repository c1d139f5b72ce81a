/*
 * Lets a package filter the memberships it imports, using the conditions held by its element
 * filter memberships.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;
using System.Linq;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPackage : MyNamespace, IMyPackage
	{
		 public MyPackage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IEnumerable<IMyExpression> FilterCondition
		{
			get
			{
				// Memberships whose condition is null are dropped.
				return OwnedMembership.OfType<IMyElementFilterMembership>().Select(_self => _self.Condition).RemoveNull();
			}
		}
		public bool IncludeAsMember(IMySysMLElement Element)
		{
			// Every filter condition must be met by at least one metadata feature among the
			// annotating elements of the element's owned annotations.
			return FilterCondition.ForAll(_self => Element.OwnedAnnotation.Select(__self => __self.AnnotatingElement).SelectByKind<IMyMetadataFeature>().Exists(__self => _self.CheckCondition(__self)));
		}
		public IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded)
		{
			// Takes the base namespace's imported memberships with the same exclusions, then drops
			// those whose member element fails IncludeAsMember.
			return base.ImportedMemberships(Excluded).Where(_self => IncludeAsMember(_self.MemberElement));
		}
	}
}
