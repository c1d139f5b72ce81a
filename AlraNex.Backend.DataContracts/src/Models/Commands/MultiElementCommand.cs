/*
 * Adds a list of keys to the single Key that it inherits.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class MultiElementCommand : ElementCommand
	{
		public List<string> Keys;
	}
}
