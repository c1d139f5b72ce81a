namespace AlraNex.Backend.DataContracts.Exceptions
{
	/// <summary>
	/// Signals that the desktop start (061) was entered while a message loop was already running.
	/// </summary>
	public class SynchronizationException : Exception
	{
	}
}
