/*
 * Shows a folder picker that allows creating new folders and returns the chosen path.
 */
using System.Windows.Forms;
using AlraNex.EAAddin.Commons;

internal class FileDialogs : IFileDialogs
{
	public string BrowseForFolder(string initialDirectory)
	{
		FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
		folderBrowserDialog.InitialDirectory = initialDirectory;
		folderBrowserDialog.ShowNewFolderButton = true;
		if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			return folderBrowserDialog.SelectedPath;
		}
		// Any result other than OK, such as cancelling, returns an empty string, not null.
		return "";
	}
}
