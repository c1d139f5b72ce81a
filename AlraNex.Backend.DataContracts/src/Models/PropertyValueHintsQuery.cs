/*
 * Carries a property name, a filter text and a mode as plain serializable strings; nothing here
 * sets defaults or checks them, so any of them may be null.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models
{
	[Serializable]
	public class PropertyValueHintsQuery
	{
		private string _propertyName;
		private string _filter;
		private string _mode;

		public string PropertyName
		{
			get { return _propertyName; }
			set { _propertyName = value; }
		}

		public string Filter
		{
			get { return _filter; }
			set { _filter = value;}
		}

		public string Mode
        {
			get { return _mode; }
			set { _mode = value; }
        }
	}
}
