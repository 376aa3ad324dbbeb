/*
 * One-way WPF converter that maps a string to a number in a range given as the parameter
 * "min/max". Equal hash codes give equal results.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace BaseLibrary.Common
{
    public class RandomValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value as string;
            if (str == null)
            {
                return 0;
            }

            string strVar = parameter as string;
            if (strVar == null)
            {
                return 0;
            }

            var ss = strVar.Split('/');
            if (ss.Length != 2)
            {
                return 0;
            }

            double min;
            // A part that fails to parse leaves 0 as that bound.
            double.TryParse(ss[0], out min);
            double max;
            double.TryParse(ss[1], out max);

            // Hash codes can be negative, so factor runs from about -1 to 1 and the result can
            // fall below min. For example, "0/10" with factor -0.5 gives -5.
            double factor = str.GetHashCode() / (double)Int32.MaxValue;
            return min + (max - min) * factor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
