/*
 * Carries the default namespaces for original, new and tag lookups, plus value checks that can be
 * overridden.
 */
using System;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

public class ConversionOptions(string defaultOriginalNamespace, string defaultNewNamespace, string defaultTagNamespace)
{
    public string DefaultNewNamespace { get; } = defaultNewNamespace;
    public string DefaultOriginalNamespace { get; } = defaultOriginalNamespace;
    public string DefaultTagNamespace { get; } = defaultTagNamespace;
    
    public bool StoreTagDefaults { get; set; } = false;

    /// <summary>
    /// Only null is rejected here, and ValueOrDefault passes values through unchanged. A subclass
    /// can override either one to filter or replace values.
    /// </summary>
    public virtual bool CanSetValue(string value)
    {
        return value != null;
    }

    public virtual string ValueOrDefault(string value)
    {
        return value;
    }
}
