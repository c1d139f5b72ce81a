namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    /// <summary>
    /// Request message to export a diagram image
    /// </summary>
    public class DiagramImg
    {
        /// <summary>
        /// Guid of the diagram to export
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// Filename to export to
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Export the diagram as WMF (otherwise as BMP)
        /// </summary>
        public bool ExportAsWmf { get; set; }
    }
}
