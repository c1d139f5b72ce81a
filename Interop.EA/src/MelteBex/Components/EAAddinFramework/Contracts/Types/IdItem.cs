/*
 * An ID with its object type and options; IsEmpty treats any negative Id, for example -1, as
 * empty.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class IdItem : IEAIdObj, ITypedObject
    {
        public int Id { get; set; }
        public ObjectType ObjType { get; set; }
        public AnswerOptions Options { get; set; }
        public bool IsEmpty
        {
            get { return Id < 0; }
        }
    }
}
