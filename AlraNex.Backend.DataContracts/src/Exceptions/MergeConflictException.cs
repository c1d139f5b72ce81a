namespace AlraNex.Backend.DataContracts.Exceptions
{
	/// <summary>
	/// Stops a merge without user interaction (061) when error-level conflicts remain.
	/// </summary>
	public class MergeConflictException : Exception
	{
	}
}
