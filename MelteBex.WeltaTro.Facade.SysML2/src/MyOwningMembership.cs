/*
 * Exposes the element owned through a membership and reads its id, short name and name from that
 * element; the membership's path is built from its owned elements.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyOwningMembership : MyMembership, IMyOwningMembership
	{
		 public MyOwningMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public string OwnedMemberElementId
		{
			get
			{
				return OwnedMemberElement?.ElementId;
			}
		}

		public IMySysMLElement OwnedMemberElement
		{
			get
			{
				// The owned member is the first child object that is a MySysMLElement; with none,
				// this and the three properties that read from it return null.
				return ChildObjects.OfType<MySysMLElement>().FirstOrDefault();
			}
		}

		public string OwnedMemberShortName
		{
			get
			{
				return OwnedMemberElement?.ShortName;
			}
		}

		public string OwnedMemberName
		{
			get
			{
				return OwnedMemberElement?.Name;
			}
		}
		public string Path()
		{
			// If any owned element has a qualified name, the path is the first owned element's
			// qualified name plus a fixed suffix; otherwise the base path is used.
			return OwnedElement.Select(_self => _self.QualifiedName).RemoveNull().NotEmpty()?OwnedElement.FirstOrDefault().QualifiedName + idx(30219):base.Path();
		}
	}
}
