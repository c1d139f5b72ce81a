/*
 * Identity types for repository objects: GUID-keyed and id-keyed requests (Guid, ID) that carry
 * AnswerOptions, the matching lightweight items (GuidItem, IdItem), and the interfaces the model
 * types implement. Identifier holds both keys and is the base of TypedObject and so of
 * NamedElement, with Id defaulting to -1 for unset.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public interface IIdentifiableObj : ITypedObject
    {
        bool IsEmpty { get; }
        string Guid { get; }
    }

    public interface IEAIdObj : ITypedObject
    {
        int Id { get; }

    }

    public class Guid
    {
        public string Value { get; set; }

        public AnswerOptions Options { get; set; } = AnswerOptions.Default;

        public Guid()
        {
        }

        /// <summary>
        /// A null options argument is replaced by a fresh Default, so Options is non-null after
        /// this constructor; a null assigned later through the property stays null.
        /// </summary>
        public Guid(string value, AnswerOptions options = null)
        {
            Value = value;
            Options = options;
            if (options == null)
                Options = AnswerOptions.Default;
        }


    }

    public class ID
    {
        public int Value { get; set; }

        public AnswerOptions Options { get; set; } = AnswerOptions.Default;

        public ID()
        {
        }

        public ID(int id, AnswerOptions options = null)
        {
            Value = id;
            Options = options;
            if (options == null)
                Options = AnswerOptions.Default;
        }

        /// <summary>
        /// Two IDs are equal when their Value and IncludeCollections match, and two null Options
        /// also count as a match; any object that is not an ID falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ID b)
            {
                return b.Value == Value &&
                    Options?.IncludeCollections == b.Options?.IncludeCollections;
            }

            return base.Equals(obj);
        }
    }

    public interface INamedElement : IEAIdObj
    {
        string Name { get; }
    }

    public interface IEABaseObj
    {
        bool IsEmpty { get; }
    }

    public class GuidItem : IIdentifiableObj, ITypedObject
    {
        public string Guid { get; set; }

        public ObjectType ObjType { get; set; }

        public AnswerOptions Options { get; set; }

        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(Guid);
            }
        }
    }

    public class IdItem : IEAIdObj, ITypedObject
    {
        public int Id { get; set; }

        public ObjectType ObjType { get; set; }

        public AnswerOptions Options { get; set; }

        public bool IsEmpty
        {
            get
            {
                // A negative Id counts as empty; a new IdItem has Id 0, so it is not empty.
                return Id < 0;
            }
        }
    }

    public class Identifier
    {
        public string Guid { get; set; }
        public static Identifier Create(string guid)
        {
            return new Identifier {Guid = guid};
        }

        public static Identifier Create(int id)
        {
            return new Identifier {Id = id};
        }

        public static Identifier Create(string guid, int id)
        {
            return new Identifier {Guid = guid, Id = id};
        }

        /// <summary>
        /// Starts at -1, so Create(guid) yields an identifier that has no id.
        /// </summary>
        public int Id { get; set; } = -1;
    }
}
