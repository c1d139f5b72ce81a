/*
 * Declares two attributes that only carry values. ModelInfoAttribute goes on classes and names a
 * model's fields, target field, title, description and primary flag; PropertySourceAttribute goes
 * on properties and names a source, a name and an optional flag. Neither does any work itself, and
 * their values are available only by reflecting on the decorated types. Their constructors are
 * internal, so only this assembly can apply them.
 */
using System;
using System.ComponentModel;


[AttributeUsage(AttributeTargets.Class)]
internal sealed class ModelInfoAttribute : Attribute
{
    private string[] prop_field_names;
    private string prop_target_name;
    private string prop_title;
    private string prop_description;
    private bool prop_is_primary;


    internal string[] FieldNames
    {
        get
        {
            return prop_field_names;
        }

        set
        {
            prop_field_names = value;
        }
    }

    internal string TargetName
    {
        get
        {
            return prop_target_name;
        }

        set
        {
            prop_target_name = value;
        }
    }

    internal string Title
    {
        get
        {
            return prop_title;
        }

        set
        {
            prop_title = value;
        }
    }

    internal string Description
    {
        get
        {
            return prop_description;
        }

        set
        {
            prop_description = value;
        }
    }

    public bool IsPrimary
    {
        get
        {
            return prop_is_primary;
        }

        set
        {
            prop_is_primary = value;
        }
    }


    /// <summary>
    /// Null field names are replaced with an empty array, so FieldNames is not null right after
    /// construction; the other text values may stay null. For example, ModelDependency applies it
    /// with fields HintName and Target, target Target and IsPrimary true.
    /// </summary>
    internal ModelInfoAttribute(string[] in_field_names = null, string in_target_name = null, string in_title = null, string in_description = null, bool in_is_primary = false)
    {
        if (in_field_names != null) { FieldNames = in_field_names; } else { FieldNames = new string[0]; }
        TargetName = in_target_name;
        Title = in_title;
        Description = in_description;
        IsPrimary = in_is_primary;
    }
}


[AttributeUsage(AttributeTargets.Property)]
internal sealed class PropertySourceAttribute : Attribute
{
    private string prop_source;
    private string prop_name;
    private bool prop_is_optional;

    internal string Source
    {
        get
        {
            return prop_source;
        }

        set
        {
            prop_source = value;
        }
    }

    internal string Name
    {
        get
        {
            return prop_name;
        }

        set
        {
            prop_name = value;
        }
    }

    internal bool IsOptional
    {
        get
        {
            return prop_is_optional;
        }

        set
        {
            prop_is_optional = value;
        }
    }


    /// <summary>
    /// IsOptional defaults to false when only a source and a name are given. Both ModelDependency
    /// properties also pass false explicitly.
    /// </summary>
    internal PropertySourceAttribute(string in_source, string in_name, bool in_is_optional = false)
    {
        Source = in_source;
        Name = in_name;
        IsOptional = in_is_optional;
    }
}
