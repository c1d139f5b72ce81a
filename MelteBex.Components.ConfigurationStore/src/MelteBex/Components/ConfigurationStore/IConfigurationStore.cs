using System;

namespace MelteBex.Components.ConfigurationStore
{
    /// <summary>
    /// Machine and user settings: the data folders, the MDG technologies path and two display options.
    /// </summary>
    public interface IConfigurationStore
    {
        Exception Error { get; }
        string ImplementingClassName { get; }
        string LLApplicationData { get; }
        string LLApplicationDataLocal { get; }
        string LLApplicationDataCommon { get; }
        string MdgTechnologiesPath { get; }
        bool HighlightAbstractElements { get; }
        bool SaveDiagramFrames { get; }
    }
}
