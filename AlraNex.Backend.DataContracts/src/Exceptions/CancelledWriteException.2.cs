/*
 * Defines the exception raised when a write is cancelled.
 */
namespace AlraNex.Backend.DataContracts.Exceptions
{
	public class CancelledWriteException : Exception
	{
		public CancelledWriteException(string message) : base(message)
		{
		}
	}
}
