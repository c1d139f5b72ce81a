/*
 * Property-level attribute that maps a property to a named member of a named package, with an
 * optional flag that defaults to false; the constructor simply stores the three values.
 */
using System;

[AttributeUsage(AttributeTargets.Property)]
internal sealed class PackageMemberAttribute : Attribute
{
    private string _package;
    private string _member;
    private bool _isOptional;

    internal string Package
    {
        get => _package;
        set => _package = value;
    }

    internal string Member
    {
        get => _member;
        set => _member = value;
    }

    internal bool IsOptional
    {
        get => _isOptional;
        set => _isOptional = value;
    }

    internal PackageMemberAttribute(string package, string member, bool isOptional = false)
    {
        Package = package;
        Member = member;
        IsOptional = isOptional;
    }
}
