/*
 * Binding converter that turns a bool into a brush, red for true and black for false, and works in
 * one direction only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace eBag.LineStreaming.UserHelper
{
    class BoolToColor : IValueConverter
    {
        /// <summary>
        /// Any value that is not a bool, null included, throws NotImplementedException, so the
        /// bound source must always be a bool.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //If value is not of corresponding type then throw error.
            if (value is bool)
            {
                bool isOnline = (bool)value;
                if (!isOnline)
                {
                    return new SolidColorBrush(Colors.Black);
                }
                else
                {
                    return new SolidColorBrush(Colors.Red);
                }
            }
            else
                throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws on every call, so this converter belongs only in bindings that never write
            // back to their source.
            throw new NotImplementedException();
        }
    }
}
