/*
 * TypeConverter that lets property-grid style tools show a sequence of IntermediateProperty
 * values: ConvertTo renders the sequence as text, and GetProperties exposes each entry as a
 * string-typed descriptor whose value is read from the captured entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// Converter class to enable UI manipulation of properties in external tools
/// </summary>
public class IntermediateObjectConverter : TypeConverter
{
    /// <inheritdoc />
    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type? destinationType)
    {
        if (destinationType != typeof(string))
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }

        // Any value that is not a property sequence, null included, is shown as "[]".
        if (value is not IEnumerable<IntermediateProperty> ip)
        {
            return "[]";
        }

        // One line per property, with namespace, name and value separated by colons and a trailing
        // comma.
        return string.Join(Environment.NewLine, ip.Select(property => property.Namespace + ": " + property.Name + ": " + property.Value + ", "));
    }

    /// <inheritdoc />
    public override bool GetPropertiesSupported(ITypeDescriptorContext? context)
    {
        return true;
    }

    /// <inheritdoc />
    public override PropertyDescriptorCollection? GetProperties(ITypeDescriptorContext? context, object value, Attribute[]? attributes)
    {

        // A value that is not a property sequence yields an empty collection rather than null.
        var returnValue = new List<PropertyDescriptor>();

        // Check if the value is a collection of IntermediateProperty
        if (value is IEnumerable<IntermediateProperty> properties)
        {  
            // Create a new property descriptor for each property
            foreach (var property in properties)
            {
                returnValue.Add(new SimplePropertyDescriptor(property));
            }
        }

        // Return the array of property descriptors
        return new PropertyDescriptorCollection(returnValue.ToArray());
    }
    private class SimplePropertyDescriptor : TypeConverter.SimplePropertyDescriptor
    {
        /// <summary>
        /// The display name joins namespace and name with a dot, so properties sharing a name in
        /// different namespaces stay distinct.
        /// </summary>
        public SimplePropertyDescriptor(IntermediateProperty prop) : base(prop.GetType(), prop.Namespace + "." + prop.Name, typeof(string))
        {
            IntermediateProperty = prop;
        }

        public IntermediateProperty IntermediateProperty
        {
            get;
            private set;
        }

        /// <inheritdoc />
        public override object? GetValue(object? component)
        {
            // The component argument is ignored; the value always comes from the property captured
            // at construction.
            return IntermediateProperty.Value;
        }
        /// <inheritdoc />
        public override void SetValue(object? component, object? value)
        {
        }
    }
}
