/*
 * Defines the exception raised when a database is not valid.
 */
namespace AlraNex.Backend.DataContracts.Exceptions
{
	public class InvalidDatabaseException : Exception
	{
		public InvalidDatabaseException(string message) : base(message)
		{
		}
	}
}
