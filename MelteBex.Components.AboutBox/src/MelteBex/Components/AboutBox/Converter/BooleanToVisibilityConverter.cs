/*
 * One-way binding converter that shows an element only for the boolean value true.
 */
namespace MelteBex.Components.AboutBox.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // False, null and any non-bool value all give Collapsed, which, unlike Hidden, also
            // frees the element's layout space.
            if (value is bool)
            {
                if ((bool)value)
                {
                    return Visibility.Visible;
                }
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
