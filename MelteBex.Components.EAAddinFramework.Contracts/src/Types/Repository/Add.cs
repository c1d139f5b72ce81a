/*
 * Describes an object to add by name and type, placed under a parent given by its GUID and object
 * type.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class Add : AddBase
	{
		public string ParentGuid { get; set; }
		public ObjectType ParentObjType { get; set; }
		public ObjectType NewObjType { get; set; }
	}
}
