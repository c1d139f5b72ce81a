/*
 * One-way converter that shows an element only when the bound value is a non-empty IList.
 */
namespace MelteBex.Components.AboutBox.Converter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    class ListToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, a value that is not an IList such as a bare IEnumerable, or a list with Count
            // 0 all give Collapsed.
            return value is IList && ((IList)value).Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
