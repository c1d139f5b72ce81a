/*
 * Package data built on NamedElement, with the constructor fixing ObjType to otPackage. Its
 * GuidCollection members start null until filled, unlike GuidCollection's own Items list, which
 * starts empty.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class Package : NamedElement
	{
		public Package()
		{
			ObjType = ObjectType.otPackage;
		}

		public GuidItem Element { get; set; }
		public GuidCollection Elements { get; set; }
		public GuidCollection Packages { get; set; }
		public int ParentID { get; set; }
		public bool IsModel { get; set; }
		public string UTCModified { get; set; }
		public string UTCCreated { get; set; }
		public GuidCollection Diagrams { get; set; }
	}
}
