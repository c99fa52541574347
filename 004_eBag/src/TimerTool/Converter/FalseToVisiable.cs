/*
 * Maps a bool to Visibility in the inverse sense: true collapses the element and false shows it,
 * for one-way bindings only.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;

namespace eBag.TimerTool.Converter
{
    class FalseToVisiable : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool message = (bool)value;
                if (message)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            // Null or any non-bool value throws NotSupportedException instead of falling back to a
            // default visibility.
            throw new NotSupportedException();
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
