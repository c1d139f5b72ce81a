namespace MelteBex.WeltaTro.ModelViews
{
	/// <summary>
	/// View Filter Type, affecting if the view shall include or exclude the matching elements. In most cases private namespaces exclude the package from being mapped to .NET code.
	/// </summary>
	public enum ViewFilterType
	{
		/// <summary>
		/// Whitelists elements if set.
		/// </summary>
		WhiteList,
		/// <summary>
		/// Excludes the listed elements.
		/// </summary>
		Exclusive
	}
}
