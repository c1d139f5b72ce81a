/*
 * Carries a command name and a license key, both plain strings with no serialization attributes.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class LicensePostCommand
	{
		private string _command;
		private string _suppliedLicenseKey;

		public string Command
		{
			get { return _command; }
			set { _command = value; }
		}

		public string SuppliedLicenseKey
		{
			get { return _suppliedLicenseKey; }
			set { _suppliedLicenseKey = value; }
		}
	}
}
