/*
 * Request shapes for creating objects: AddBase holds a name and type, Add adds the parent's GUID
 * and kind plus the kind to create, and AddConnector adds the GUIDs of both ends.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public class Add : AddBase
    {

        public string ParentGuid { get; set; }

        public ObjectType ParentObjType { get; set; }

        /// <summary>
        /// look into <see cref="ObjectType"/> to find possible values
        /// </summary>
        public ObjectType NewObjType { get; set; }
    }

    public class AddBase
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }

    public class AddConnector : AddBase
    {
        public string FromGuid { get; set; }
        public string ToGuid { get; set; }
    }

}
