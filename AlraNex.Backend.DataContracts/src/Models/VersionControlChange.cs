using System;

namespace AlraNex.Backend.DataContracts.Models
{
	/// <summary>
	/// Holds data about a single VCS change for a model file (or directory).
	/// </summary>
	public class VersionControlChange
	{
		public string Revision { get; set; }

		public string Author { get; set; }

		public bool IsDirty { get; set; }

		public VersionControlSystem VersionControlSystem { get; set; }

		/// <summary>
		/// Null revision or author appears as empty text in this output.
		/// </summary>
		public override string ToString() => String.Format("Revision: {0}, Author: {1}, IsDirty: {2}, VCS: {3}", Revision, Author, IsDirty, VersionControlSystem);
	}
}
