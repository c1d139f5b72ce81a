/*
 * Class-level attribute carrying descriptive metadata for a dependency type: the property names it
 * exposes, which of them serves as the key, a display name, a description and an enabled flag, all
 * set through the constructor.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
internal sealed class DependencyMetadataAttribute : Attribute
{
    private string[] _propertyNames;
    private string _keyName;
    private string _displayName;
    private string _description;
    private bool _isEnabled;

    internal string[] PropertyNames
    {
        get => _propertyNames;
        set => _propertyNames = value;
    }

    internal string KeyName
    {
        get => _keyName;
        set => _keyName = value;
    }

    internal string DisplayName
    {
        get => _displayName;
        set => _displayName = value;
    }

    internal string Description
    {
        get => _description;
        set => _description = value;
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set => _isEnabled = value;
    }

    internal DependencyMetadataAttribute(string[] propertyNames = null, string keyName = null, string displayName = null, string description = null, bool isEnabled = false)
    {
        // A null property list becomes an empty array, so PropertyNames is non-null right after
        // construction.
        if (propertyNames != null)
            PropertyNames = propertyNames;
        else
            PropertyNames = new string[] { };

        KeyName = keyName;
        DisplayName = displayName;
        Description = description;

        // When omitted, isEnabled defaults to false.
        IsEnabled = isEnabled;
    }
}
