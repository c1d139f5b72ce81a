/*
 * Lists the outcomes a license check can report.
 */
namespace MelteBex.Components.Licensing.RLM
{
	public enum LicenseStatus
	{
		/// <summary>
		/// Value 0, so an unset status reads as Unknown.
		/// </summary>
		Unknown,
		LicenseDemoRunning,
		LicenseDemoExpired,
		LicenseExpired,
		LicenseDemoNotAvailable,
		LicenseDataNotFound,
		LicenseWrongVersion,
		LicenseWrongProduct,
		ServerError,
		TamperingAttemptDetected,
		RoamingError, 
		NoRoamingLicenseAvailable,
		RoamingMaxDaysTooBig,
		NotSupported,
		Error,
		AllLicensesInUse
	}
}
