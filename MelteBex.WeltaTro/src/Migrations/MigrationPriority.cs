namespace MelteBex.WeltaTro.Migrations
{
	/// <summary>
	/// Migration prioirty (deprecated)
	/// </summary>
	public enum MigrationPriority
	{
		/// <summary>
		/// High is 0 and the default; reordering the members changes both values.
		/// </summary>
		High,
		Low
	}
}
