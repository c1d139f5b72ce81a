using System;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration
{
  public enum EaFileType
  {
    None,
    Default,
    /// <summary>
    /// Eap shares the numeric value of Default, so the two compare equal.
    /// </summary>
    Eap = Default,
    Eapx,
    Qea,
    Qeax,
  }

  /// <summary>
  /// Flags enum; ReadWrite combines Read and Write, and Default equals Read.
  /// </summary>
  [Flags]
  public enum ConnectionMode
  {
    // Names used by the model sources (043) and the backend (022, 061); declared
    // first so that ToString keeps giving Read, Write and ReadWrite.
    ReadOnly = Read,
    /// <summary>Writing a new or re-read output model.</summary>
    UpdateStructure = ReadWrite,
    /// <summary>Writing the merge result into an existing target.</summary>
    UpdateAttributes = ReadWrite,
    /// <summary>Writing the merged model to the chosen output.</summary>
    Specific = Write,
    /// <summary>Reading the models of a diff or merge together with their internal profiles.</summary>
    Merging = Read | IncludeInternalProfiles,

    Default = Read,
    Read = 1,
    Write = 2,
    ReadWrite = Read | Write,
    /// <summary>
    /// The model's internal profiles are read too; the model sources (043) then let connection
    /// string validation errors through instead of suppressing them.
    /// </summary>
    IncludeInternalProfiles = 4,
  }
}
