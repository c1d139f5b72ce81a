/*
 * Identifies an object by integer id and ObjectType. Any negative Id, such as the default -1 from
 * Identifier, counts as empty.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class IdItem : IEAIdObj, ITypedObject {
		public int Id { get; set; }
		public ObjectType ObjType { get; set; }
		public AnswerOptions Options { get; set; }
		public bool IsEmpty => Id < 0;
	}
}
