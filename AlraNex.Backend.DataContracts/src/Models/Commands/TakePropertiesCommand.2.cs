/*
 * Names a parent element, a branch, and the property and tagged value names to take.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class TakePropertiesCommand
	{
		/// <summary>
		/// Unlike the other members, this is a public field rather than a property.
		/// </summary>
		public string ParentElementGuid;

		private List<string> _properties;
		private List<string> _taggedValues;
		private Branch _branch;

		public List<string> Properties
		{
			get { return _properties; }
			set { _properties = value; }
		}

		public List<string> TaggedValues
		{
			get { return _taggedValues; }
			set { _taggedValues = value; }
		}

		public Branch Branch
		{
			get { return _branch; }
			set { _branch = value; }
		}
	}
}
