/*
 * Declares the shared session state for diff and merge: the base, mine, theirs and merged
 * configuration items, the startup mode and permission flags, filters, merge decision overrides,
 * review comments, reviewed elements and loading timestamps. UpdateFromArguments fills the session
 * from four paths and two aliases. GetXml returns the session as an XML string.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.DataContracts.Interfaces
{
	public interface IAlraNexSession
	{
		/// <summary>
		/// Takes four paths and two aliases and returns an IAlraNexSession, so a caller can chain
		/// further calls on the result.
		/// </summary>
		IAlraNexSession UpdateFromArguments(
			string @base,
			string mine,
			string theirs,
			string output,
			string mineAlias,
			string theirsAlias);

		/// <summary>
		/// The alias parameter defaults to null, so a caller may pass only the version and the file
		/// name.
		/// </summary>
		IConfigurationItem AddConfigItem(DiffAndMergeVersion version, string fileName, string alias = null);

		string GetXml();

		IConfigurationItem Base { get; }
		IConfigurationItem Theirs { get; }
		IConfigurationItem Mine { get; }
		IConfigurationItem Merged { get; }

		string AliasA { get; }
		string AliasB { get; }

		StartupMode Mode { get; set; }

		/// <summary>
		/// DiffMode, ExternalDiffMode, IsThreeWaySession and ShowSessionDialog have no setter, so
		/// they are read-only through this interface.
		/// </summary>
		bool DiffMode { get; }

		bool ExternalDiffMode { get; }

		bool AllowNewSession { get; set; }

		bool AllowSessionSave { get; set; }

		bool AllowSwitchBetweenDiffAndMergeMode { get; set; }

		List<Identifier> Filter { get; set; }
		/// <summary>
		/// This is a list of pairs, not a dictionary, so the same identifier may appear more than
		/// once and the order is kept.
		/// </summary>
		List<KeyValuePair<Identifier, Branch>> MergeDecisionOverrides { get; set; }

		bool OutputFixed { get; set; }
		bool OutputFileProvidedByUser { get; set; }

		ClientSessionUIConfiguration UIConfiguration { get; set; }

		bool EditConflictsMode { get; set; }

		bool IsThreeWaySession { get; }

		bool ShowSessionDialog { get; }

		TortoiseArgs TortoiseArgsOriginalFile { get; set; }

		TortoiseArgs TortoiseArgsOtherFile { get; set; }

		bool IsSingleFileSession { get; set; }

		Version SingleFileSessionWeltaTroVersion { get; set; }

		string Version { get; set; }

		List<IConfigurationItem> ConfigurationList { get; set; }
		/// <summary>
		/// Because this is a HashSet, adding a guid that is already present still leaves only one
		/// entry.
		/// </summary>
		HashSet<string> ReviewedElements { get; set; }

		bool HasElementAnyReviewComments(string elementGuid);

		void AddReviewComment(ReviewComment comment);
		void DeleteReviewComment(ReviewComment comment);

		int GetNumReviewComments();

		IEnumerable<ReviewComment> GetAllReviewComments();
		IEnumerable<ReviewComment> GetReviewCommentsOfElement(string elementGuid);

		bool IsReviewed(string guid);

		DateTime DateTimeStartedLoading { get; set; }
		DateTime DateTimeFinishedLoading { get; set; }

		/// <summary>
		/// This just when any user interaction (e.g. merge Decisions) have been done -> required to somehow work around / avoid issues with the ClientSessionUiConfiguration
		/// </summary>
		bool HasUserChanges();

		/// <summary>
		/// Sets the flag that HasUserChanges reports; this interface declares no member that clears
		/// it.
		/// </summary>
		void SetHasUserChanges();
	}
}
