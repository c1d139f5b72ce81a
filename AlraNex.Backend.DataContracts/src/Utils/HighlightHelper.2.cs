using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Utils;

#if OTHER_VERSION // Utils is a class in AlraNex.DiffAndMerge.DataContracts (055), and the namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build
using Utils = AlraNex.DiffAndMerge.DataContracts.Utils.Utils;
#else
using Utils = AlraNex.DiffAndMerge.DataContracts.Utils;
#endif

public static class HighlightHelper
{
	/// <summary>
	/// The CSS class is applied later than the CSS properties on the element itself.
	/// Therefore this class and its properties should be placed further down in the CSS files. 
	/// </summary>
	public static string GetDiffStateClass(DiffState diffState)
	{
		var classes = new List<string>();
		if (Utils.HasFlagFast(diffState, DiffState.Unknown))
		{
			classes.Add("ds-unknown");
		}

		if (Utils.HasFlagFast(diffState, DiffState.Unmodified))
		{
			classes.Add("ds-unmodified");
		}

		if (Utils.HasFlagFast(diffState, DiffState.Moved))
		{
			classes.Add("ds-moved");
		}

		if (Utils.HasFlagFast(diffState, DiffState.Modified))
		{
			classes.Add("ds-modified");
		}

		if (Utils.HasFlagFast(diffState, DiffState.SubElementModified))
		{
			classes.Add("ds-subelementmodified");
		}

		if (Utils.HasFlagFast(diffState, DiffState.New))
		{
			classes.Add("ds-new");
		}

		if (Utils.HasFlagFast(diffState, DiffState.Removed))
		{
			classes.Add("ds-removed");
		}

		if (Utils.HasFlagFast(diffState, DiffState.Nonexistence))
		{
			classes.Add("ds-nonexistence");
		}

		return string.Join(" ", classes);
	}
}
