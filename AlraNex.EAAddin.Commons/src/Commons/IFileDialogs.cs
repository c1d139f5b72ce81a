/*
 * Folder-picker abstraction: implementations take a connection string and return a path.
 */
namespace AlraNex.EAAddin.Commons;

public interface IFileDialogs
{
    string BrowseForFolder(string connectionString);
}
