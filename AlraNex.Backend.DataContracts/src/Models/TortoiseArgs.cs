/*
 * Holds file path and revision arguments.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models;

public class TortoiseArgs
{
	public string FilePath { get; set; }

	public string FileRevision { get; set; }

	/// <summary>
	/// True when either value has non-whitespace text.
	/// </summary>
	public bool HasAny() => !String.IsNullOrWhiteSpace(FilePath) || !String.IsNullOrWhiteSpace(FileRevision);
}
