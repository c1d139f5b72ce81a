/*
 * Names a diagram by its GUID, gives a target file name, and flags whether to export as WMF.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class DiagramImg {
		public string Guid { get; set; }
		public string FileName { get; set; }
		public bool ExportAsWmf { get; set; }

	}
}
