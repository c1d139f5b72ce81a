/*
 * One-way converter that shows an element only for a non-empty string.
 */
namespace MelteBex.Components.AboutBox.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    class StringToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null through 'as' and so collapses. Whitespace such as "
            // " counts as non-empty and stays visible.
            if (!string.IsNullOrEmpty(value as string))
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
