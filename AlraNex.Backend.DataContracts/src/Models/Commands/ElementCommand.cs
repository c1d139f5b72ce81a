/*
 * Holds a count, a key and two flags, all as public fields.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class ElementCommand
	{
		public int Count;
		public string Key;
		public bool ExactMatch;
		public bool NoQuery;
	}
}
