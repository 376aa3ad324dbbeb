/*
 * A binding converter that turns a string key into a number in a range given by a "min/max"
 * parameter. The key's hash code divided by int.MaxValue gives roughly -1 to 1, so "0/10" yields
 * about -10 to 10. Any value that is not a string, or a missing or malformed parameter, returns
 * the int 0.
 */
using System;
using System.Windows.Data;

namespace BaseLibrary.Common
{
    public class RandomValueConverter : IValueConverter
    {
        #region IValueConverter メンバ

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // 値が取れない場合はゼロを渡して終わり。
            string key = value as string;
            if (key == null)
                return 0;

            // パラメータが取れない、もしく2個あるスラッシュ区切りを満たしていなければゼロを渡して終わり。
            string range = parameter as string;
            if (range == null)
                return 0;
            string[] vals = range.Split('/');
            // The parameter must contain exactly one slash.
            if (vals.Length != 2)
                return 0;

            // 数値化を試す。出来なければゼロとして扱う。
            double min, max;
            // A part that fails to parse stays 0, so "a/5" is treated as "0/5".
            double.TryParse(vals[0], out min);
            double.TryParse(vals[1], out max);

            // 渡されるキーから -1～1までの範囲の値を作る
            double norm = (key.GetHashCode() / (double)int.MaxValue);

            // 最小と最大の値を元に値を作る
            return min + ((max - min) * norm);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
