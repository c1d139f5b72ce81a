/*
 * Jama server settings that add a flag for EA link validation, off by default, and a relation page
 * size that defaults to 1000.
 */
using AlraNex.Connect.Common.Addin.Settings;

namespace AlraNex.Connect.Jama.Addin.Settings;

public class JamaServerSetting : VersionServerSetting
{
    private bool _validateEaLinks;
    private int _pageSizeRelations = 1000;

    public bool ValidateEALinks
    {
        get { return _validateEaLinks; }
        set { _validateEaLinks = value; }
    }

    public int PageSizeRelations
    {
        get { return _pageSizeRelations; }
        set { _pageSizeRelations = value; }
    }
}
