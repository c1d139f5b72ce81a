/*
 * Carries a single key string.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class PathsCommand
	{
		private string _key;

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}
	}
}
