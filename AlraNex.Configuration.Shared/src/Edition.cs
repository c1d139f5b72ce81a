namespace AlraNex.Configuration.Shared
{
	public enum Edition
	{
		/// <summary>
		/// Any is first, so it is the default value of an Edition.
		/// </summary>
		Any,
		Desktop,
		Web,
		/// <summary> The desktop start (069) names the desktop edition so. </summary>
		DesktopFull = Desktop,
		Enterprise
	}
}
