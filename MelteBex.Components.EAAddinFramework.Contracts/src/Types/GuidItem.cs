/*
 * Identifies an object by GUID string and ObjectType, together with query options. IsEmpty is true
 * when Guid is null or empty.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class GuidItem : IIdentifiableObj, ITypedObject {
		public string Guid { get; set; }
		public ObjectType ObjType { get; set; }
		public AnswerOptions Options { get; set; }

		public bool IsEmpty => string.IsNullOrEmpty(Guid);

    }
}
