/*
 * Converts a bool binding value into one of two fixed labels for a WPF binding: the first label
 * for true, the second for false. Any non-bool input, and every attempt to convert back, throws
 * NotImplementedException.
 */
using System;
using System.Windows.Data;

namespace eBag.RemoteServerWpf.Converter
{
    public class BoolToString:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool b = (bool)value;
                if (b)
                {
                    return "关闭同屏";
                }
                else
                {
                    return "立即开启";
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }
  
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
   
    }
}
