/*
 * Pairs a name with a display name that falls back to the name.
 */
namespace AlraNex.Backend.DataContracts.Models
{
	public class ReadableElementName
	{
		public string Name { get; private set; }

		public string DisplayName { get; private set; }

		public ReadableElementName(
			string name,
			string displayName = null)
		{
			SetName(name, displayName);
		}

		public void SetName(
			string name,
			string displayName = null)
		{
			this.Name = name;
			// Only null falls back to the name; an empty display name is kept.
			this.DisplayName = displayName ?? name;
		}
	}
}
