/*
 * Holds a GUID string and an integer id, either of which may be absent. Id starts at -1, so
 * Create(guid) yields Id -1. Guid stays null when only an id is given.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class Identifier {
        public static Identifier Create(string guid)
        {
            return new Identifier { Guid = guid };
        }

        public static Identifier Create(int id)
        {
            return new Identifier { Id = id };
        }

        public static Identifier Create(string guid, int id)
        {
            return new Identifier { Guid = guid, Id = id };
        }

        public string Guid { get; set; }
        public int Id { get; set; } = -1;
    }
}
