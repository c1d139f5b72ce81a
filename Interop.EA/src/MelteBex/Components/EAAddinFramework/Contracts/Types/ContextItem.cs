/*
 * Describes an item by identifier and object type; Guid reads through Identifier and is null when
 * Identifier is null.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class ContextItem
    {
        public Identifier Identifier { get; set; }

        public string Guid
        {
            get
            {
                return Identifier?.Guid;
            }
        }

        public ObjectType ObjectType { get; set; }
    }
}
