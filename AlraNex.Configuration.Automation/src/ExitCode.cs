namespace AlraNex.Configuration.Automation
{
	/// <summary>
	/// Exit codes returned by AlraNexAutomation executable
	/// </summary>
	public enum ExitCode
	{
		/// <summary>
		/// Exception; irrecoverable error; e.g. cannot load model etc.
		/// </summary>
		ApplicationException = -2,

		/// <summary>
		/// Cmd.exe parameter (or similar) wrong
		/// </summary>
		ErrorCmdParameter = -1,

		/// <summary>
		/// AlraNexAutomation worked without any problems
		/// </summary>
		Success = 0,
		
		/// <summary>
		/// An error while diffing
		/// </summary>
		ErrorDiff = 2,
		
		/// <summary>
		/// An eror while merging
		/// </summary>
		ErrorMerge = 3,
		
		/// <summary>
		/// No AlraNex license available
		/// </summary>
		ErrorLicense = 6,
	
		/// <summary>
		/// AlraNexAutomation was run successfully but no diff was found because there were no changes
		/// </summary>
		/// <remarks>
		/// Return code legacy.
		/// </remarks>
		NoDifferencesFound = 8,

		/// <summary>
		/// Failure while writing the out stream
		/// </summary>
		ErrorWritingOutFile = 9,

		/// <summary>
		/// The file names of left and right model are identical
		/// </summary>
		ErrorIdenticalFileNames = 10,

		/// <summary>
		/// Failure while importing
		/// </summary>
		ErrorImport = 11,

		/// <summary>
		/// The integrity check returned some issues
		/// </summary>
		IntegrityViolationsNoneFatal = 12,
		/// <summary>
		/// The integrity check returned some fatal issues
		/// </summary>
		IntegrityViolationsFatal = 13,

		/// <summary>
		/// Failure while Publishing
		/// </summary>
		ErrorPublish = 14,

		/// <summary>
		/// Failure while transfering
		/// </summary>
		ErrorTransfer = 15,

		/// <summary>
		/// The files to be processed are not Enterprise Architect EAPX files
		/// </summary>
		UnsupportedModelFile = 16,
	}
}
