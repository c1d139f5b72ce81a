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
		CherryPickMerge,
		ExpGit,
		DetectConflicts,
		/// <summary>No mode given: the session dialog is shown.</summary>
		Unknown,
		// Names the desktop start (069, 061), the backend (022) and the UI (070, 064) use.
		None = Unknown,
		GUI = Regular,
		StartDiffWithOptionalConfig = Diff,
		Compare = Diff,
		MergeAutoNoGui = AutoMerge,
		Merge = AutoMerge,
		MergeVisualGui = VisualMerge,
		MergeCherryPickGui = CherryPickMerge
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
		SessionDestroyed,
		Error = 1024,
		// Names the backend (022 UserSessionManager, SessionHelper) and the UI (070) use; the UI
		// tests ranges (loading: Validating up to Loaded; loaded: Loaded up to Cleanup/DiagnosticsDone).
		ModelLoading = LoadingModels,
		Validating = LoadingModels,
		WaitingForDiffAlgorithm = DiffRunning,
		WaitingForPreMergeAlgorithm = PreMergeRunning,
		WaitingForConflictsToCompute = TreeCaching,
		ConflictsResolution = DiffFinished,
		Loaded = DiffFinished,
		ValidatingConflicts = ValidationRunning,
		WaitingForMergeAlgorithm = MergeRunning,
		OutputFileReady = MergeFinished,
		SessionComplete = OutputFileDownloaded,
		Cleanup = SessionDestroyed,
		DiagnosticsDone = SessionDestroyed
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
		Automation = 4,
		Enterprise = 8,
		/// <summary>The desktop start (069) names the desktop edition so.</summary>
		DesktopFull = Desktop
	}
}
