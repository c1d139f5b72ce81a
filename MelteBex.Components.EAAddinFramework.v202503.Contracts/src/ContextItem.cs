/*
 * Pairs an Identifier with an object type; Guid reads through it and is null when no Identifier is
 * set.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class ContextItem
    {
        public Identifier Identifier { get; set; }

        public string Guid
        {
            get { return Identifier?.Guid; }
        }
        public ObjectType ObjectType { get; set; }
    }
}
