/*
 * A GUID with its object type and options; IsEmpty is true when the Guid string is null or empty.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class GuidItem : IIdentifiableObj, ITypedObject
    {
        public string Guid { get; set; }
        public ObjectType ObjType { get; set; }
        public AnswerOptions Options { get; set; }
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(this.Guid); }
        }
    }
}
