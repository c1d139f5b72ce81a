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
    Default = Read,
    Read = 1,
    Write = 2,
    ReadWrite = Read | Write,
  }
}
