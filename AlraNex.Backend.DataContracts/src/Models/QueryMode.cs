/*
 * Query target, Element 1 or Diagram 2. There is no zero member, so default(QueryMode) matches
 * neither.
 */
namespace AlraNex.Backend.DataContracts.Models
{
    public enum QueryMode
    {
        Element = 1,
        Diagram = 2
    }
}
