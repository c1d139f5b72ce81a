using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models
{
	public enum StartupMode
	{
		Regular,
		InvalidLicense,
		Diff,
		AutoMerge,
		VisualMerge,
		CherryPickMerge
	}

	public enum SessionState
	{
		Initial,
		LoadingModels,
		DiffRunning,
		PreMergeRunning,
		TreeCaching,
		DiffFinished,
		ValidationRunning,
		/// <summary>
		/// The value 8 is explicit, so MergeRunning stays at 8 even if members are inserted above
		/// it; Error is 1024.
		/// </summary>
		MergeRunning = 8,
		MergeFinished,
		OutputFileDownloaded,
		Error = 1024
	}

	public enum VersionControlSystem
	{
		Git,
		Svn
	}

	public enum SessionSaveType
	{
		OnlySessionFile,
		CompleteExport,
		SingleFileSession
	}

	public enum QueryMode
	{
		[DataMember(Name = "element")] Element = 1,
		[DataMember(Name = "diagram")] Diagram = 2
	}

	/// <summary>
	/// The values are powers of two, so editions can be combined as bits; Any is 0, meaning no bit
	/// is set.
	/// </summary>
	public enum Edition
	{
		Any = 0,
		Desktop = 1,
		Web = 2,
		Automation = 4
	}
}
