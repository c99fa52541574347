/*
 * Value converter that turns a bool into the pause/resume button label: true gives "暂停" and false
 * gives "继续".
 */
using System;
using System.Windows.Data;

namespace eBag.TimerTool.Converter
{
    class BoolToString:IValueConverter
    {
        public object Convert(object value,Type targetType,object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool message=(bool)value;
                if (message)
                {
                    return "暂停";
                }
                else
                {
                    return "继续";
                }
            }
            // Null or any other non-bool value throws, and converting back is not supported at
            // all.
            throw new NotSupportedException();
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
