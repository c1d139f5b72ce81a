/*
 * Exception subclass carrying only a message, so callers can catch it by type.
 */
namespace AlraNex.ModelSourceConnector.Contract;

public class InvalidDatabaseException(string message) : Exception(message);
