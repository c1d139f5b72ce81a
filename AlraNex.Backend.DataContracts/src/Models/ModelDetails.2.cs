/*
 * Describes one model side, either a file or a database, built from a ConnectionDetails and a flag
 * that controls whether upload paths are hidden. The constructor fixes the connection string,
 * provider and kind flags, while size, dates, commit data and extra text are set afterwards.
 * FileName, FileExtension and Tooltip are recomputed on every read from these values, and ToString
 * returns the tooltip.
 */
using System.IO;
using AlraNex.Backend.DataContracts.Utils;

namespace AlraNex.Backend.DataContracts.Models;

/// <summary>
/// Holds information about the model to use when comparing files.
/// </summary>
public class ModelDetails
{
	public string OriginalConnectionString { get; private set; }  // May contain a password.
	public string DisplayedConnectionString => OriginalConnectionString.SanitizeConnectionStringIgnoreCase();  // Removes the password.
	public string FileSize { get; set; }
	public string DateModified { get; set; }
	public string CommitRevision { get; set; }
	public string CommitAuthor { get; set; }
	public bool IsFile { get; private set; }
	public bool IsDatabase { get; private set; }
	public string AdditionalInformation { get; set; }
	public string FilePath { get; set; }

	public string FileName
	{
		// For non-files the connection string stands in for the name. If Path.GetFileName throws,
		// the raw FilePath is returned instead.
		get
		{
			if (!IsFile)
			{
				return OriginalConnectionString;
			}
			try
			{
				return Path.GetFileName(FilePath);
			}
			catch
			{
				return FilePath;
			}
		}
	}

	public bool IsFileInVcs => !string.IsNullOrEmpty(CommitRevision);

	public string FileExtension
	{
		// Reads the extension from OriginalConnectionString, not FilePath, and returns it without
		// the dot: "model.xyz" gives ".xyz", which becomes "xyz". Non-files and any exception give
		// an empty string.
		get
		{
			if (!IsFile)
			{
				return "";
			}
			try
			{
				var extension = Path.GetExtension(OriginalConnectionString);
				if (!string.IsNullOrEmpty(extension))
				{
					extension = extension[1..];  // Remove dot.
				}
				return extension;
			}
			catch
			{
				return "";
			}
		}
	}

	public string Tooltip
	{
		// Three layouts are used: files tracked in version control add revision and author lines,
		// other files get the size, path and date, and databases get the sanitized connection
		// string and provider. Missing values print as "Unknown".
		get
		{
			if (IsFile)
			{
				if (IsFileInVcs)
				{
					return $"Size: {FileSize ?? "Unknown"}\nPath: {FilePath}\nModified: {DateModified ?? "Unknown"}\nRevision: {CommitRevision ?? "Unknown"}\nAuthor: {CommitAuthor ?? "Unknown"}{(!string.IsNullOrEmpty(AdditionalInformation) ? $"\n{AdditionalInformation}" : "")}";
				}
				// The path is passed through FileUtils.HideUploadPath only when hiding was
				// requested; the version-control branch above always shows the raw path.
				return $"Size: {FileSize ?? "Unknown"}\nPath: {(HideFileUploadPaths ? FileUtils.HideUploadPath(FilePath) : FilePath)}\nModified: {DateModified ?? "Unknown"}{(!string.IsNullOrEmpty(AdditionalInformation) ? $"\n{AdditionalInformation}" : "")}";
			}

			if (IsDatabase)
			{
				return $"{(string.IsNullOrEmpty(AdditionalInformation) ? "" : $"{AdditionalInformation}\n")}Connection String: {DisplayedConnectionString ?? "Unknown"}\nProvider: {ProviderName}";
			}
			// Neither a file nor a database: only the extra text is shown, which may be null.
			return AdditionalInformation;
		}
	}

	public string ProviderName { get; }

	private bool HideFileUploadPaths { get; }

	/// <summary>
	/// A null connectionDetails throws when its members are read here.
	/// </summary>
	public ModelDetails(ConnectionDetails connectionDetails, bool hideFileUploadPaths)
	{
		OriginalConnectionString = connectionDetails.ConnectionString;
		ProviderName = connectionDetails.ProviderName;
		IsFile = connectionDetails.IsFile;
		IsDatabase = connectionDetails.IsDatabase;
		FilePath = connectionDetails.FilePath;
		HideFileUploadPaths = hideFileUploadPaths;
	}

	public override string ToString() => Tooltip;
}
