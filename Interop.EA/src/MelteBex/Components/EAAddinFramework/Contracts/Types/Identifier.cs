/*
 * Pairs an integer ID with a GUID string; each factory method sets one of them or both.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{

    public class Identifier
    {
        /// <summary>
        /// -1 marks an ID that is not set, so Create(guid) gives Id -1; IdItem.IsEmpty also treats
        /// negative IDs as empty.
        /// </summary>
        public int Id { get; set; } = -1;
        public string Guid { get; set; }

        public static Identifier Create(string guid)
        {
            return new Identifier
            {
                Guid = guid
            };
        }

        public static Identifier Create(int id)
        {
            return new Identifier
            {
                Id = id
            };
        }

        public static Identifier Create(string guid, int id)
        {
            return new Identifier
            {
                Id = id,
                Guid = guid
            };
        }
    }
}
