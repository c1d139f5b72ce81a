/*
 * Holds three boolean switches for how the main panel shows changes, marked serializable so they
 * can travel inside a query. All three start false except IncludeAllChildElements.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models
{
    /// <summary>
    /// Display settings in the main panel.
    /// </summary>
    [Serializable]
	public class DisplayFlags
	{
		private bool _hideGraphicalChanges;
		private bool _onlyMatchingChildElements;
		private bool _includeAllChildElements;

		public DisplayFlags()
		{
			// Set through the property so a freshly built instance includes all child elements
			// unless a caller turns it off.
			IncludeAllChildElements = true;
		}

		public bool HideGraphicalChanges
        {
			get { return _hideGraphicalChanges; }
			set { _hideGraphicalChanges = value; }
		}


		public bool OnlyMatchingChildElements
        {
			get { return _onlyMatchingChildElements;}
			set { _onlyMatchingChildElements = value; }
		}

		public bool IncludeAllChildElements
        {
			get { return _includeAllChildElements; }
			set { _includeAllChildElements = value; }
        }
	}
}
