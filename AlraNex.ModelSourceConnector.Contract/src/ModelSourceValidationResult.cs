/*
 * Outcome codes for model source validation; Success is zero, so it is also the default value.
 */
namespace AlraNex.ModelSourceConnector.Contract;

public enum ModelSourceValidationResult
{
	Success,
	EapxNoLongerSupported,
	ModelSourceNotAllowed,
	InvalidConnectionString,
	CloudConnectionNotAllowed,
	FileDoesNotExist,
	UnknownModelType
}
