/*
 * Event data naming a ribbon category through RibbonCategory, which is virtual so a subclass can
 * react when it is set.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.Contracts {
    public class RibbonCategoryEventArgs : EventArgs {
		public enum Categories
		{
			None = 0,
			Start = 1,
			/// <summary>
			/// Unnumbered members continue on from Start = 1, so Design is 2, Layout is 3 and
			/// Extend is 10.
			/// </summary>
			Design,
			Layout,
			Publish,
			Configure,
			Construct,
			Code,
			Simulate,
			Execute,
			Extend,
		}

        public virtual Categories RibbonCategory { get; set;  }
	}
}
